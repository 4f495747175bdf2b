/*
 * Each frame, turns this object about the Z axis to follow the right stick of the parent's
 * XboxController, and mirrors the player sprite toward the side the stick points.
 */
using UnityEngine;

public class RotateArm : MonoBehaviour
{

    GameObject arm;
    public GameObject playerSpriteObject;
    public float minAngle;
    public float maxAngle;
    public bool flip;

    // Use this for initialization
    void Start()
    {
        arm = gameObject;
    }

    void Update()
    {
        // The parent must carry an XboxController, and it is looked up again every frame.
        XboxController xb = transform.parent.GetComponent<XboxController>();
        // Stick fully right (h=1, v=0) gives atan2(0,1)=0, plus 90, so 90 degrees. With flip set,
        // the Y axis and the offset are negated, so 0-90 = -90.
        float angle = Mathf.Atan2(xb.rightVertical * (flip ? -1 : 1), xb.rightHorizontal) * Mathf.Rad2Deg + 90 * (flip ? -1 : 1);
        arm.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // Zero or positive horizontal input keeps the normal scale, so a centred stick faces
        // right.
        if (xb.rightHorizontal < 0)
        {
            playerSpriteObject.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            playerSpriteObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
