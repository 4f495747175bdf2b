/*
 * Runs main-menu input from controller_1. Releasing A stops the current audio, hides the Canvas
 * and plays Banter once, then loads "PlayerStaging" when that clip ends. Releasing Y quits.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    public controller_1 con1_script;
    public bool audioplayed;
    public AudioClip Banter;
    public GameObject Canvas;
    public int loadPending;

    // Use this for initialization
    void Start()
    {
        con1_script = GetComponent<controller_1>();
        Canvas = GameObject.Find("Canvas");
    }

    // Update is called once per frame
    void Update()
    {

        // Comparing prevState with state acts only on the frame the button changes from not
        // released to released, not on every frame it stays up.
        if (con1_script.prevState.Buttons.A != XInputDotNetPure.ButtonState.Released)
        {
            if (con1_script.state.Buttons.A == XInputDotNetPure.ButtonState.Released
                && audioplayed == false)
            {
                audio.Stop();
                audio.loop = false;
                this.Canvas.SetActive(false);
                audio.clip = Banter;
                audio.Play();
                audioplayed = true;
                loadPending = 1;
            }
        }


        // Waits until the Banter clip stops playing, so the scene loads after it finishes.
        if(loadPending == 1 && audio.isPlaying == false)
        {
            Application.LoadLevel("PlayerStaging"); 
        }

        if (con1_script.prevState.Buttons.Y != XInputDotNetPure.ButtonState.Released)
        {
            if (con1_script.state.Buttons.Y == XInputDotNetPure.ButtonState.Released)
            {
                Application.Quit();
            }
        }
    }
}
