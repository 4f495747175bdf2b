/*
 * Drives the game from standard input. It registers the levels, sets both pads to connected with
 * nothing held, queues level 0, and runs one frame so that the load is carried out at that frame's
 * end. Each following line is parsed into a frame count and a state for both pads; that state is
 * held for that many frames, and then the players and elevators are printed.
 */
using System;
using System.Globalization;
using UnityEngine;
using XInputDotNetPure;

/// <summary>
/// The host's part: lays out the build list, plugs in pads 1 and 2, and steps frames on what each
/// line of standard input says the pads hold, e.g. "90 1:LX=1 2:RT=1" (what a line does not name is
/// released or 0). It prints the level after each line, and ends at the end of input or on quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Levels.AddAll();
        // Both pads count as connected before the first frame, with no button held and every axis
        // at 0.
        Hold(new GamePadState(true), new GamePadState(true));
        Application.LoadLevel(0);
        // LoadLevel only queues the load; the Title layout runs at the end of this frame.
        Application.Frame();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            // A line that cannot be read changes nothing: the pads keep their last state and no
            // frame runs.
            if (!Read(line, out int frames, out GamePadState[] pads))
            {
                Console.WriteLine("Can't read \"" + line + "\": give a count of frames, then P:A, P:Y or P:AXIS=VALUE (pad 1 or 2; LX, LY, RX, RY, LT, RT)");
                continue;
            }
            // The state is held for every frame of this line, not pressed for just one.
            Hold(pads);
            // A count of 0 runs no frame and only prints the report.
            for (int i = 0; i < frames && !Application.hasQuit; i++)
                Application.Frame();
            Report();
        }
    }

    static void Hold(params GamePadState[] pads)
    {
        GamePad.SetState(PlayerIndex.One, pads[0]);
        GamePad.SetState(PlayerIndex.Two, pads[1]);
    }

    static bool Read(string line, out int frames, out GamePadState[] pads)
    {
        pads = null;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Rejects an empty line, a first word that is not an integer and a negative count such as
        // "-1".
        if (words.Length == 0 || !int.TryParse(words[0], out frames) || frames < 0)
        {
            frames = 0;
            return false;
        }
        // Index 0 is A and index 1 is Y; the axes go LX, LY, RX, RY, LT, RT, the order
        // GamePadState takes them in.
        var held = new[] { new bool[2], new bool[2] };
        var axes = new[] { new float[6], new float[6] };
        foreach (string word in words[1..])
        {
            // "2:RT=1" splits into "2", "RT", "1" and "1:A" into "1", "A"; a word with no colon
            // gives one part and is rejected.
            string[] parts = word.Split(':', '=');
            if (parts.Length < 2 || (parts[0] != "1" && parts[0] != "2"))
                return false;
            // The pad number is "1" or "2" here, so this gives 0 or 1.
            int pad = parts[0][0] - '1';
            int button = Array.IndexOf(new[] { "A", "Y" }, parts[1]);
            int axis = Array.IndexOf(new[] { "LX", "LY", "RX", "RY", "LT", "RT" }, parts[1]);
            // A button with "=value" and an axis without one both fail; when an axis is named
            // twice, the later value wins.
            if (parts.Length == 2 && button >= 0)
                held[pad][button] = true;
            else if (parts.Length != 3 || axis < 0 || !float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out axes[pad][axis]))
                return false;
        }
        pads = new GamePadState[2];
        for (int p = 0; p < 2; p++)
            pads[p] = new GamePadState(true, held[p][0], held[p][1], axes[p][0], axes[p][1], axes[p][2], axes[p][3], axes[p][4], axes[p][5]);
        return true;
    }

    static void Report()
    {
        Console.WriteLine("Level " + Application.loadedLevelName);
        foreach (Player player in UnityEngine.Object.FindObjectsOfType<Player>())
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at {1}, life {2}, weapon {3}", player.name,
                player.transform.position, player.life, player.CurrentWeapon ? player.CurrentWeapon.name : "none"));
        // Elevators are listed only while the loaded level holds a live one.
        foreach (ElevatorMovement elevator in UnityEngine.Object.FindObjectsOfType<ElevatorMovement>())
            Console.WriteLine("  Elevator on floor " + elevator.currentFloor);
    }
}
