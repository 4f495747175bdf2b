using UnityEngine;


public class XboxControl2 : XboxController
{

    public controller_2 con1_script;

	// Use this for initialization
	void Start () {
		con1_script = gameObject.GetComponent<controller_2>();
	}
	
	// Update is called once per frame
	void Update () {
        // Up and down need half deflection. Left and right trip beyond 0.001, so almost any tilt
        // counts.
        up = con1_script.state.ThumbSticks.Left.Y >= 0.5;
        down = con1_script.state.ThumbSticks.Left.Y <= -0.5;
        left = con1_script.state.ThumbSticks.Left.X <= -0.001;
        right = con1_script.state.ThumbSticks.Left.X >= 0.001;
        leftHorizontal = con1_script.state.ThumbSticks.Left.X;
        lookLeft = con1_script.state.ThumbSticks.Right.X <= -0.001;
        lookRight = con1_script.state.ThumbSticks.Right.X >= 0.001;
        rightHorizontal = con1_script.state.ThumbSticks.Right.X;
        rightVertical = con1_script.state.ThumbSticks.Right.Y;
		// Triggers range 0 to 1, and 0.6 is the press point.
		jump = con1_script.state.Triggers.Left >= 0.6;
		fire = con1_script.state.Triggers.Right >= 0.6;
		// Grab and quit read prevState, so they report the button one poll late.
		grab = con1_script.prevState.Buttons.A == XInputDotNetPure.ButtonState.Pressed;
		quit = con1_script.prevState.Buttons.Y == XInputDotNetPure.ButtonState.Pressed;
	}
    
}
