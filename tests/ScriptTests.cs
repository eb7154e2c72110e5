/*
 * Checks scripts one at a time on objects built in code, each test creating only what its script
 * looks up by name or tag and then stepping frames through the inherited harness. LoadLevelCamera
 * builds the shared setup for the two LoadLevelEffect tests: a tagged tile grid with meters, a
 * joystick, ZeroTarget, the plane renderer, a camera carrying Retrace, SmoothLookAt and
 * LoadLevelEffect, and a Play manager wired to them. The other tests place a target and a follower
 * or camera, set fields directly, step one or more frames, and compare positions, directions,
 * projection planes or texts.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts that the game's scene does not hold, each on objects of its own as a scene would hold it.
public class ScriptTests : EngineTest
{
    // A camera with LoadLevelEffect, Retrace and SmoothLookAt, beside the objects that they look up.
    static LoadLevelEffect LoadLevelCamera()
    {
        // Builds an 8 by 5 grid of Tile-tagged objects named Plane[i][j], each with a meter whose
        // original and blank textures are 32 by 32.
        for (int i = 0; i < 8; i++)
            for (int j = 0; j < 5; j++)
            {
                GameObject tile = new GameObject("Plane[" + i + "][" + j + "]") { tag = "Tile" };
                tile.AddComponent<Renderer>();
                BlockMeterFillUp meter = tile.AddComponent<BlockMeterFillUp>();
                (meter.original, meter.blank) = (new Texture2D(32, 32), new Texture2D(32, 32));
            }
        GameObject pad = new GameObject("Joystick");
        pad.AddComponent<Joystick>();
        new GameObject("ZeroTarget");
        GameObject rendering = new GameObject("PlaneRendering");
        rendering.AddComponent<ColorPLane>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Retrace>().joyStick = pad;
        camera.AddComponent<SmoothLookAt>();
        LoadLevelEffect effect = camera.AddComponent<LoadLevelEffect>();
        (effect.homePos, effect.levelPos, effect.loadspeed) = (new Vector3(0, 0, -30), new Vector3(0, 0, -10), 6);
        // Play is wired to the same camera, PlaneRendering object and pad that the camera scripts
        // use.
        Play play = new GameObject("PlayManager").AddComponent<Play>();
        (play.cam, play.planeLayout, play.joyStick) = (camera, rendering, pad);
        return effect;
    }

    [Fact]
    public void LoadLevelEffectZoomsInOnLAndOutOnE()
    {
        LoadLevelEffect effect = LoadLevelCamera();
        // After two frames the camera is expected at homePos, with the play, cp and retrace
        // scripts disabled.
        Frames(2);
        AssertAt(effect.homePos, effect);
        Assert.False(effect.playScript.enabled || effect.cp.enabled || effect.retraceScript.enabled);
        // L zooms to levelPos within 240 frames and enables all three scripts. P at level 1 then
        // yields three blocks.
        Input.PressKey("L");
        Frames(240);
        AssertAt(effect.levelPos, effect);
        Assert.True(effect.playScript.enabled && effect.cp.enabled && effect.retraceScript.enabled);
        effect.playScript.level = 1;
        Input.PressKey("P");
        Frames(60);
        Assert.Equal(3, effect.cp.blocks.length);
        // E zooms back, disables the scripts and points SmoothLookAt at ZeroTarget.
        Input.PressKey("E");
        Frames(240);
        AssertAt(effect.homePos, effect);
        Assert.False(effect.playScript.enabled || effect.cp.enabled || effect.retraceScript.enabled);
        Assert.Same(GameObject.Find("ZeroTarget").transform, effect.smoothLookAtScript.target);
    }

    [Fact]
    public void ModesSetTheLevelOnlyAsFarAsTheSavedProgress()
    {
        LoadLevelEffect effect = LoadLevelCamera();
        Engine.Frame();
        // With no saved progress, a request for level 6 leaves the level at 1.
        effect.SendMessage("SelectKYSOMode", 6);
        Assert.Equal(1, effect.playScript.level);
        // With LevelForLoadGame at 5, Normal mode takes 4 but refuses 7, leaving the level at 5.
        PlayerPrefs.SetInt("LevelForLoadGame", 5);
        effect.SendMessage("SelectNormalMode", 4);
        Assert.Equal(4, effect.playScript.level);
        // With the same saved progress of 5, the Masters level-one mode leaves the level at 4,
        // while the level-two mode sets it to 5.
        effect.SendMessage("SelectMastersLevelOneMode", 5);
        Assert.Equal(4, effect.playScript.level);
        effect.SendMessage("SelectMastersLevelTwoMode", 5);
        Assert.Equal(5, effect.playScript.level);
        effect.SendMessage("SelectNormalMode", 7);
        Assert.Equal(5, effect.playScript.level);
        // LevelLocked is expected twice in the log across these five requests.
        Assert.Equal(2, Regex.Matches(log.ToString(), "LevelLocked").Count);
    }

    [Fact]
    public void FollowTransformAndPositionKeepToTheirTargets()
    {
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(1, 2, 3);
        target.transform.forward = new Vector3(1, 0, 0);
        FollowTransform follow = new GameObject("Follower").AddComponent<FollowTransform>();
        (follow.targetTransform, follow.faceForward) = (target.transform, true);
        Position offset = new GameObject("Offset").AddComponent<Position>();
        (offset.target, offset.offx, offset.offy) = (target.transform, 1, -1);
        offset.transform.position = new Vector3(0, 0, 5);
        Engine.Frame();
        // FollowTransform copies the target's position and, with faceForward, its forward
        // direction.
        AssertAt(target.transform.position, follow);
        Assert.True(new Vector3(1, 0, 0) == follow.transform.forward);
        AssertAt(new Vector3(2, 1, 5), offset);
    }

    [Fact]
    public void SmoothFollow2DDampsXAndYAndKeepsZ()
    {
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(10, -4, 0);
        SmoothFollow2D follow = new GameObject("Follower").AddComponent<SmoothFollow2D>();
        follow.target = target.transform;
        follow.transform.position = new Vector3(0, 0, -7);
        // After six frames, x and y are expected part way toward the target and z still at -7.
        // After 300 more frames the follower is within 0.001 of (10,-4,-7).
        Frames(6);
        Vector3 partWay = follow.transform.position;
        Assert.True(partWay.x > 0 && partWay.x < 10 && partWay.y < 0 && partWay.y > -4 && partWay.z == -7);
        Frames(300);
        Assert.True(Vector3.Distance(new Vector3(10, -4, -7), follow.transform.position) < 1e-3);
    }

    [Fact]
    public void LookAtCameraFacesTheMainCamera()
    {
        new GameObject("Main Camera").transform.position = new Vector3(0, 0, -10);
        LookAtCamera look = new GameObject("Sign").AddComponent<LookAtCamera>();
        look.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        // Forward points from the sign at (5,0,0) toward the camera at (0,0,-10), which is
        // (-5,0,-10) normalised.
        Assert.True(new Vector3(-5, 0, -10).normalized == look.transform.forward);
    }

    [Fact]
    public void ObliqueNearPutsTheNearPlaneThroughThePlane()
    {
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        Camera lens = camera.AddComponent<Camera>();
        ObliqueNear near = camera.AddComponent<ObliqueNear>();
        near.plane = new GameObject("Water").transform;
        near.plane.position = new Vector3(0, 0.5f, 0);
        Engine.Frame();
        Matrix4x4 p = lens.projectionMatrix;
        // Each point sits at the plane's height of 0.5. It is moved into camera space and given w
        // of 1, and its dot product with the near-plane row sum must be zero to three decimals.
        foreach (Vector3 onPlane in new[] { new Vector3(0, 0.5f, 0), new Vector3(3, 0.5f, 5), new Vector3(-2, 0.5f, 8) })
        {
            Vector3 c = lens.worldToCameraMatrix.MultiplyPoint(onPlane);
            Vector4 point = new Vector4(c.x, c.y, c.z, 1);
            // the clip-space near plane is row 2 plus row 3
            Assert.Equal(0, Enumerable.Range(0, 4).Sum(k => (p[2, k] + p[3, k]) * point[k]), 3);
        }
    }

    [Fact]
    public void RollABallRollsWithTheTiltAndTurnsByTheDistance()
    {
        GameObject ball = new GameObject("Ball");
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<RollABall>().speed = 60;
        // A tilt of -1 on y is expected to move the ball along +x only, by more than 0.3 in 60
        // frames.
        Input.acceleration = new Vector3(0, -1, 0);
        Frames(60);
        Vector3 rolled = ball.transform.position;
        Assert.True(rolled.x > 0.3f && rolled.y == 0 && rolled.z == 0);
        // The rotation angle in degrees is 2·acos|w|. A distance d should give d/π·360, as for a
        // ball of diameter 1: a roll of 0.5 gives about 57.3 degrees.
        double turned = 2 * Math.Acos(Math.Abs(ball.transform.rotation.w)) * 180 / Math.PI;
        Assert.Equal(rolled.x / Math.PI * 360, turned, 1);
    }

    [Fact]
    public void PanelDisplayDataWritesItsTexts()
    {
        GameObject manager = new GameObject("PlayManager");
        // Scoring and Play stay disabled. PanelDisplayData must still find Scoring on PlayManager,
        // as the last assert checks.
        manager.AddComponent<Scoring>().enabled = false;
        manager.AddComponent<Play>().enabled = false;
        GameObject panel = new GameObject("Panel");
        PanelDisplayData data = panel.AddComponent<PanelDisplayData>();
        TextMesh[] texts = new[] { "Chances", "Level", "Stars", "Undos" }.Select(n => new GameObject(n).AddComponent<TextMesh>()).ToArray();
        (data.chanceCounter, data.levelnumber, data.stars, data.undoCounter) = (texts[0].gameObject, texts[1].gameObject, texts[2].gameObject, texts[3].gameObject);
        Engine.Frame();
        // Each Display message writes its number as text into its own TextMesh.
        panel.SendMessage("DisplayChancesLeft", 4);
        panel.SendMessage("DisplayLevelNumber", 7);
        panel.SendMessage("DisplayStars", 2);
        panel.SendMessage("DisplayUndoCounter", 3);
        Assert.Equal(new[] { "4", "7", "2", "3" }, texts.Select(t => t.text));
        Assert.Same(manager.GetComponent<Scoring>(), data.scoring);
    }
}
