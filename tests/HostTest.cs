using System;
using System.IO;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for a test: an empty scene, every pad unplugged, frames stepped, and what the
/// scripts print kept to read.
/// </summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected HostTest()
    {
        Application.Reset();
        for (int pad = 0; pad < 4; pad++)
            Hold((PlayerIndex)pad, new GamePadState());
        Console.SetOut(printed);
    }

    protected string[] Printed
    {
        get { return printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
    }

    /// <summary>Lays out the example's level at index, with pads 1 and 2 plugged in and nothing held.</summary>
    protected static void Lay(int level)
    {
        Levels.AddAll();
        Hold(PlayerIndex.One, new GamePadState(true));
        Hold(PlayerIndex.Two, new GamePadState(true));
        Application.LoadLevel(level);
        Frames(1);
    }

    protected static void Hold(PlayerIndex pad, GamePadState state)
    {
        GamePad.SetState(pad, state);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Application.Frame();
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.001f, "expected " + expected + ", got " + actual);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
