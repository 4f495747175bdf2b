/*
 * Runs a player from controller_1's XInput state. Left stick X walks, and right stick X flips
 * "GrahamSpriteObject" to face the aim. Left trigger at 0.6 or more jumps when grounded, and left
 * stick Y past ±0.5 presses elevator buttons. The object's first AudioSource plays the jump sound
 * and its second the walk sound. UpdateArm sets the arm sprite once at Start from currentWeapon.
 */
using UnityEngine;

public class Player_archived : MonoBehaviour
{

    public float speed = 8.0f;
    public float jumpSpeed = 5.0f;
    public Sprite[] spriteArray = new Sprite[11];
    public Vector2 maxVelocity = new Vector2(3, 5);
    public controller_1 con1_script;

    private FindObject groundCheck;

    private GenericWeapon currentWeapon;

    public AudioSource[] sounds;   
    public AudioSource jump;
    public AudioSource walk;


    void Start()
    {

        groundCheck = gameObject.GetComponent<FindObject>();
        UpdateArm();
        con1_script = GetComponent<controller_1>();

        // The object needs at least two AudioSources, with jump first and walk second.
        sounds = GetComponents<AudioSource>();
        jump = sounds[0];
        walk = sounds[1];
    }


    void Update()
    {
        float horizontalSpeed = Mathf.Abs(rigidbody2D.velocity.x);
        float verticalSpeed = Mathf.Abs(rigidbody2D.velocity.y);

        // A ±0.001 dead zone keeps the facing near centre. Negative X sets the x scale to −1, and
        // positive X sets it to 1.
        if (con1_script.state.ThumbSticks.Right.X <= -0.001)
        {
            GameObject.Find("GrahamSpriteObject").transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
        }
        else if (con1_script.state.ThumbSticks.Right.X >= 0.001)
        {
            GameObject.Find("GrahamSpriteObject").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        Debug.Log(con1_script.state.ThumbSticks.Right.X);

        // Moves at speed times stick deflection on the transform. For example, a full stick at
        // speed 8 gives 8 units per second.
        transform.Translate(Vector2.right * con1_script.state.ThumbSticks.Left.X * speed * Time.deltaTime);

        #region sound

        Debug.Log(con1_script.state.ThumbSticks.Left.X);

        // Walk audio plays only while moving on the ground, and stops at an exactly centred stick
        // or in the air.
        if (con1_script.state.ThumbSticks.Left.X != 0 && groundCheck.collision == true && walk.isPlaying == false)
        {
            walk.Play();
        }

        else if (con1_script.state.ThumbSticks.Left.X == 0)
        {
            walk.Stop();
            Debug.Log("stop");
        }
        else if(groundCheck.collision == false)
        {
            walk.Stop();
        }
        #endregion

        if (con1_script.state.Triggers.Left >= .6 && groundCheck.collision == true)
        {
            jump.Play();

            // Keeps horizontal velocity and replaces only the vertical part, on every frame the
            // trigger stays pressed while grounded.
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
        }
    }

    void OnCollisionStay2D(Collision2D target)
    {
        if (target.gameObject.tag == "Elevator")
        {
            ElevatorMovement elevator = target.gameObject.GetComponent<ElevatorMovement>();
            // Up sends id 0 and down sends id 1, so a repeat in the same direction is refused
            // while queued.
            if (con1_script.state.ThumbSticks.Left.Y >= .5)
            {
                elevator.pressButton(0, ElevatorMovement.directionEnum.up);
            }
            else if (con1_script.state.ThumbSticks.Left.Y <= -.5)
            {
                elevator.pressButton(1, ElevatorMovement.directionEnum.down);
            }

        }
    }

    /// <summary>
    /// Picks the arm sprite by weaponType index. With no weapon, it uses the emptyWeapon index, 0.
    /// </summary>
    void UpdateArm()
    {
        GameObject arm = transform.FindChild("arm").gameObject;
        SpriteRenderer armSprite = arm.GetComponent<SpriteRenderer>();

        if (currentWeapon)
        {
            armSprite.sprite = spriteArray[(int)currentWeapon.weaponType];
        }
        else
        {
            armSprite.sprite = spriteArray[(int)GenericWeapon.WeaponType.emptyWeapon];
        }
    }
}
