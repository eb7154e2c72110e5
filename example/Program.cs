// The start: builds the game's scene, runs its first frame, then runs the commands read from
// standard input, one a line, until the quit button or the end of input. A number given as the
// first argument seeds the engine's Random, so that the same tiles light each time.
using System;
using UnityEngine;

if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
GameScene scene = new GameScene();
Engine.Frame();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    try
    {
        scene.Run(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Debug.Log("Cannot read the command: " + line);
    }
}
