/*
 * Base for weapons. Subclasses implement Fire from a launcher transform. Each weaponType's integer
 * value indexes Player's sprite and animator arrays, with emptyWeapon at 0.
 */
using UnityEngine;

public abstract class GenericWeapon : MonoBehaviour {
	
	public enum WeaponType{emptyWeapon,paperClip,Stapler,coffeePot,folder,monitor,cable,tacks,eraser,windex,CDs};
	
	public WeaponType weaponType;
	public GenericAmmo ammoType;
	public int ammo = 1;
	public int maxAmmo = 1;
	public int ammoPerShot = 1;
	public GameObject weaponPickup;
	
	public abstract void Fire(Transform launcher);
	
	public GameObject CreatePickup()
	{
		// Spawns the pickup at the weapon's own position. Player's setter then moves it to the arm
		// launcher.
		return Instantiate(weaponPickup, transform.position, Quaternion.identity) as GameObject;
	}
	
	public void Die()
	{
		Destroy(this.gameObject);
	}
	
}
