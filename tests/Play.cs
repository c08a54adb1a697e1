using System;
using System.IO;
using System.Linq;
using GameScripts;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, with prefs of its own, and plays the start's commands.
public abstract class Play
{
    protected readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        ForeverRunning.onceLoaded = false;
        Console.SetOut(printed);
        Program.Start(Path.GetTempFileName());
        UnityEngine.Random.InitState(7);
    }

    protected static void Do(params string[] commands) => Array.ForEach(commands, Program.Run);
    protected static GameObject Find(string name) => Program.Find(name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Host.Live.Any(o => o.name == name);
    protected static string[] Triggers(string name) => Get<Animator>(name).triggers.ToArray();
    protected int Printed(string line) => printed.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.001f, actual + " is not " + expected);

    // Menu, play, and the first tap that brings in the first row.
    protected static void StartLevel() => Do("click StartGameController gameStart", "down 360 600", "up 360 600", "wait 1");

    // Aim up and to the right, release, and let the ball fly.
    protected static void Shoot() => Do("down 360 600", "drag 300 300", "up 300 300", "wait 0.5");
}
