/*
 * Fires the parent Player's weapon, then resets the arm's animator.
 */
using UnityEngine;

public class FireFromArmAnim : MonoBehaviour {

	public void DoFire()
    {
        Player p = transform.parent.GetComponent<Player>();
        p.fireWeapon();
        p.setArmNoAnim();
    }
}
