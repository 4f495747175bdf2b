/*
 * Checks the Player script on Graham in the fight level. It covers walking and jumping on pad one,
 * no change at max velocity or off the ground, the FindObject ground probe, and the results level
 * loading when life reaches 0. AnimState reads the integer on the sprite's Animator.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class PlayerTests : HostTest
{
    static Player Graham()
    {
        Lay(1);
        return GameObject.Find("Graham").GetComponent<Player>();
    }

    static int AnimState(Player player)
    {
        return player.transform.Find("SpriteObject").GetComponent<Animator>().GetInteger("AnimState");
    }

    [Fact]
    public void WalksWithTheLeftStickAndJumpsOnTheGround()
    {
        Player graham = Graham();
        Hold(PlayerIndex.One, new GamePadState(true, leftX: 0.5f));
        Frames(30);
        // Half stick for 30 frames is expected to leave Graham at x -2 in the walking AnimState 1.
        Assert.Equal(-2f, graham.transform.position.x, 0.001f);
        Assert.Equal(1, AnimState(graham));

        Hold(PlayerIndex.One, new GamePadState(true, leftTrigger: 1));
        Frames(1);
        Assert.Equal(graham.jumpSpeed, graham.rigidbody2D.velocity.y);
        Assert.Equal(0, AnimState(graham));
    }

    [Fact]
    public void DoesNotWalkAtMaxVelocityNorJumpOffTheGround()
    {
        Player graham = Graham();
        // Already at maxVelocity.x and lifted to y 5 off the floor, Graham is expected to neither
        // walk nor jump.
        graham.rigidbody2D.velocity = new Vector2(graham.maxVelocity.x, 0);
        graham.transform.position = new Vector3(-4, 5, 0);
        Hold(PlayerIndex.One, new GamePadState(true, leftX: 1, leftTrigger: 1));
        Frames(10);

        Assert.Equal(new Vector3(-4, 5, 0), graham.transform.position);
        Assert.Equal(0, graham.rigidbody2D.velocity.y);
        Assert.Equal(0, AnimState(graham));
    }

    [Fact]
    public void GroundProbeHitsOnlyTheSolidLayer()
    {
        Player graham = Graham();
        var probe = graham.GetComponent<FindObject>();
        Frames(1);
        Assert.True(probe.collision);

        graham.transform.position = new Vector3(-4, 5, 0);
        Frames(1);
        Assert.False(probe.collision);

        graham.transform.position = new Vector3(-4, 1, 0);
        // Linecast skips colliders whose layer bit is not in the mask, so on layer 0 the floor is
        // expected to be missed even at y 1.
        GameObject.Find("Floor").layer = 0;
        Frames(1);
        Assert.False(probe.collision);
    }

    [Fact]
    public void APlayerWithNoLifeLoadsItsWinScreen()
    {
        Player graham = Graham();
        Frames(1);
        // With life set to 0, the next frame is expected to load Levels.Results.
        graham.life = 0;
        Frames(1);
        Assert.Equal(Levels.Results, Application.loadedLevelName);
    }
}
