/*
 * Keeps this object on a circle of radius around centerAxis, pointing along the right thumbstick
 * of the controller_2 component. Start fetches that component from the scene object named "Graham
 * Cracker", so that object must exist before Update runs.
 */
using UnityEngine;

public class AimCrosshair2 : MonoBehaviour {

    public Transform centerAxis;
    public float radius;
    public float minAngle;
    public float maxAngle;
    public controller_2 con2_script;

	// Use this for initialization
	void Start () {


        con2_script = GameObject.Find("Graham Cracker").GetComponent<controller_2>();
	}
	
	// Update is called once per frame
	void Update () {
        float cx = this.centerAxis.position.x;
        float cy = this.centerAxis.position.y;
       
        float distance = -Camera.main.transform.position.z;
        Vector3 mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 worldLocation = Camera.main.ScreenToWorldPoint(mouse);

        float angle = Mathf.Atan2(con2_script.state.ThumbSticks.Right.Y, con2_script.state.ThumbSticks.Right.X);// find angle

        // The quarter-turn shift with −sin and cos works out to (r·cos θ, r·sin θ). For example, a
        // stick pushed straight up (X 0, Y 1) gives θ = π/2, which places the crosshair r units
        // above the centre.
        angle = angle - (((Mathf.PI) / 2));
        float X = -Mathf.Sin(angle) * this.radius;
        float Y = Mathf.Cos(angle) * this.radius;

        this.transform.position = new Vector2(X + cx, Y + cy);
    }

}
