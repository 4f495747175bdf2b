// Stand-in of the XInputDotNetPure pad library, written from the scripts' calls: the real one needs a
// Windows DLL and a pad. The host holds what each pad holds with GamePad.SetState.
namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public enum ButtonState { Pressed, Released }

    public struct GamePadButtons
    {
        internal bool a, y;
        public ButtonState A { get { return a ? ButtonState.Pressed : ButtonState.Released; } }
        public ButtonState Y { get { return y ? ButtonState.Pressed : ButtonState.Released; } }
    }

    public struct GamePadThumbSticks
    {
        public struct StickValue
        {
            internal float x, y;
            public float X { get { return x; } }
            public float Y { get { return y; } }
        }

        internal StickValue left, right;
        public StickValue Left { get { return left; } }
        public StickValue Right { get { return right; } }
    }

    public struct GamePadTriggers
    {
        internal float left, right;
        public float Left { get { return left; } }
        public float Right { get { return right; } }
    }

    /// <summary>A value, so that callers keep last frame's by copying it. The default is a pad that is not there.</summary>
    public struct GamePadState
    {
        bool connected;
        GamePadButtons buttons;
        GamePadThumbSticks sticks;
        GamePadTriggers triggers;

        /// <summary>Host side: a pad, plugged in or not, holding these buttons, axes (-1 to 1) and triggers (0 to 1).</summary>
        public GamePadState(bool isConnected, bool a = false, bool y = false, float leftX = 0, float leftY = 0, float rightX = 0, float rightY = 0,
            float leftTrigger = 0, float rightTrigger = 0)
        {
            connected = isConnected;
            buttons = new GamePadButtons { a = a, y = y };
            sticks = new GamePadThumbSticks();
            sticks.left = new GamePadThumbSticks.StickValue { x = leftX, y = leftY };
            sticks.right = new GamePadThumbSticks.StickValue { x = rightX, y = rightY };
            triggers = new GamePadTriggers { left = leftTrigger, right = rightTrigger };
        }

        public bool IsConnected { get { return connected; } }
        public GamePadButtons Buttons { get { return buttons; } }
        public GamePadThumbSticks ThumbSticks { get { return sticks; } }
        public GamePadTriggers Triggers { get { return triggers; } }
    }

    public static class GamePad
    {
        static readonly GamePadState[] held = new GamePadState[4];

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return held[(int)playerIndex];
        }

        /// <summary>Host side: what the pad holds from now on; default(GamePadState) unplugs it.</summary>
        public static void SetState(PlayerIndex playerIndex, GamePadState state)
        {
            held[(int)playerIndex] = state;
        }
    }
}
