/*
 * Moves this object each frame onto a circle of radius around centerAxis, in the direction the
 * right stick of the parent's XboxController points.
 */
using UnityEngine;

public class AimCrosshair : MonoBehaviour {

    public Transform centerAxis;
    public float radius;
    public float minAngle;
    public float maxAngle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float cx = this.centerAxis.position.x;
        float cy = this.centerAxis.position.y;

        XboxController xb = this.transform.parent.GetComponent<XboxController>();
        float angle = Mathf.Atan2(xb.rightVertical, xb.rightHorizontal);// find angle
        
        // Subtracting π/2 and then using −sin and cos gives X = r·cos θ and Y = r·sin θ. For
        // example, a stick pushed fully right gives θ = 0, so X = r and Y = 0. A centred stick
        // gives Atan2(0,0) = 0, so the crosshair rests to the right.
        angle = angle - (((Mathf.PI) / 2));
        float X = -Mathf.Sin(angle) * this.radius;
        float Y = Mathf.Cos(angle) * this.radius;

        this.transform.position = new Vector2(X + cx, Y + cy);
    }
}
