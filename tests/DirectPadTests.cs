/*
 * Drives Player2 and Player_archived straight from pads two and one, using a hand-built body
 * placed over the fight level's elevator. Body lays the level and gives the body the pad
 * controller, a FindObject ground probe, a rigidbody, a 1x2 box, two sounds and an arm. The shared
 * check then holds sticks and triggers. It reads the elevator's floor, the sprite's facing, the
 * body's x, which sound plays and the upward velocity.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class DirectPadTests : HostTest
{
    /// <summary>A body on the fight's elevator, with its pad's controller, ground probe, jump and walk sounds and arm.</summary>
    static GameObject Body<TPad>(string spriteName) where TPad : MonoBehaviour, new()
    {
        Lay(1);
        // An empty object under the sprite's name, whose x scale the check reads for facing.
        new GameObject(spriteName);
        var body = new GameObject("Direct");
        body.transform.position = new Vector3(8, 1, 0);
        body.AddComponent<TPad>();
        var probe = body.AddComponent<FindObject>();
        // The probe runs from y 0.1 to -0.1, across the bottom edge y 0 of the 1x2 box centred at
        // y 1.
        probe.start = Child(body, "start", -0.9f);
        probe.end = Child(body, "end", -1.1f);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>().size = new Vector2(1, 2);
        // Jump is the first source and walk the second; the check reads them as sounds[0] and
        // sounds[1].
        body.AddComponent<AudioSource>().clip = new AudioClip { name = "jump", length = 0.5f };
        body.AddComponent<AudioSource>().clip = new AudioClip { name = "walk", length = 0.5f };
        Child(body, "arm", 0.5f).gameObject.AddComponent<SpriteRenderer>();
        return body;
    }

    static Transform Child(GameObject parent, string name, float y)
    {
        var child = new GameObject(name).transform;
        child.parent = parent.transform;
        child.position = parent.transform.position + new Vector3(0, y, 0);
        return child;
    }

    static void FacesWalksSoundsJumpsAndPressesTheElevator(GameObject body, PlayerIndex pad, string spriteName, float facingRight)
    {
        var elevator = GameObject.Find("Elevator").GetComponent<ElevatorMovement>();
        AudioSource[] sounds = body.GetComponents<AudioSource>();
        // Up on the left stick for three frames is expected to call the car to floor 1. The right
        // stick held right turns the sprite to facingRight.
        Hold(pad, new GamePadState(true, leftY: 1, rightX: 1));
        Frames(3);
        Assert.Equal(1, elevator.currentFloor);
        Assert.Equal(facingRight, GameObject.Find(spriteName).transform.localScale.x);
        // The caller named spriteArray[0] empty, so this checks that the arm shows that sprite.
        Assert.Equal("empty", body.transform.Find("arm").GetComponent<SpriteRenderer>().sprite.name);
        Hold(pad, new GamePadState(true, leftX: 1, rightX: -1));
        Frames(1);
        // One frame of full right on the left stick is expected to move the body 8/60 of a unit
        // from x 8. Turning the right stick the other way reverses the facing and plays only the
        // walk sound.
        Assert.Equal(8 + 8f / 60, body.transform.position.x, 0.0001f);
        Assert.Equal(-facingRight, GameObject.Find(spriteName).transform.localScale.x);
        Assert.True(sounds[1].isPlaying);
        Assert.False(sounds[0].isPlaying);

        Hold(pad, new GamePadState(true, leftTrigger: 1));
        Frames(1);
        // Full left trigger on the ground is expected to set upward velocity to 5 and swap the
        // walk sound for the jump sound.
        Assert.Equal(5, body.rigidbody2D.velocity.y);
        Assert.True(sounds[0].isPlaying);
        Assert.False(sounds[1].isPlaying);
    }

    [Fact]
    public void Player2PlaysOnPadTwo()
    {
        GameObject body = Body<controller_2>("GrahamCrackerSpriteObject");
        // Player2 on pad two faces right with x scale -1, the reverse of Player_archived below.
        body.AddComponent<Player2>().spriteArray[0] = new Sprite { name = "empty" };
        FacesWalksSoundsJumpsAndPressesTheElevator(body, PlayerIndex.Two, "GrahamCrackerSpriteObject", -1);
    }

    [Fact]
    public void PlayerArchivedPlaysOnPadOne()
    {
        GameObject body = Body<controller_1>("GrahamSpriteObject");
        body.AddComponent<Player_archived>().spriteArray[0] = new Sprite { name = "empty" };
        FacesWalksSoundsJumpsAndPressesTheElevator(body, PlayerIndex.One, "GrahamSpriteObject", 1);
    }
}
