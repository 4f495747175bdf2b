/*
 * Samples keys each frame into flags: W, S, A and D set up, down, left and right, space sets jump,
 * F sets fire and G sets grab. Each flag is true only while its key is held.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public bool up;
    public bool down;
    public bool left;
    public bool right;
    public bool jump;
    public bool fire;
    public bool grab;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        up = Input.GetKey("w");
        down = Input.GetKey("s");
        left = Input.GetKey("a");
        right = Input.GetKey("d");
        jump = Input.GetKey("space");
        fire = Input.GetKey("f");
        grab = Input.GetKey("g");
	}
}
