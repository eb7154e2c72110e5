/*
 * Drives one shared game scene through the inherited harness to check the game's rules: star
 * scoring, undo allowance, sequence length, the pick path, the fill meter, mode names, tap gating
 * and the board flip. Every test calls Start first. It then either scripts input as text commands
 * through Run, or sets a field such as play.level and steps one frame with Engine.Frame so the
 * scripts recompute from it. The assertions read back fields of scoring, play and board, and the
 * texts and panels in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the game rests on, through the same scene.
public class RuleTests : EngineTest
{
    /// <summary>
    /// Each tap indexes the lit sequence, and -1 means a tile outside it. For example, {1,0,2} hits
    /// all three tiles out of order and expects 2 stars, {0,1,-1} hits two and expects 1, and
    /// {0,-1,-1} hits one and expects 0.
    /// </summary>
    [Theory]
    [InlineData(new[] { 0, 1, 2 }, 3)]
    [InlineData(new[] { 1, 0, 2 }, 2)]
    [InlineData(new[] { 0, 1, -1 }, 1)]
    [InlineData(new[] { 0, -1, -1 }, 0)]
    public void StarsGoByTheShareOfRightTilesAndThreeOnlyForTheExactOrder(int[] taps, int stars)
    {
        Start();
        string[] lit = Watch(1);
        // Any tile not in the watched sequence serves as the wrong tap.
        string wrong = Tiles().Except(lit).First();
        foreach (int tap in taps) Run("tap " + (tap < 0 ? wrong : lit[tap]));
        Assert.Equal(stars, scoring.stars);
        // Any star shows the win panel and zero stars shows the lost panel, never both.
        Assert.Equal((stars > 0, stars == 0), (Shown("WinPanel"), Shown("LostPanel")));
    }

    [Fact]
    public void UndosAllowedFallWithTheLevel()
    {
        Start();
        string[] lit = Watch(13);
        // Two tap-and-undo rounds on the same first tile leave each of the three counters at 1.
        Run("tap " + lit[0], "click Undo", "tap " + lit[0], "click Undo");
        Assert.Equal((1, 1, 1), (scoring.totalUndos, scoring.undoCounter, scoring.chancesComplete));
        foreach ((int level, int undos) in new[] { (1, 5), (8, 5), (9, 5), (14, 5), (18, 1) })
        {
            play.level = level;
            // One frame lets totalUndos be recomputed from the new play.level before it is read.
            Engine.Frame();
            Assert.Equal(undos, scoring.totalUndos);
        }
    }

    [Fact]
    public void SequenceIsThreeTilesALevelUpToTwentyFour()
    {
        Start();
        Run("click Level1", "wait 3");
        // The expected length is three tiles per level capped at 24: level 5 gives 15, level 8 and
        // above give 24. CountChance must show the same count as text.
        foreach ((int level, int tiles) in new[] { (1, 3), (5, 15), (8, 24), (9, 24), (18, 24) })
        {
            play.level = level;
            Engine.Frame();
            Assert.Equal((tiles, tiles.ToString()), (play.maxBlocks, Text("CountChance")));
        }
    }

    [Fact]
    public void EachPickLeavesTheLastPicksRowAndColumn()
    {
        Start();
        Run("click Level1", "wait 3");
        // Thirty R presses make the board pick tiles, and 10 to 30 of them are expected to be lit
        // afterwards.
        for (int i = 0; i < 30; i++) Run("key R");
        Run("wait 0.1");
        // Splitting a name such as Plane[3][2] on brackets gives Plane, 3, empty, 2, empty;
        // dropping the empty parts and Plane leaves {3, 2} as row and column.
        int[][] picks = Lit().Select(tile => tile.Split('[', ']').Where(n => n != "" && n != "Plane").Select(int.Parse).ToArray()).ToArray();
        Assert.InRange(picks.Length, 10, 30);
        // The first pick must lie outside row 0 and column 0.
        Assert.True(picks[0][0] != 0 && picks[0][1] != 0);
        // Zip pairs each pick with the one before it, and each pair must differ in both row and
        // column.
        Assert.All(picks.Skip(1).Zip(picks), p => Assert.True(p.First[0] != p.Second[0] && p.First[1] != p.Second[1]));
        Assert.Equal(board.blocks.length, board.undoBlocks.length);
        // Only the last pick is left yellow, and undoBlocks must hold as many entries as blocks.
        Assert.Equal(new[] { (string)board.blocks[picks.Length - 1] },
            GameObject.FindGameObjectsWithTag("Tile").Where(t => t.renderer.material.color.Equals(GameScene.Yellow)).Select(t => t.name));
    }

    [Fact]
    public void MeterFillsAndUndoesInStepsOfItsHeightOverThePicks()
    {
        Start();
        BlockMeterFillUp meter = Get<BlockMeterFillUp>("Plane[1][1]");
        // Counts the pixel rows of column 0 in the blank texture that hold the given colour.
        int Rows(Color c) => Enumerable.Range(0, meter.blank.height).Count(y => meter.blank.GetPixel(0, y).Equals(c));
        meter.SendMessage("IncrementNumber");
        meter.SendMessage("IncrementNumber");
        // After two IncrementNumber calls, h is one step of 16.
        Assert.Equal(16, meter.h);
        // Each FillUp paints green up to h and then advances h by one step: 16 rows with h at 32,
        // then 32 rows with h at 48.
        meter.SendMessage("FillUp");
        Assert.Equal((16, 32), (Rows(GameScene.Green), meter.h));
        meter.SendMessage("FillUp");
        Assert.Equal((32, 48), (Rows(GameScene.Green), meter.h));
        // UndoFill goes back one step in both the green rows and h.
        meter.SendMessage("UndoFill");
        Assert.Equal((16, 32), (Rows(GameScene.Green), meter.h));
        // FillUpCheck repaints the filled rows in the given colour without moving h, and
        // CheckHeight then lowers h one step.
        meter.SendMessage("FillUpCheck", GameScene.Blue);
        Assert.Equal((16, 32), (Rows(GameScene.Blue), meter.h));
        meter.SendMessage("CheckHeight");
        Assert.Equal(16, meter.h);
        // ClearNumber greys the rows and resets h to 0.
        meter.SendMessage("ClearNumber");
        Assert.Equal((32, 0), (Rows(GameScene.Grey), meter.h));
        // On a 128-pixel blank with four picks the step is 128 / 4 = 32. One FillUp gives 32 green
        // rows, and a second FillUp followed by UndoFill leaves the same 32.
        meter.blank = new Texture2D(128, 128);
        for (int i = 0; i < 4; i++) meter.SendMessage("IncrementNumber");
        meter.SendMessage("FillUp");
        Assert.Equal(32, Rows(GameScene.Green));
        meter.SendMessage("FillUp");
        meter.SendMessage("UndoFill");
        Assert.Equal(32, Rows(GameScene.Green));
        meter.SendMessage("FillUpCheck", GameScene.Blue);
        Assert.Equal(32, Rows(GameScene.Blue));
    }

    [Fact]
    public void BothPanelsNameTheModeByLevel()
    {
        Start();
        ScreenFlow flow = Get<ScreenFlow>("Main Camera");
        flow.panelWin.active = flow.panelLost.active = true;
        // Each boundary is tested from both sides: 0–3 is Normal, 4–8 Knock Your Socks Off, 9–13
        // Masters, and 14 and above Gods.
        foreach ((int level, string mode) in new[] { (0, "Normal"), (3, "Normal"), (4, "Knock Your Socks Off"), (8, "Knock Your Socks Off"),
            (9, "Masters Play Hard"), (13, "Masters Play Hard"), (14, "Gods Play Harder"), (18, "Gods Play Harder"), (19, "Gods Play Harder") })
        {
            flow.panelWin.SendMessage("DisplayWinMode", level);
            flow.panelLost.SendMessage("DisplayLostMode", level);
            Assert.Equal((mode, mode), (Text("WinMode"), Text("LostMode")));
        }
    }

    [Fact]
    public void TapsBeforeTheSequenceOrOutsideTheDetectAreaDoNothing()
    {
        Start();
        // A tap on the level screen, before Play, completes no chance.
        Run("click Level1", "wait 3", "tap Plane[3][3]");
        Assert.Equal(0, scoring.chancesComplete);
        Run("click Play", "wait 4");
        Retrace retrace = Get<Retrace>("Main Camera");
        // With starty at 200 a tap on the first sequence tile is ignored; at -160 the same tap
        // completes one chance.
        retrace.starty = 200;
        Run("tap " + board.blocks[0]);
        Assert.Equal(0, scoring.chancesComplete);
        retrace.starty = -160;
        Run("tap " + board.blocks[0]);
        Assert.Equal(1, scoring.chancesComplete);
    }

    [Fact]
    public void BoardTurnsUpsideDownOnlyPastLevelThirteen()
    {
        Start();
        Transform turned = GameObject.Find("Planes").transform;
        // Level 13 leaves the board unturned. Level 14 turns it half a turn about z, where the
        // quaternion's |z| is 1. flipVertical stays false in both cases.
        foreach ((int level, float upsideDown) in new[] { (13, 0f), (14, 1f) })
        {
            GameObject.Find("PlaneLayout").SendMessage("FlipHorizontal", level);
            Run("wait 8");
            Assert.Equal(upsideDown, System.Math.Abs(turned.rotation.z), 2);
            Assert.False(Get<Planes>("PlaneLayout").flipVertical);
            // ReturnRotation must bring the board back to identity, with w equal to 1.
            GameObject.Find("PlaneLayout").SendMessage("ReturnRotation");
            Run("wait 8");
            Assert.Equal(1, turned.rotation.w, 3);
        }
    }
}
