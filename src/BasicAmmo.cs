/*
 * Ammo that subtracts its full damage from the hit Player's life.
 */
using UnityEngine;

public class BasicAmmo : GenericAmmo {

	public override void doDamage(Player targetPlayer){
		targetPlayer.life -= this.damage;
	}
	
}
