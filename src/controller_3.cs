using UnityEngine;
using XInputDotNetPure; // Required in C#

public class controller_3 : MonoBehaviour {
	
	// Flag for when player index is found.
	bool playerIndexSet = false;
	// As many dongle ports as you have, GamePad can track as many player inputs
	PlayerIndex playerIndex;	// PlayerIndex { One, Two, Three, Four}
	// Holds all of the variable input states (triggers and buttons)
	
	public GamePadState state;	// GamePadState variable-- only used in ButtonState 'booleans'
	public GamePadState prevState;	// For distinct-button-presses
	
	public float vertical;		// Down, Negative
	public float horizontal;	// Left, Negative
	// Axes given a value between -1 and 1.
	
	// Use this for initialization
	void Start () {
		state = GamePad.GetState( PlayerIndex.Three );
		prevState = state;
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		// These are read before this frame's poll, so they trail state by one Update.
		horizontal	= state.ThumbSticks.Left.X;
		vertical	= state.ThumbSticks.Left.Y;
		
		// Find a PlayerIndex where it isn't set and the controller is there.
		if ( !playerIndexSet || !prevState.IsConnected )
		{
			// Only index 2 (PlayerIndex.Three) is tried. The search runs every frame until the pad
			// is found, and again after a disconnect.
			for( int i = 2; i < 3; i++ )
			{
				PlayerIndex testPlayerIndex = (PlayerIndex)i;
				GamePadState testState = GamePad.GetState( testPlayerIndex );
				if ( testState.IsConnected )
				{
					Debug.Log(string.Format("GamePad found {0}", testPlayerIndex));
					playerIndex = testPlayerIndex;
					playerIndexSet = true;
					state = testState;
				}
			}
		}
		
		
		if( state.IsConnected )	// If the player index is set (and a controller exists)
		{	/* Get the state (input) of the controller */
			// Copied before polling, so prevState holds the previous read.
			prevState = state;
			state = GamePad.GetState( playerIndex );
		}
		else{
			// While disconnected, state is not refreshed until the search above finds the pad
			// again.
			prevState = state;
		}
	}
	
	void OnGUI() {
		
	}
}
