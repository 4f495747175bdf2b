/*
 * Each Fire call spawns one inherited ammoType copy at the launcher's position and rotation.
 */
using UnityEngine;

public class BasicLauncher : GenericWeapon {

    public override void Fire(Transform launcher)
    {
		Instantiate(ammoType, launcher.position, launcher.rotation);
    }

}
