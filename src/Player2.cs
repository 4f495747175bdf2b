/*
 * Runs the second player from controller_2's XInput state. Left stick X walks, and right stick X
 * flips "GrahamCrackerSpriteObject" to face the aim. Left trigger at 0.6 or more jumps when
 * grounded, and left stick Y past ±0.5 presses elevator buttons. The object's first AudioSource
 * plays the jump sound and its second the walk sound. UpdateArm sets the arm sprite once at Start
 * from currentWeapon.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{

    public float speed = 8.0f;
    public float jumpSpeed = 5.0f;
    public Sprite[] spriteArray = new Sprite[11];
    public Vector2 maxVelocity = new Vector2(3, 5);
    public controller_2 con2_script;

    private FindObject groundCheck;

    private GenericWeapon currentWeapon;

    public AudioSource[] sounds;   
    public AudioSource jump;
    public AudioSource walk;


    void Start()
    {

        groundCheck = gameObject.GetComponent<FindObject>();
        UpdateArm();
        con2_script = GetComponent<controller_2>();

        // Order matters: the object needs at least two AudioSources, with jump first and walk
        // second.
        sounds = GetComponents<AudioSource>();
        jump = sounds[0];
        walk = sounds[1];
    }


    void Update()
    {
        float horizontalSpeed = Mathf.Abs(rigidbody2D.velocity.x);
        float verticalSpeed = Mathf.Abs(rigidbody2D.velocity.y);

        // A ±0.001 dead zone leaves the facing unchanged near centre. Negative X sets the x scale
        // to 1, and positive X sets it to −1.
        if (con2_script.state.ThumbSticks.Right.X <= -0.001)
        {
            GameObject.Find("GrahamCrackerSpriteObject").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        else if (con2_script.state.ThumbSticks.Right.X >= 0.001)
        {
            GameObject.Find("GrahamCrackerSpriteObject").transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
        }

        Debug.Log(con2_script.state.ThumbSticks.Right.X);

        // Moves at speed times stick deflection, directly on the transform. For example, 8 × 0.5
        // gives 4 units per second.
        transform.Translate(Vector2.right * con2_script.state.ThumbSticks.Left.X * speed * Time.deltaTime);

        #region sound

        Debug.Log(con2_script.state.ThumbSticks.Left.X);

        // Walk audio starts only when moving on the ground and not already playing. It stops when
        // the stick is exactly zero or the player is airborne.
        if (con2_script.state.ThumbSticks.Left.X != 0 && groundCheck.collision == true && walk.isPlaying == false)
        {
            walk.Play();
        }

        else if (con2_script.state.ThumbSticks.Left.X == 0)
        {
            walk.Stop();
            Debug.Log("stop");
        }
        else if(groundCheck.collision == false)
        {
            walk.Stop();
        }
        #endregion

        if (con2_script.state.Triggers.Left >= .6 && groundCheck.collision == true)
        {
            jump.Play();

            // Only the vertical velocity is replaced, and this repeats on every frame the trigger
            // stays pressed while grounded.
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
        }
    }

    void OnCollisionStay2D(Collision2D target)
    {
        if (target.gameObject.tag == "Elevator")
        {
            ElevatorMovement elevator = target.gameObject.GetComponent<ElevatorMovement>();
            // The ids are 0 for up and 1 for down, so the elevator drops a repeat press in the
            // same direction.
            if (con2_script.state.ThumbSticks.Left.Y >= .5)
            {
                elevator.pressButton(0, ElevatorMovement.directionEnum.up);
            }
            else if (con2_script.state.ThumbSticks.Left.Y <= -.5)
            {
                elevator.pressButton(1, ElevatorMovement.directionEnum.down);
            }

        }
    }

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
