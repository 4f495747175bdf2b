/*
 * Runs one player from an XboxController. It handles walking capped by maxVelocity.x, jumping when
 * the FindObject ground check hits, walk and idle animation, firing and weapon swaps, elevator
 * buttons, and loading winScreen once life is zero or less. The CurrentWeapon setter handles
 * swaps: it drops an unused old weapon as a pickup at the arm launcher, clears canGrab, and starts
 * UpdateArm to refresh the arm. fireWeapon marks the weapon used before nulling it, so a fired
 * weapon leaves no pickup.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	
	public float speed = 8.0f;
	public float jumpSpeed = 5.0f;
	public Sprite[] spriteArray = new Sprite[11];
	public RuntimeAnimatorController[] animArray = new RuntimeAnimatorController[11];
	/// <summary>
	/// Only x is read. Walking input is ignored while horizontal rigidbody speed is at or above it.
	/// </summary>
	public Vector2 maxVelocity = new Vector2(3,5);
	public float life = 5.0f;
	public RuntimeAnimatorController dummyAnimator;
	public XboxController playerController;
	public string winScreen;
	
	public bool canGrab = true;
	private FindObject groundCheck;
	
	public GenericWeapon currentWeapon;
	/// <summary>
	/// Set just before the setter clears the weapon, so a fired weapon is discarded instead of
	/// dropped.
	/// </summary>
	private bool hasUsedWeapon = false;
	public GenericWeapon CurrentWeapon{
		get{
			return this.currentWeapon;
		}set{
			if(this.currentWeapon != null && hasUsedWeapon==false){
				GameObject pickup = this.currentWeapon.CreatePickup();
				pickup.transform.position = transform.Find("arm").transform.FindChild("armLauncher").transform.position;
			}
			this.currentWeapon = value;
			this.hasUsedWeapon = false;
			// Stays false until Update sees grab released, so one held grab takes only one pickup.
			this.canGrab = false;
			StartCoroutine(this.UpdateArm());
		}
	}
	
	private bool lastFireState = false;
	private bool walking = false;
	
	void Start () {
		
		groundCheck = gameObject.GetComponent<FindObject>();
	}
	
	
	void Update () {
		float horizontalSpeed = Mathf.Abs(rigidbody2D.velocity.x);
        float speedx = 0;
		walking = false;
		
		
		//death actions
		if(life <= 0)
		{
			Application.LoadLevel(winScreen);
		}
		
		if(playerController.right == true || playerController.left == true){
			if(horizontalSpeed < this.maxVelocity.x){
				// The speed scales with the stick. For example, speed 8 with leftHorizontal 0.5
				// gives 4 units per second, and the right and left flags only gate it.
				speedx = speed*playerController.leftHorizontal;
				walking = true;
			}
		}
        // Moves the transform directly instead of setting velocity, which is why the cap is
        // checked against velocity.
        transform.Translate(Vector2.right * speedx * Time.deltaTime);
		
		
        // jump
        if (playerController.jump == true && groundCheck.collision == true)
        {
            // Only the vertical velocity is replaced, so horizontal momentum is kept. This repeats
            // on every frame jump is held while grounded.
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
        }

        // update animstate
        if (walking == true && (playerController.jump == false || groundCheck.collision == false))
        {
            transform.Find("SpriteObject").GetComponent<Animator>().SetInteger("AnimState", 1);
        }
        else
        {			
            transform.Find("SpriteObject").GetComponent<Animator>().SetInteger("AnimState", 0);
        }
		
		Animator armAnim = transform.FindChild("arm").gameObject.GetComponent<Animator>();
		// No shot is fired without a weapon or while the arm animator's AnimAttack is set.
		if (this.currentWeapon && playerController.fire && !armAnim.GetBool("AnimAttack"))
        {
			fireWeapon();
		}
		
		if(canGrab == false && playerController.grab == false)
		{
			this.canGrab = true;
		}
		
		// lastFireState detects fire edges, so the arm's AnimState changes only when fire is
		// pressed or released.
		if(lastFireState == false && playerController.fire == true){
			//start anim
			armAnim.SetInteger("AnimState", 1);
		}else if(lastFireState == true && playerController.fire == false){
			//stop anim
			armAnim.SetInteger("AnimState", 0);
		}
		
		lastFireState = playerController.fire;
	}
	
	void OnCollisionStay2D(Collision2D target){
		if(target.gameObject.tag == "Elevator"){
			ElevatorMovement elevator = target.gameObject.GetComponent<ElevatorMovement>();
			if(playerController.up){
				// The ids are 0 for up and 1 for down, so the elevator drops a repeat press in the
				// same direction.
				elevator.pressButton(0, ElevatorMovement.directionEnum.up);
			}else if(playerController.down){
				elevator.pressButton(1, ElevatorMovement.directionEnum.down);
			}
         
		}
		
	}
	
	/// <summary>
	/// Indexes both arrays by weaponType, so Stapler (2) uses spriteArray[2] and animArray[2]. With
	/// no weapon, it waits 0.15 s and then shows the empty-arm sprite, keeping the current
	/// animator.
	/// </summary>
	IEnumerator UpdateArm()
	{
		GameObject arm = transform.FindChild("arm").gameObject;
		SpriteRenderer armSprite = arm.GetComponent<SpriteRenderer>();
		
		if (this.currentWeapon)
        {
			armSprite.sprite = this.spriteArray[(int)this.currentWeapon.weaponType];
            arm.GetComponent<Animator>().runtimeAnimatorController = this.animArray[(int)this.currentWeapon.weaponType];
            
        }
        else
        {
            yield return new WaitForSeconds(0.15f);
            armSprite.sprite = this.spriteArray[(int)GenericWeapon.WeaponType.emptyWeapon];
			
			
        }
		
	}
	
	public void setArmNoAnim(){
			
			Animator armAnim = transform.FindChild("arm").gameObject.GetComponent<Animator>();
			// Because fireWeapon has already emptied the weapon, UpdateArm changes only the
			// sprite, and dummyAnimator stays until a new weapon is set.
			armAnim.runtimeAnimatorController = this.dummyAnimator;
			StartCoroutine(this.UpdateArm());
			
	}
	
	public void fireWeapon(){
			
            //fire with transform of the gun
            currentWeapon.Fire(transform.Find("arm/armLauncher").transform);
			hasUsedWeapon = true;
			// Going through the setter, not the field, refreshes the arm and clears canGrab.
			this.CurrentWeapon = null;
			
	}
	
	
}
