/*
 * Registers the three levels with Application in build order, each with a method that builds its
 * objects and fills their component fields as a scene would. Title and Results each make one
 * object carrying controller_1 with either Menu or GoToMainMenu. Fight makes a camera, a floor,
 * music, two players through AddPlayer, an elevator over three floor markers, inactive Staple,
 * Stapler and pickup prefabs, and one live pickup. Place and Child set world positions; Child
 * hangs the object under its parent first. AddAll must run before any LoadLevel, because a level
 * is found by its index or name in that list.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The build list, laid out in code as Unity's scenes would lay it out: the title, the fight
/// ("PlayerStaging") and the results level. Sprites, animators and clips are blank placeholders.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Used both to register the results level and as each player's winScreen, so the two names
    /// cannot drift apart.
    /// </summary>
    public const string Results = "Results";

    public static void AddAll()
    {
        // The Floor object in Fight is put on layer 8, so it falls under this name.
        LayerMask.SetLayerName(8, "Solid");
        // The order of these calls sets the build indices: Title 0, PlayerStaging 1, Results 2;
        // Program loads index 0 first.
        Application.AddLevel("Title", Title);
        Application.AddLevel("PlayerStaging", Fight);
        Application.AddLevel(Results, ResultsScreen);
    }

    static void Title()
    {
        new GameObject("Canvas");
        var menu = new GameObject("Menu");
        menu.AddComponent<controller_1>();
        menu.AddComponent<Menu>().Banter = new AudioClip { name = "Banter", length = 2 };
        menu.AddComponent<AudioSource>();
    }

    static void ResultsScreen()
    {
        var results = new GameObject("Results");
        results.AddComponent<controller_1>();
        results.AddComponent<GoToMainMenu>();
    }

    static void Fight()
    {
        // The MainCamera tag is what Camera.main looks for, so without it Camera.main gives null.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 2, -10);
        // Centred at y -0.5 with a box 1 high, the floor spans y -1 to 0, so its top is at 0; 40
        // wide, it spans x -20 to 20.
        var floor = Place(new GameObject("Floor") { layer = 8 }, 0, -0.5f);
        floor.AddComponent<Collider2D>().size = new Vector2(40, 1);
        var music = new GameObject("Music");
        music.AddComponent<FightMusic>().Looper = new AudioClip { name = "Looper", length = 30 };
        music.AddComponent<AudioSource>();

        // The two players stand at x -4 and x 4, each with its own pad component types.
        AddPlayer<controller_1, XboxControl1>("Graham", -4);
        AddPlayer<controller_2, XboxControl2>("Graham Cracker", 4);

        var elevator = Place(new GameObject("Elevator") { tag = "Elevator" }, 8, 0);
        var movement = elevator.AddComponent<ElevatorMovement>();
        // Marker i sits at x 8 and y 6, 3 and 0 for i = 0, 1, 2, so index 0 is the top floor.
        movement.floorArray = new[] { 6f, 3f, 0f }.Select((y, i) => Place(new GameObject("Floor " + i), 8, y).transform).ToArray();
        // Floor 2 is the marker at y 0, which matches the elevator's starting y of 0.
        movement.currentFloor = 2;
        elevator.AddComponent<Collider2D>().size = new Vector2(2, 0.5f);
        elevator.AddComponent<Rigidbody2D>();

        var staple = Prefab("Staple");
        // ammoType gets this component rather than the prefab object, and Instantiate of a
        // component hands back the copy of that component.
        var ammo = staple.AddComponent<BasicAmmo>();
        ammo.damage = 1;
        ammo.velocity = 0.2f;
        staple.AddComponent<Rigidbody2D>();
        var trigger = staple.AddComponent<Collider2D>();
        trigger.isTrigger = true;
        trigger.size = new Vector2(0.3f, 0.3f);

        var stapler = Prefab("Stapler").AddComponent<BasicLauncher>();
        stapler.weaponType = GenericWeapon.WeaponType.Stapler;
        stapler.ammoType = ammo;
        stapler.weaponPickup = Prefab("Stapler pickup");
        // The pickup prefab's weapon points at the Stapler prefab's launcher, which is outside the
        // copied object, so a copy of the pickup still points at the prefab.
        stapler.weaponPickup.AddComponent<Pickup>().weapon = stapler;
        // This pickup is live from the start at (-2, 1), unlike the inactive prefabs above.
        Place(new GameObject("Stapler pickup"), -2, 1).AddComponent<Pickup>().weapon = stapler;
    }

    /// <summary>A player standing on the floor at x: its box is 1 wide and 2 high.</summary>
    static void AddPlayer<TPad, TFlags>(string name, float x) where TPad : MonoBehaviour, new() where TFlags : XboxController, new()
    {
        // With its centre at y 1 and a box 2 high, the bottom of the body is at y 0, the floor's
        // top.
        var body = Place(new GameObject(name) { tag = "Player" }, x, 1);
        body.AddComponent<TPad>();
        var flags = body.AddComponent<TFlags>();
        var player = body.AddComponent<Player>();
        player.playerController = flags;
        player.winScreen = Results;
        player.dummyAnimator = new RuntimeAnimatorController { name = "dummy" };
        // Both arrays follow the enum's declaration order, with one blank sprite and one blank
        // controller named after each weapon type.
        string[] weapons = Enum.GetNames(typeof(GenericWeapon.WeaponType));
        player.spriteArray = weapons.Select(w => new Sprite { name = w }).ToArray();
        player.animArray = weapons.Select(w => new RuntimeAnimatorController { name = w }).ToArray();
        var probe = body.AddComponent<FindObject>();
        // The body's centre is at y 1, so start is at y 0.1 and end at y -0.1, 0.1 above and 0.1
        // below the bottom of the box.
        probe.start = Child(body, "start", 0, -0.9f).transform;
        probe.end = Child(body, "end", 0, -1.1f).transform;
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>().size = new Vector2(1, 2);

        var sprite = Child(body, "SpriteObject", 0, 0);
        sprite.AddComponent<Animator>();
        var arm = Child(body, "arm", 0, 0.5f);
        arm.AddComponent<SpriteRenderer>();
        arm.AddComponent<Animator>();
        arm.AddComponent<RotateArm>().playerSpriteObject = sprite;
        arm.AddComponent<FireFromArmAnim>();
        // The arm sits at y 1.5, so the launcher point lands at y 0.
        Child(arm, "armLauncher", 0, -1.5f);
        var crosshair = Child(body, "crosshair", 0, 0).AddComponent<AimCrosshair>();
        crosshair.centerAxis = arm.transform;
        crosshair.radius = 3;
    }

    static GameObject Place(GameObject obj, float x, float y)
    {
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        // The offsets are added to the parent's world position; the parent is set first, so the
        // position setter turns the world point into a local one under it.
        return Place(child, parent.transform.position.x + x, parent.transform.position.y + y);
    }

    /// <summary>Not live: it gets no Start or Update and is not found; Instantiate makes live copies.</summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }
}
