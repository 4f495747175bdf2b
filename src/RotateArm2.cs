/*
 * Each frame, turns this object about the Z axis to follow the right thumbstick of a controller_2
 * component. That component sits on a scene object looked up by name once in Start.
 */
using UnityEngine;

public class RotateArm2 : MonoBehaviour
{

    GameObject arm;
    public GameObject playerSpriteObject;
    public float minAngle;
    public float maxAngle;

    public controller_2 con2_script;

    // Use this for initialization
    void Start()
    {
        arm = gameObject;
        // If no object has this name, Find returns null and this line throws. The same happens if
        // the object has no controller_2, in which case Update fails every frame.
        con2_script = GameObject.Find("Graham Cracker").GetComponent<controller_2>();
    }

    // Update is called once per frame
    void Update()
    {
        var x = arm.transform.parent.position.x;
        var y = arm.transform.parent.position.y;
        
        Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z);
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(screenPos);
		float deltaX = worldPos.x - x;
		float deltaY = worldPos.y - y;
		
        // The Y axis is negated and 90 is subtracted. Stick right (X=1, Y=0) gives 0-90 = -90
        // degrees; stick up (X=0, Y=1) gives atan2(-1,0) = -90, so -180.
        float angle = Mathf.Atan2(-con2_script.state.ThumbSticks.Right.Y, con2_script.state.ThumbSticks.Right.X) * Mathf.Rad2Deg - 90f;
        
        // The angle is applied as a world rotation, so the parent's own rotation does not add to
        // it.
        arm.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
