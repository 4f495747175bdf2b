/*
 * Keeps this object on a circle of radius around centerAxis, pointing along the right thumbstick
 * of the controller_1 component. Start fetches that component from the scene object named
 * "Graham", so that object must exist before Update runs.
 */
using UnityEngine;

public class AimCrosshair_archived : MonoBehaviour {

    public Transform centerAxis;
    public float radius;
    public float minAngle;
    public float maxAngle;
    public controller_1 con1_script;

	// Use this for initialization
	void Start () {


        con1_script = GameObject.Find("Graham").GetComponent<controller_1>();
	}
	
	// Update is called once per frame
	void Update () {
        float cx = this.centerAxis.position.x;
        float cy = this.centerAxis.position.y;
       
        float distance = -Camera.main.transform.position.z;
        Vector3 mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 worldLocation = Camera.main.ScreenToWorldPoint(mouse);

        float angle = Mathf.Atan2(con1_script.state.ThumbSticks.Right.Y, con1_script.state.ThumbSticks.Right.X);// find angle

        // The quarter-turn shift with −sin and cos works out to (r·cos θ, r·sin θ). For example, a
        // stick pushed straight left gives θ = π, which places the crosshair r units to the left
        // of centerAxis.
        angle = angle - (((Mathf.PI) / 2));
        float X = -Mathf.Sin(angle) * this.radius;
        float Y = Mathf.Cos(angle) * this.radius;

        this.transform.position = new Vector2(X + cx, Y + cy);
    }

}
