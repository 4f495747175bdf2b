/*
 * Base for projectiles. At Start it adds rotateAngle to the spawn angle for display and schedules
 * destruction after lifeSpan seconds. With initialBurst set, it also gives the Rigidbody2D a
 * single force push. Otherwise, non-melee ammo is stepped every frame along its spawn direction.
 * On trigger contact it damages players, destroys "Destructable" objects when acidic, or removes
 * itself on layer 8 when destroyOnHit is set. destroySelf spawns deathSpawn, if one is set, before
 * destroying the object.
 */
using UnityEngine;
using System.Collections;

public abstract class GenericAmmo : MonoBehaviour {
	
	public float damage;
	public float velocity;
	public float lifeSpan = 4.0f;
	public float rotateAngle;
	public bool melee;
	public bool explosive;
	public bool acidic;
	public bool destroyOnHit;
	public bool destroyOnTouchPlayer = true;
	public bool initialBurst;
	public GameObject deathSpawn;
	
	/// <summary>
	/// The spawn z-angle saved before rotateAngle is applied, so the direction of travel ignores
	/// the visual rotation.
	/// </summary>
	private float savedAngle;
	
	public bool Flip
	{
	    get
	    {
	      // Only an x scale of exactly −1 counts as flipped. Setting the property also resets the
	      // y and z scale to 1.
	      return transform.localScale.x == -1.0f ? true : false;
	    }
	    set
	    {
	      transform.localScale = new Vector3(value ? -1 : 1, 1, 1);
	    }
	}
	
	public void Start(){
		savedAngle = this.transform.eulerAngles.z;
		this.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,savedAngle+rotateAngle));
		StartCoroutine(tickToDeath());
		
		if(initialBurst==true){
			// The direction is local down rotated by the spawn angle: (0,−1) at 0° and (1,0) at
			// 90°.
			Vector2 currentDir = Quaternion.Euler(new Vector3(0,0,savedAngle)) * (-Vector2.up);
			float xVal = currentDir.x * velocity;
			float yVal = currentDir.y * velocity;	
			gameObject.rigidbody2D.AddForce(new Vector2(xVal,yVal));
		}
	}
	
	public void Update(){
		if(melee==false){
			move();
		}
	}
	
	public abstract void doDamage(Player targetPlayer);
	
	/// <summary>
	/// Player contact is checked first, so the acid and destroyOnHit branches never apply to a
	/// player.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D target){
		if(target.gameObject.tag == "Player"){
			doDamage(target.gameObject.GetComponent<Player>());
			if(destroyOnTouchPlayer==true){
				destroySelf();
			}
		}else if(acidic==true && target.gameObject.tag == "Destructable"){
			Destroy(target.gameObject);
		}else if(target.gameObject.layer == 8 && destroyOnHit==true){
			destroySelf();
		}
	}
	
	IEnumerator tickToDeath(){
		yield return new WaitForSeconds(lifeSpan);
		destroySelf();
	}
		
	public void move(){
		Vector2 currentDir = Quaternion.Euler(new Vector3(0,0,savedAngle)) * (-Vector2.up);
		float xVal = currentDir.x * velocity;
		float yVal = currentDir.y * velocity;	
		if(initialBurst==false){
			// Moves velocity world units per frame, not scaled by time. With initialBurst set, the
			// physics force does the moving instead.
			rigidbody2D.transform.position = new Vector2(rigidbody2D.position.x + xVal, rigidbody2D.position.y + yVal);
		}
	}
	
	public void destroySelf(){
		if(deathSpawn)
        {
            Instantiate(deathSpawn, transform.position, Quaternion.identity);
        }
        Destroy(this.gameObject);
    }
}
