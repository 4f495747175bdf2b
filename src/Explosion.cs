/*
 * Ammo that deals damage only after becomeLethal has switched it on. While on, it hits every
 * Player-tagged collider on each physics step that collider stays inside its trigger.
 */
using UnityEngine;

public class Explosion : GenericAmmo {

	private bool doesDamage = false;
	
	public void becomeLethal(){
		this.doesDamage = true;
	}
	
	public void notLethal(){
		this.doesDamage = false;
	}
	
	public override void doDamage(Player targetPlayer){
		if(this.doesDamage){
			targetPlayer.life-= this.damage;
		}
	}
	
	public void OnTriggerStay2D(Collider2D target){
		if(target.gameObject.tag == "Player"){
			doDamage(target.gameObject.GetComponent<Player>());
		}
	}
}
