/*
 * Each frame, lets any Player within minimumPickupDistance who is holding grab and has canGrab set
 * take this weapon, then removes the pickup.
 */
using UnityEngine;

public class Pickup: MonoBehaviour {
	
	public GenericWeapon weapon;
	public float minimumPickupDistance = 1.0f;
	
	private void Create(){
	}
	
	
	void Update(){
		Player[] players = FindObjectsOfType<Player>();
		foreach (Player p in players){
			float distance = Vector3.Distance(p.transform.position, this.gameObject.transform.position);
			if(distance <= this.minimumPickupDistance){
				XboxController x = p.gameObject.GetComponent<XboxController>();
				if(x.grab && p.canGrab){
					// The setter clears canGrab, so a grab that is still held cannot take another
					// pickup until it is released.
					p.CurrentWeapon = this.weapon;
					Destroy(this.gameObject);
				}
			}
		}
	}
	
}
