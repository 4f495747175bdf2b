using UnityEngine;

/// <summary>
/// Results screen: any frame where controller 1 has A released goes back to scene 0, and Y released
/// quits.
/// </summary>
public class GoToMainMenu : MonoBehaviour {

    public controller_1 con1_script;

	// Use this for initialization
	void Start () {
        con1_script = GetComponent<controller_1>();
	
	}
	
	// Update is called once per frame
	void Update () {

        // State only, with no previous frame, so an A button that is not held reloads at once;
        // which check wins on the same frame follows statement order.
        if (con1_script.state.Buttons.A == XInputDotNetPure.ButtonState.Released)
        {
            Application.LoadLevel(0);
        }

        if (con1_script.state.Buttons.Y == XInputDotNetPure.ButtonState.Released)
        {
            Application.Quit();
        }
    }
}
