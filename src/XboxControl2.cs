/*
 * Each frame, mirrors XboxControl1 for the second pad: it copies the controller_2 state on this
 * object into the inherited XboxController fields. Stick and trigger values are thresholded to
 * booleans, and the raw axes are kept for movement and aiming.
 */
using UnityEngine;


public class XboxControl2 : XboxController
{

    public controller_2 con2_script;

	// Use this for initialization
	void Start () {
		// Requires controller_2 on this same GameObject; Update reads it with no null check.
		con2_script = gameObject.GetComponent<controller_2>();
	}
	
	// Update is called once per frame
	void Update () {
        // Vertical flags need at least 0.5 deflection, while horizontal and look flags fire past
        // 0.001, so tiny tilts still count.
        up = con2_script.state.ThumbSticks.Left.Y >= 0.5;
        down = con2_script.state.ThumbSticks.Left.Y <= -0.5;
        left = con2_script.state.ThumbSticks.Left.X <= -0.001;
        right = con2_script.state.ThumbSticks.Left.X >= 0.001;
        leftHorizontal = con2_script.state.ThumbSticks.Left.X;
        lookLeft = con2_script.state.ThumbSticks.Right.X <= -0.001;
        lookRight = con2_script.state.ThumbSticks.Right.X >= 0.001;
        rightHorizontal = con2_script.state.ThumbSticks.Right.X;
        rightVertical = con2_script.state.ThumbSticks.Right.Y;
		// Jump and fire switch on once a trigger passes 0.6.
		jump = con2_script.state.Triggers.Left >= 0.6;
		fire = con2_script.state.Triggers.Right >= 0.6;
		// These read the earlier polled state kept by controller_2, not the newest one.
		grab = con2_script.prevState.Buttons.A == XInputDotNetPure.ButtonState.Pressed;
		quit = con2_script.prevState.Buttons.Y == XInputDotNetPure.ButtonState.Pressed;
	}
    
}
