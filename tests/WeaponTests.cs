/*
 * Unity xUnit tests for weapon handling: they drive pad 1 through Hold, step the game with Frames,
 * then check Graham's current weapon, the pickups and ammo in the scene, and the arm's sprite and
 * animator. Each test calls OnThePickup first, because it sets the graham field that Grab's
 * effects and Arm rely on.
 */
using System.Linq;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class WeaponTests : HostTest
{
    Player graham;

    /// <summary>The fight, with Graham standing on the stapler's pickup.</summary>
    Pickup OnThePickup()
    {
        Lay(1);
        graham = GameObject.Find("Graham").GetComponent<Player>();
        // At x = -2.5 Graham is close enough to grab; moving him to -3.1 puts him out of range.
        graham.transform.position = new Vector3(-2.5f, 1, 0);
        // Single throws unless the laid scene holds exactly one pickup.
        return Object.FindObjectsOfType<Pickup>().Single();
    }

    /// <summary>Pad 1 presses A and lets go; grab reads A a frame late.</summary>
    static void Grab()
    {
        Hold(PlayerIndex.One, new GamePadState(true, a: true));
        Frames(2);
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(2);
    }

    /// <summary>
    /// Looked up anew on each access, so it needs graham set by OnThePickup.
    /// </summary>
    Transform Arm { get { return graham.transform.Find("arm"); } }

    [Fact]
    public void GrabbingTakesThePickupsWeaponAndDropsTheUnusedOneHeld()
    {
        GenericWeapon stapler = OnThePickup().weapon;
        Grab();
        Assert.Same(stapler, graham.CurrentWeapon);
        Assert.Empty(Object.FindObjectsOfType<Pickup>());
        Assert.Equal("Stapler", Arm.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Stapler", Arm.GetComponent<Animator>().runtimeAnimatorController.name);

        // A second pickup at Graham's feet makes the next grab a swap: the held stapler is dropped
        // at the arm's launcher, and the stapler from the new pickup is taken.
        Object.Instantiate(stapler.weaponPickup, graham.transform.position, Quaternion.identity);
        Grab();
        Pickup dropped = Object.FindObjectsOfType<Pickup>().Single();
        Assert.Equal(Arm.Find("armLauncher").position, dropped.transform.position);
        Assert.Same(stapler, dropped.weapon);
        Assert.Same(stapler, graham.CurrentWeapon);
    }

    [Fact]
    public void NoGrabOutOfRangeNorBeforeGrabIsLetGo()
    {
        GenericWeapon stapler = OnThePickup().weapon;
        graham.transform.position = new Vector3(-3.1f, 1, 0);
        Hold(PlayerIndex.One, new GamePadState(true, a: true));
        Frames(3);
        Assert.Null(graham.CurrentWeapon);

        // A is still held, so moving back into range grabs within one frame without a new press.
        graham.transform.position = new Vector3(-2.5f, 1, 0);
        Frames(1);
        Assert.Same(stapler, graham.CurrentWeapon);
        // The second pickup must survive five frames of held A; Unity's Object bool conversion
        // turns false once it is destroyed.
        Object second = Object.Instantiate(stapler.weaponPickup, graham.transform.position, Quaternion.identity);
        Frames(5);
        Assert.True(second);
    }

    [Fact]
    public void FiringSpawnsTheAmmoAtTheLauncherAndUsesTheWeaponUp()
    {
        OnThePickup();
        Grab();
        Transform launcher = Arm.Find("armLauncher");
        Hold(PlayerIndex.One, new GamePadState(true, rightTrigger: 1));
        Frames(1);
        BasicAmmo staple = Object.FindObjectsOfType<BasicAmmo>().Single();
        Assert.Equal(launcher.position, staple.transform.position);
        Assert.Equal(launcher.eulerAngles, staple.transform.eulerAngles);
        // One shot uses the weapon up, and nothing is dropped.
        Assert.Null(graham.CurrentWeapon);
        Assert.Empty(Object.FindObjectsOfType<Pickup>());
        Assert.Equal(1, Arm.GetComponent<Animator>().GetInteger("AnimState"));

        // The Stapler sprite lasts eight more frames and turns to emptyWeapon on the ninth.
        Frames(8);
        Assert.Equal("Stapler", Arm.GetComponent<SpriteRenderer>().sprite.name);
        Frames(1);
        Assert.Equal("emptyWeapon", Arm.GetComponent<SpriteRenderer>().sprite.name);
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(1);
        Assert.Equal(0, Arm.GetComponent<Animator>().GetInteger("AnimState"));
    }

    [Fact]
    public void FireWithNoWeaponOnlyAnimatesTheArm()
    {
        OnThePickup();
        // At x = -6 Graham holds no weapon, so the trigger only sets AnimState.
        graham.transform.position = new Vector3(-6, 1, 0);
        Hold(PlayerIndex.One, new GamePadState(true, rightTrigger: 1));
        Frames(2);
        Assert.Empty(Object.FindObjectsOfType<BasicAmmo>());
        Assert.Equal(1, Arm.GetComponent<Animator>().GetInteger("AnimState"));
    }

    [Fact]
    public void TheArmsAnimationEventFiresAndPutsTheDummyAnimatorOn()
    {
        OnThePickup();
        Grab();
        // Calls DoFire directly, as the arm's animation event would.
        Arm.GetComponent<FireFromArmAnim>().DoFire();
        Assert.Single(Object.FindObjectsOfType<BasicAmmo>());
        Assert.Null(graham.CurrentWeapon);
        Assert.Same(graham.dummyAnimator, Arm.GetComponent<Animator>().runtimeAnimatorController);
    }
}
