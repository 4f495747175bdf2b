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
            GamePad.SetState((PlayerIndex)pad, new GamePadState());
        Console.SetOut(printed);
    }

    protected string[] Printed
    {
        get { return printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Application.Frame();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
