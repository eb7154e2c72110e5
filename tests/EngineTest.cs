using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one per process, as in the game: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine with its own saved-progress file, and reads the log.
public abstract class EngineTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly TextWriter error = Console.Error;
    protected readonly StringWriter log = new StringWriter();

    protected EngineTest()
    {
        Engine.Clear();
        PlayerPrefs.Open(prefs);
        UnityEngine.Random.InitState(7);
        Console.SetError(log);
    }

    public void Dispose()
    {
        Console.SetError(error);
        File.Delete(prefs);
    }

    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // Near enough, as the engine compares positions.
    protected static void AssertAt(Vector3 expected, Component c) =>
        Assert.True(expected == c.transform.position, c.gameObject.name + " is at " + c.transform.position);

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // The game's scene as the start builds it, and its typed commands.
    protected GameScene scene;
    protected Play play => Get<Play>("PlayManager");
    protected Scoring scoring => Get<Scoring>("PlayManager");
    protected ColorPLane board => Get<ColorPLane>("PlaneRendering");

    protected void Start()
    {
        scene = new GameScene();
        Engine.Frame();
    }

    // The program started again on the same saved progress.
    protected void Restart()
    {
        Engine.Clear();
        PlayerPrefs.Open(prefs);
        Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) scene.Run(command);
    }

    protected static string Text(string name) => Get<TextMesh>(name).text;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string[] Tiles() => GameObject.FindGameObjectsWithTag("Tile").Select(t => t.name).ToArray();

    // Chooses the level, plays its sequence and waits for the board to clear; gives the lit tiles.
    protected string[] Watch(int level)
    {
        Run("click Level" + level, "wait 3", "click Play", "wait " + (Math.Min(3 * level, 24) + 1));
        return Lit();
    }

    // The tiles that ColorPLane has lit since the board was last cleared, in order.
    protected string[] Lit() => Enumerable.Range(0, board.blocks.length).Select(i => (string)board.blocks[i]).ToArray();
}
