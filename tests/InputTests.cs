using System.Linq;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class InputTests : HostTest
{
    [Fact]
    public void EachControllerFindsThePadAtItsIndexAndTrailsTheStickByAFrame()
    {
        var pads = new GameObject("pads");
        var one = pads.AddComponent<controller_1>();
        var two = pads.AddComponent<controller_2>();
        var three = pads.AddComponent<controller_3>();
        var four = pads.AddComponent<controller_4>();
        // Pad n (0-based) gets leftX 0.1(n+1) and leftY -0.1(n+1), so each value shows which pad
        // was read; index 3 gives 0.4 and -0.4.
        for (int pad = 0; pad < 4; pad++)
            GamePad.SetState((PlayerIndex)pad, new GamePadState(true, leftX: 0.1f * (pad + 1), leftY: -0.1f * (pad + 1)));

        Frames(2);
        Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f }, new[] { one.horizontal, two.horizontal, three.horizontal, four.horizontal });
        Assert.Equal(-0.4f, four.vertical);
        // Each controller prints once on finding its pad, in pad order.
        Assert.Equal(new[] { "GamePad found One", "GamePad found Two", "GamePad found Three", "GamePad found Four" }, Printed);

        GamePad.SetState(PlayerIndex.One, new GamePadState(true, leftX: 0.9f));
        Frames(1);
        // One frame after the change the old 0.1 still shows, and 0.9 appears on the next, so
        // horizontal trails the pad by a frame.
        Assert.Equal(0.1f, one.horizontal);
        Frames(1);
        Assert.Equal(0.9f, one.horizontal);
    }

    [Fact]
    public void PrevStateHoldsLastFramesPoll()
    {
        var pad = new GameObject("Graham").AddComponent<controller_1>();
        // Two frames with A up, so state and prevState both hold a released A.
        GamePad.SetState(PlayerIndex.One, new GamePadState(true));
        Frames(2);
        GamePad.SetState(PlayerIndex.One, new GamePadState(true, a: true));

        Frames(1);
        Assert.Equal(ButtonState.Pressed, pad.state.Buttons.A);
        Assert.Equal(ButtonState.Released, pad.prevState.Buttons.A);
        Frames(1);
        // prevState gets the pressed A one frame after state does.
        Assert.Equal(ButtonState.Pressed, pad.prevState.Buttons.A);
    }

    [Fact]
    public void APadThatIsNotConnectedIsNotPolledUntilItIs()
    {
        var pad = new GameObject("Graham Cracker").AddComponent<controller_2>();
        // Pad two is unplugged by HostTest, so state stays disconnected and nothing prints until
        // it is plugged in.
        Frames(3);
        Assert.False(pad.state.IsConnected);
        Assert.Empty(Printed);

        GamePad.SetState(PlayerIndex.Two, new GamePadState(true, a: true));
        Frames(1);
        Assert.Equal(ButtonState.Pressed, pad.state.Buttons.A);
        Assert.Equal(new[] { "GamePad found Two" }, Printed);
    }

    [Fact]
    public void XboxControl1TurnsPadOneIntoFlagsWithGrabAndQuitAPollLate()
    {
        var graham = new GameObject("Graham");
        graham.AddComponent<controller_1>();
        graham.AddComponent<XboxControl1>();
        XboxController flags = graham.GetComponent<XboxController>();
        // leftX -0.002 is expected to count as left, and rightX 0.3 as lookRight. The left trigger
        // 0.6 is expected to set jump, while the right trigger 0.59 leaves fire off. A sets grab,
        // with quit still off.
        GamePad.SetState(PlayerIndex.One, new GamePadState(true, a: true, leftX: -0.002f, leftY: 0.5f, rightX: 0.3f, rightY: -0.4f,
            leftTrigger: 0.6f, rightTrigger: 0.59f));
        Frames(2);

        Assert.Equal(new[] { true, false, true, false, false, true, true, false, true, false },
            new[] { flags.up, flags.down, flags.left, flags.right, flags.lookLeft, flags.lookRight, flags.jump, flags.fire, flags.grab, flags.quit });
        Assert.Equal(new[] { -0.002f, 0.3f, -0.4f }, new[] { flags.leftHorizontal, flags.rightHorizontal, flags.rightVertical });

        GamePad.SetState(PlayerIndex.One, new GamePadState(true, y: true, leftX: 0.002f, leftY: -0.5f, rightTrigger: 0.6f));
        // One frame on, the directions follow the new stick and the right trigger 0.6 sets fire,
        // while grab still shows the old A. A frame later grab clears and Y sets quit.
        Frames(1);
        Assert.Equal(new[] { false, true, false, true, false, true, true, false },
            new[] { flags.up, flags.down, flags.left, flags.right, flags.jump, flags.fire, flags.grab, flags.quit });
        Frames(1);
        Assert.Equal(new[] { false, true }, new[] { flags.grab, flags.quit });
    }

    [Fact]
    public void XboxControl2ReadsPadTwo()
    {
        var crackers = new GameObject("Graham Cracker");
        crackers.AddComponent<controller_2>();
        var flags = crackers.AddComponent<XboxControl2>();
        // Pad one holds the opposite, so flags following pad two show down and jump, not up and
        // fire.
        GamePad.SetState(PlayerIndex.One, new GamePadState(true, leftY: 1, rightTrigger: 1));
        GamePad.SetState(PlayerIndex.Two, new GamePadState(true, leftY: -1, leftTrigger: 1));
        Frames(2);

        Assert.Equal(new[] { false, true, true, false }, new[] { flags.up, flags.down, flags.jump, flags.fire });
    }

    [Fact]
    public void PlayerControllerMapsTheKeys()
    {
        var keys = new GameObject("Graham").AddComponent<PlayerController>();
        // w, a, space and g are expected to set up, left, jump and grab; later s, d and f set
        // down, right and fire.
        foreach (string key in new[] { "w", "a", "space", "g" })
            Input.SetKey(key, true);
        Frames(1);
        Assert.Equal(new[] { true, false, true, false, true, false, true },
            new[] { keys.up, keys.down, keys.left, keys.right, keys.jump, keys.fire, keys.grab });

        foreach (string key in new[] { "w", "a", "space", "g" })
            Input.SetKey(key, false);
        foreach (string key in new[] { "s", "d", "f" })
            Input.SetKey(key, true);
        Frames(1);
        Assert.Equal(new[] { false, true, false, true, false, true, false },
            new[] { keys.up, keys.down, keys.left, keys.right, keys.jump, keys.fire, keys.grab });
    }
}
