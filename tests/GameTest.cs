using System;
using System.IO;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine with no stored prefs and a new GameManager, plays the start's
// scenes and presses buttons with the start's own commands.
public abstract class GameTest : IDisposable
{
    protected StringWriter log = new StringWriter();
    TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(log);
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StoreEvents.OnMarketPurchase = null;
        Engine.Reset();
    }

    public void Dispose() { Console.SetOut(console); }

    protected static GameManager Game { get { return GameManager.Instance; } }

    protected void Open(int scene)
    {
        Engine.LoadLevel(scene);
        Engine.Frame();
    }

    // The driving scene, after the 2.5 s intro camera.
    protected void Drive(int mode, int level)
    {
        Game.selectedMode = mode;
        Game.currentLevel = level;
        Open(2);
        Engine.Run(2.6f);
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    protected static GameObject Obj(string name) { return Engine.FindAny(name); }
    protected static bool Active(string name) { return Obj(name).activeInHierarchy; }
    protected static float X(string name) { return Obj(name).transform.localPosition.x; }
    protected int Count(string text) { return log.ToString().Split(text).Length - 1; }
}
