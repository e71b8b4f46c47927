using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the game for each test, played by typed lines, with what it printed.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly Host host;

    protected Play()
    {
        Console.SetOut(output);
        host = new Host();
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Printed { get { return output.ToString(); } }

    protected void Lines(params string[] lines)
    {
        foreach (string line in lines)
            host.Run(line);
    }

    protected void Press(string button, int times)
    {
        for (int i = 0; i < times; i++)
            host.Run("click " + button);
    }

    /// <summary>The active object of that name, else any.</summary>
    protected static GameObject Obj(string name)
    {
        return Host.Find(name) ?? Engine.All().First(go => go.name == name);
    }

    protected static bool Active(string name) { return Host.Find(name) != null; }

    protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }

    protected static Gameplay_Script_Handler Game { get { return Gameplay_Script_Handler._instance; } }

    /// <summary>From the menu into level n with n levels unlocked, through its story, OK and the buttons' delay.</summary>
    protected void StartLevel(int n)
    {
        if (Engine.sceneIndex == 2)
            Lines("key Escape", "wait 1.2", "click Home");
        PlayerPrefs.SetInt("unlockLevel", n);
        Lines("click Play", "click Level" + n, "wait 15.1", "click OK", "wait 2.1");
    }
}
