// The game's scene, built in code as the engine would load it: every object that the scripts
// find by name, tag or inspector field, with the project's scripts on it and their inspector
// values. Run takes the start's typed commands (see README); the tests use it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The constructor lays out every object and fills the scripts' fields. Run turns one typed command
/// into input and frames. Show prints what can be checked of the resulting state.
/// </summary>
public class GameScene
{
    public static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f), Yellow = new Color(1, 0.9f, 0),
        Red = new Color(0.9f, 0.1f, 0.1f), Green = new Color(0.1f, 0.8f, 0.2f), Blue = new Color(0.2f, 0.4f, 1);
    /// <summary>
    /// Colours are looked up by exact equality, so Name gives a word only for these six values. Any
    /// other tint prints as rgb numbers.
    /// </summary>
    static readonly Dictionary<Color, string> colorNames = new Dictionary<Color, string>
    {
        [Grey] = "grey", [Yellow] = "yellow", [Red] = "red", [Green] = "green", [Blue] = "blue", [Color.white] = "white",
    };

    /// <summary>
    /// Tap and Show reach these objects directly instead of by name, so they are found even while
    /// inactive.
    /// </summary>
    public readonly GameObject mainCamera, guiCamera, joystick, sun, soundSwitch;
    /// <summary>
    /// Every TextMesh made by Text, in creation order. Show prints those whose object is active in
    /// the hierarchy.
    /// </summary>
    readonly List<TextMesh> texts = new List<TextMesh>();
    /// <summary>
    /// shown holds the objects whose activity Show lists under "on screen". levelButtons holds the
    /// 18 home buttons in level order, read for their StarsDisplay.
    /// </summary>
    readonly List<GameObject> shown = new List<GameObject>(), levelButtons = new List<GameObject>();

    /// <summary>
    /// Nothing runs while the scene is built, since AddComponent calls no script method and the
    /// first Start waits for Engine.Frame. So fields can be filled in any order, even after the
    /// components that read them were added.
    /// </summary>
    public GameScene()
    {
        // Its start place equals flow.homePos below, so the game opens looking at the home screen
        // from z -30 along +z.
        mainCamera = Make("Main Camera", null, new Vector3(0, 0, -30));
        // Camera.main finds the camera by this tag, and Tap tries that camera first.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        ScreenFlow flow = mainCamera.AddComponent<ScreenFlow>();
        Retrace retrace = mainCamera.AddComponent<Retrace>();
        mainCamera.AddComponent<SmoothLookAt>();
        CorrectBlockEffect recheck = mainCamera.AddComponent<CorrectBlockEffect>();
        // Placed at y 100, the GUI camera sees the home switches at y 95.2, far above the board
        // near the origin.
        guiCamera = Make("GUICamera", null, new Vector3(0, 100, -10));
        guiCamera.AddComponent<Camera>();

        GameObject playManager = Make("PlayManager");
        Play play = playManager.AddComponent<Play>();
        Scoring scoring = playManager.AddComponent<Scoring>();
        TutorialControl tutorial = playManager.AddComponent<TutorialControl>();
        GameObject planeRendering = Make("PlaneRendering");
        ColorPLane colorPlane = planeRendering.AddComponent<ColorPLane>();
        Planes planes = Make("PlaneLayout").AddComponent<Planes>();
        Make("ZeroTarget");

        // the board: 8 x 5 copies of one tile, each with a blank 32 x 32 texture for its meter
        GameObject tile = Engine.Prefab("Plane");
        tile.AddComponent<Renderer>();
        tile.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.1f);
        tile.AddComponent<BlockMeterFillUp>().remColor = Grey;
        planes.planePrefab = tile;
        // -4.2 is 3.5 steps of 1.2 and -2.4 is 2 steps, so 8 columns and 5 rows at that spacing
        // sit centred on the origin.
        planes.startx = -4.2f;
        planes.starty = -2.4f;
        planes.midx = planes.midy = 1.2f;
        planes.max_x = 8;
        planes.max_y = 5;
        planes.startCol = colorPlane.startCol = scoring.mainColor = Grey;
        planes.correctColor = Green;
        planes.userSelectTexture = new Texture2D(32, 32) { name = "userSelect" };
        // One texture for each of the 8 x 5 = 40 tiles.
        planes.tempTexture = Enumerable.Range(0, 40).Select(i => new Texture2D(32, 32)).ToArray();
        planes.speed = 3;
        planes.horiz = Make("FlipHorizontal").transform;
        // A quaternion with w 0 and a unit axis is a half turn, here about y. The next one is a
        // half turn about z.
        planes.horiz.rotation = new Quaternion(0, 1, 0, 0);
        planes.vert = Make("FlipVertical").transform;
        planes.vert.rotation = new Quaternion(0, 0, 1, 0);
        colorPlane.displayColor = Yellow;

        GameObject gamePanel = Make("GamePanel"), winPanel = Make("WinPanel"), lostPanel = Make("LostPanel");
        shown.AddRange(new[] { gamePanel, winPanel, lostPanel });
        Text("CountChance", gamePanel);
        Text("CountLevel", gamePanel);
        Text("CountStar", gamePanel);
        Text("CountUndo", gamePanel);
        // Stars makes each star inactive, so Show lists a HUD star only once a script turns it on.
        GameObject[] hudStars = Stars("Star", gamePanel);
        shown.AddRange(hudStars);
        Make("Undo", gamePanel).AddComponent<UndoScript>();
        Make("Play", gamePanel).AddComponent<RetryCondition>();
        Make("Exit", gamePanel).AddComponent<ExitLevel>();

        DisplayWinPanelStats winStats = winPanel.AddComponent<DisplayWinPanelStats>();
        GameObject[] winStars = Stars("WinStar", winPanel);
        shown.AddRange(winStars);
        (winStats.starw1, winStats.starw2, winStats.starw3) = (winStars[0], winStars[1], winStars[2]);
        winStats.textlevel = Text("WinLevel", winPanel);
        winStats.textmode = Text("WinMode", winPanel);
        winStats.textundos = Text("WinUndos", winPanel);
        Make("NextLevel", winPanel).AddComponent<LevelIncrementer>().padis = winPanel;
        Make("WinRetry", winPanel).AddComponent<LevelLoaderRestry>().padis = winPanel;
        Make("WinRecheck", winPanel).AddComponent<RecheckButton>();
        Make("WinExit", winPanel).AddComponent<ExiterPanel>().exPanel = winPanel;

        DisplayStats lostStats = lostPanel.AddComponent<DisplayStats>();
        lostStats.textcorrect = Text("LostCorrect", lostPanel);
        lostStats.textlevel = Text("LostLevel", lostPanel);
        lostStats.textmode = Text("LostMode", lostPanel);
        lostStats.texttotalblock = Text("LostTotal", lostPanel);
        Make("LostRetry", lostPanel).AddComponent<LevelLoaderRestry>().padis = lostPanel;
        Make("LostRecheck", lostPanel).AddComponent<RecheckButton>();
        Make("LostExit", lostPanel).AddComponent<ExiterPanel>().exPanel = lostPanel;
        // Children take their activity from these panels, so GameObject.Find, and with it Click,
        // cannot reach WinRetry, LostExit and the rest until a script activates the panel.
        winPanel.active = lostPanel.active = false;

        GameObject tutorialBlock = Make("Tutorial");
        tutorial.tutorialActive = tutorialBlock;
        tutorial.firstMessage = Make("FirstMessage", tutorialBlock);
        tutorial.secondmessage = Make("SecondMessage", tutorialBlock);
        tutorial.thirdMessage = Make("ThirdMessage", tutorialBlock);
        shown.AddRange(new[] { tutorialBlock, tutorial.firstMessage, tutorial.secondmessage, tutorial.thirdMessage });
        // The Ready text hangs under the third message and shares its inactive start.
        play.inactiveGameObject = Text("Ready", tutorial.thirdMessage);
        tutorialBlock.active = tutorial.firstMessage.active = tutorial.secondmessage.active = tutorial.thirdMessage.active = false;

        // the home screen: its switches lie in the strip below the detect area, seen by the GUI camera
        GameObject home = Make("Home");
        // Buttons are named Level1 to Level18, and their stars Level1Star1, Level1Star2 and so on.
        for (int n = 1; n <= 18; n++)
        {
            GameObject button = Make("Level" + n, home);
            button.AddComponent<LevelLoader>().level = n;
            StarsDisplay stars = button.AddComponent<StarsDisplay>();
            GameObject[] three = Stars(button.name + "Star", button);
            (stars.level, stars.star1, stars.star2, stars.star3) = (n, three[0], three[1], three[2]);
            levelButtons.Add(button);
        }
        Camera gui = guiCamera.GetComponent<Camera>();
        // From its home place facing +z, the main camera sees this point too high: 95.2 over 30
        // divided by tan 30° is about 5.5, past the screen edge at 1. Tap therefore falls to the
        // GUI camera. There p = (-3, -4.8, 10), giving about pixel (275, 40) on the 800 x 480
        // screen.
        GameObject tutorialButton = Make("TutorialButton", home, new Vector3(-3, 95.2f, 0));
        tutorialButton.tag = "TutorialButton";
        tutorialButton.AddComponent<BoxCollider>();
        TutorialClick tutorialClick = tutorialButton.AddComponent<TutorialClick>();
        tutorialClick.guiCam = gui;
        tutorialClick.tutText = Text("TutorialText", tutorialButton);
        // Through the GUI camera this lands near pixel (525, 40), the mirror of the tutorial
        // button.
        soundSwitch = Make("SoundSwitch", home, new Vector3(3, 95.2f, 0));
        soundSwitch.tag = "SoundSwitch";
        soundSwitch.AddComponent<BoxCollider>();
        // Show reads the texture name on this renderer's material to report the switch state.
        soundSwitch.AddComponent<Renderer>();
        AudioSwitch audio = soundSwitch.AddComponent<AudioSwitch>();
        audio.soundOn = new Texture2D(32, 32) { name = "soundOn" };
        audio.soundOff = new Texture2D(32, 32) { name = "soundOff" };
        audio.guiCam = gui;
        Make("Quit", home).AddComponent<QuitGameNow>();
        Text("TotalStars", home).AddComponent<DisplayTotalStars>();
        Text("TotalUndos", home).AddComponent<DisplayUndos>();
        Text("BrainFill", home).AddComponent<BrainFill>();
        // Show prints the sun's position and its Light's flare name, or "none".
        sun = Make("Sun", null, new Vector3(0, 50, 20));
        sun.AddComponent<Light>();
        sun.AddComponent<DayNightCycle>().flare = new Flare { name = "SunFlare" };
        Make("Ads").AddComponent<AdsScript>();
        joystick = Make("Joystick");
        joystick.AddComponent<Joystick>();
        // The joystick is listed in shown, so Show tells whether it is active.
        joystick.AddComponent<FollowTransform>().targetTransform = mainCamera.transform;
        shown.Add(joystick);

        // The four camera places differ only in z: home -30, play -10, stats -12, correcting -14.
        flow.speed = 6;
        flow.homePos = new Vector3(0, 0, -30);
        flow.playScreenPos = new Vector3(0, 0, -10);
        // CorrectBlockEffect gets the same stats and correcting places as ScreenFlow, so both
        // scripts aim at one set of points.
        flow.levelStatsPos = recheck.levelStatsPos = new Vector3(0, 0, -12);
        flow.correctingScreenPos = recheck.showCorrectPos = new Vector3(0, 0, -14);
        (flow.joystick, flow.panelGame, flow.panelLost, flow.panelWin) = (joystick, gamePanel, lostPanel, winPanel);
        (retrace.joyStick, retrace.moveSpeed) = (joystick, 0.5f);
        (retrace.startx, retrace.starty, retrace.widthx, retrace.widthy) = (-400, -160, 800, 400);
        (recheck.displayScript, recheck.correctSpeed, recheck.timeSignal, recheck.correctDisplayColor) = (colorPlane, 6, 1, Blue);
        // Engine.Frame neither starts nor updates a disabled script. Its Start runs on the first
        // frame after something sets enabled.
        recheck.enabled = false;
        (play.timeSignal, play.cam, play.planeLayout, play.joyStick) = (1, mainCamera, planeRendering, joystick);
        (scoring.userReference, scoring.levelReference, scoring.WrongCol) = (mainCamera, planeRendering, Red);
        (scoring.oneStarPercentage, scoring.twoStarPercentage) = (40, 70);
        (scoring.gamePanel, scoring.winLevelMessage, scoring.lostLevelMessage) = (gamePanel.transform, winPanel.transform, lostPanel.transform);
        (scoring.star1, scoring.star2, scoring.star3) = (hudStars[0], hudStars[1], hudStars[2]);
        // A clip's name is what the log shows when AudioSource.PlayClipAtPoint plays it.
        scoring.correctSound = new AudioClip { name = "correct" };
        scoring.wrongSound = new AudioClip { name = "wrong" };
        scoring.winSound = new AudioClip { name = "win" };
        scoring.loseSound = new AudioClip { name = "lose" };
    }

    /// <summary>
    /// The position is set before the parent. The Transform.parent setter keeps the world place, so
    /// position is in world coordinates even for a child.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// Registering the TextMesh in texts is what makes it appear in Show.
    /// </summary>
    GameObject Text(string name, GameObject parent)
    {
        GameObject o = Make(name, parent);
        texts.Add(o.AddComponent<TextMesh>());
        return o;
    }

    /// <summary>
    /// Makes three children named name1 to name3, all inactive.
    /// </summary>
    static GameObject[] Stars(string name, GameObject parent) => Enumerable.Range(1, 3).Select(i =>
    {
        GameObject star = Make(name + i, parent);
        star.active = false;
        return star;
    }).ToArray();

    // Runs one typed command; each but tilt and show runs frames.
    public void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line gives no
        // words and the "" case.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numbers parse with the invariant culture, so "0.5" reads the same in any locale. A
        // missing word throws IndexOutOfRangeException and a bad number FormatException, both
        // caught by Program's loop.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "": break;
            // Seconds become 60 frames each at 1/60 s: "wait 1.5" runs 90 frames. Values under
            // about 0.0083 round to no frame, and negatives also run none.
            case "wait": for (int i = (int)Math.Round(F(1) * 60); i > 0; i--) Engine.Frame(); break;
            // Engine.Frame releases all keys at its end, so the press is seen for this one frame
            // only.
            case "key": Input.PressKey(w[1]); Engine.Frame(); break;
            case "click": Click(w[1]); break;
            case "tap": Tap(w[1]); break;
            case "mouse": Input.PressMouse(new Vector3(F(1), F(2), 0)); Engine.Frame(); break;
            // Acceleration is never released by a frame, so a tilt stays until the next tilt
            // command.
            case "tilt": Input.acceleration = new Vector3(F(1), F(2), F(3)); break;
            case "show": Console.Write(Show()); break;
            default: Debug.Log("Unknown command: " + line); break;
        }
    }

    // A button is clicked as the engine's UI kit does it, by OnClick to the object on screen.
    void Click(string name)
    {
        // Find returns only objects active in the hierarchy, so a button on a hidden panel reports
        // "not on screen".
        GameObject button = GameObject.Find(name);
        if (button == null) Debug.Log(name + " is not on screen");
        else button.SendMessage("OnClick");
        // A frame runs even when nothing was clicked, so the command always advances time by one
        // frame.
        Engine.Frame();
    }

    // A press on the joystick's pad, or where the main camera or else the GUI camera sees the object.
    void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        Joystick pad = target?.GetComponent<Joystick>();
        // The joystick's pad centre is already a screen point, so it is pressed as is and no
        // camera is asked.
        Vector3? point = pad == null ? null : new Vector3(pad.padCenter.x, pad.padCenter.y, 0);
        foreach (Camera c in new[] { Camera.main, guiCamera.GetComponent<Camera>() })
        {
            // With no target, p is zero and fails the z > 0 test, so point stays null.
            Vector3 p = target == null ? default : c.WorldToScreenPoint(target.transform.position);
            // The first camera that has the object in front of it and inside the 800 x 480 screen
            // gives the point. The main camera is tried before the GUI camera.
            if (point == null && p.z > 0 && p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height)
                point = new Vector3(p.x, p.y, 0);
        }
        if (point == null) Debug.Log(name + " is not on screen");
        else Input.PressMouse(point.Value);
        Engine.Frame();
    }

    public string Show()
    {
        StringBuilder s = new StringBuilder();
        s.AppendLine("camera " + mainCamera.transform.position);
        // Only texts active in the hierarchy are printed, so hidden panels' texts drop out.
        foreach (TextMesh t in texts.Where(t => t.gameObject.activeInHierarchy)) s.AppendLine(t.gameObject.name + ": " + t.text);
        s.AppendLine("on screen: " + string.Join(" ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
        // Each level prints as its number and how many of its three stars are active, for example
        // "3=2".
        s.AppendLine("level stars: " + string.Join(" ", levelButtons.Select(b => b.GetComponent<StarsDisplay>())
            .Select(d => d.level + "=" + new[] { d.star1, d.star2, d.star3 }.Count(star => star.active))));
        // With no texture on the material, the name part is left empty.
        s.AppendLine("sound switch: " + soundSwitch.renderer.material.mainTexture?.name + ", volume " + AudioListener.volume);
        s.AppendLine("sun " + sun.transform.position + ", flare " + (sun.GetComponent<Light>().flare?.name ?? "none"));
        // When no active object is named Planes, the rotation prints empty.
        s.AppendLine("board rotation " + GameObject.Find("Planes")?.transform.rotation);
        // Rows print from j = 4 down to 0, so the printout looks like the board with row 0 at the
        // bottom.
        for (int j = 4; j >= 0; j--)
        {
            List<string> row = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                // A tile not found by its name "Plane[i][j]" prints as "-".
                GameObject t = GameObject.Find("Plane[" + i + "][" + j + "]");
                row.Add(t == null ? "-" : Cell(t.renderer.material));
            }
            s.AppendLine("row " + j + ": " + string.Join("  ", row));
        }
        return s.ToString();
    }

    // A tile's colour and, with a texture on it, its rows from the bottom as runs of colour.
    static string Cell(Material m)
    {
        string cell = Name(m.color);
        // Only a Texture2D adds runs; a tile with no texture or another kind prints its colour
        // alone.
        if (!(m.mainTexture is Texture2D tex)) return cell;
        List<string> runs = new List<string>();
        // Only column x = 0 is read, grouping equal pixels upward. A 32-high texture with 10 green
        // pixels under 22 white gives "10 green 22 white".
        for (int y = 0, end; y < tex.height; y = end)
        {
            for (end = y; end < tex.height && tex.GetPixel(0, end).Equals(tex.GetPixel(0, y)); end++) { }
            runs.Add(end - y + " " + Name(tex.GetPixel(0, y)));
        }
        return cell + "[" + string.Join(" ", runs) + "]";
    }

    /// <summary>
    /// A colour not in colorNames prints its channels to two places, for example (0.25, 0.5, 1) as
    /// rgb(0.25,0.50,1.00).
    /// </summary>
    static string Name(Color c) => colorNames.TryGetValue(c, out string n) ? n : string.Format(CultureInfo.InvariantCulture, "rgb({0:F2},{1:F2},{2:F2})", c.r, c.g, c.b);
}
