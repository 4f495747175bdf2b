using UnityEngine;

/// <summary>
/// Per-frame input flags. Subclasses overwrite every field in Update, and RotateArm reads them from
/// the parent object.
/// </summary>
public class XboxController : MonoBehaviour
{
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    public float leftHorizontal;
    public bool lookLeft;
    public bool lookRight;
    public float rightHorizontal;
    public float rightVertical;
    public bool jump;
    public bool fire;
    public bool grab;
    public bool quit;
    
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
