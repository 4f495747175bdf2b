/*
 * Exercises the ammo and explosion scripts on the fight level. The level's staple prefab is the
 * template: tests clone it at chosen points and angles, set flags on the copies and step frames.
 * They then check rotation, position, destruction, the cracker's life and what is left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AmmoTests : HostTest
{
    /// <summary>
    /// Set by Staple, so every test calls Staple before reading it.
    /// </summary>
    Player cracker;

    /// <summary>The staple prefab of the fight's stapler.</summary>
    GenericAmmo Staple()
    {
        Lay(1);
        cracker = GameObject.Find("Graham Cracker").GetComponent<Player>();
        // Single throws unless the laid level holds exactly one Pickup.
        return Object.FindObjectsOfType<Pickup>().Single().weapon.ammoType;
    }

    static GenericAmmo Shoot(GenericAmmo ammo, float x, float y, float angle = 0)
    {
        // Clones the prefab at (x, y, 0), turned angle degrees about z.
        return (GenericAmmo)Object.Instantiate(ammo, new Vector3(x, y, 0), Quaternion.Euler(new Vector3(0, 0, angle)));
    }

    [Fact]
    public void AmmoTurnsFliesHurtsAPlayerAndLeavesOneDeathSpawn()
    {
        GenericAmmo prefab = Staple();
        prefab.rotateAngle = 30;
        prefab.deathSpawn = new GameObject("Poof");
        prefab.deathSpawn.AddComponent<SpriteRenderer>();
        prefab.deathSpawn.SetActive(false);
        GenericAmmo staple = Shoot(prefab, 2, 1, 90);
        Frames(1);
        // Fired at 90 degrees with rotateAngle 30, one frame gives 120 degrees and x moved from 2
        // to 2.2.
        Assert.Equal(120, staple.transform.eulerAngles.z, 0.01f);
        AssertNear(new Vector3(2.2f, 1, 0), staple.transform.position);

        Frames(10);
        // The bool cast tests whether the copy still exists. Ten frames later it is expected gone,
        // having taken damage once from the cracker's life of 5.
        Assert.False((bool)staple);
        Assert.Equal(5 - staple.damage, cracker.life);
        Frames(300);
        // However long the run goes on, exactly one live object named Poof is expected.
        Assert.Single(Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.name == "Poof"));
    }

    [Fact]
    public void MeleeLingeringAcidicBurstAndFloorHittingAmmo()
    {
        GenericAmmo prefab = Staple();
        GenericAmmo melee = Shoot(prefab, 0, 3), lingering = Shoot(prefab, 4, 1), acid = Shoot(prefab, -8, 1);
        GenericAmmo onFloor = Shoot(prefab, -10, 0), breaksOnFloor = Shoot(prefab, -12, 0), burst = Shoot(prefab, 0, 6);
        melee.melee = lingering.melee = acid.melee = onFloor.melee = breaksOnFloor.melee = true;
        lingering.destroyOnTouchPlayer = false;
        acid.acidic = true;
        breaksOnFloor.destroyOnHit = true;
        burst.initialBurst = true;
        var desk = new GameObject("Desk") { tag = "Destructable" };
        desk.transform.position = new Vector3(-8, 1, 0);
        desk.AddComponent<Collider2D>();
        // The desk is tagged Destructable and sits where the acid copy is fired, at (-8, 1), with
        // a default 1x1 box.
        Frames(5);

        // The melee copy stays where fired. The lingering one survives touching the cracker while
        // the cracker still loses damage once. Acid removes the desk, and onFloor survives where
        // breaksOnFloor does not.
        Assert.Equal(new Vector3(0, 3, 0), melee.transform.position);
        Assert.True(lingering);
        Assert.Equal(5 - prefab.damage, cracker.life);
        Assert.False((bool)desk);
        Assert.True(onFloor);
        Assert.False((bool)breaksOnFloor);
        Assert.Equal(new Vector3(0, 6, 0), burst.transform.position);
        // The burst copy stays at its spawn point and is expected to get a downward velocity of
        // the prefab's velocity times deltaTime.
        Assert.Equal(new Vector2(0, -prefab.velocity * Time.deltaTime), burst.rigidbody2D.velocity);

        melee.Flip = true;
        // Flip is expected to mirror the x scale and to read back true.
        Assert.Equal(new object[] { -1f, true }, new object[] { melee.transform.localScale.x, melee.Flip });
    }

    [Fact]
    public void AnExplosionHurtsEveryFrameOnlyWhileLethal()
    {
        Staple();
        var blast = new GameObject("Blast");
        blast.transform.position = cracker.transform.position;
        var explosion = blast.AddComponent<Explosion>();
        explosion.melee = true;
        explosion.destroyOnTouchPlayer = false;
        explosion.damage = 1;
        blast.AddComponent<Rigidbody2D>();
        blast.AddComponent<Collider2D>().isTrigger = true;
        // Three frames of overlap while not lethal leave life at 5.
        Frames(3);
        Assert.Equal(5, cracker.life);

        explosion.becomeLethal();
        Frames(3);
        // Three lethal frames at damage 1 take life from 5 to 2, one point per frame.
        // Physics2D.Step sends trigger stay to both sides every frame they overlap.
        Assert.Equal(2, cracker.life);
        explosion.notLethal();
        Frames(3);
        // After notLethal, three more overlapping frames take nothing.
        Assert.Equal(2, cracker.life);
    }
}
