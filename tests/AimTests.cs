using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class AimTests : HostTest
{
    /// <summary>
    /// Makes a new named object, parents it under parent, and returns the T added to it.
    /// </summary>
    static T Add<T>(Transform parent, string name) where T : MonoBehaviour, new()
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        return child.AddComponent<T>();
    }

    [Fact]
    public void ArmsTurnToTheRightStick()
    {
        Lay(1);
        Transform graham = GameObject.Find("Graham").transform, cracker = GameObject.Find("Graham Cracker").transform;
        Transform arm2 = Add<RotateArm2>(cracker, "arm2").transform, archived = Add<RotateArm_archived>(graham, "arm3").transform;
        Hold(PlayerIndex.One, new GamePadState(true, rightX: -1));
        Hold(PlayerIndex.Two, new GamePadState(true, rightY: 1));
        // Two frames are stepped because the pad controllers show a held state one frame late (see
        // InputTests).
        Frames(2);

        Assert.Equal(270f, graham.Find("arm").eulerAngles.z, 0.01f);
        Assert.Equal(180f, cracker.Find("arm").eulerAngles.z, 0.01f);
        Assert.Equal(180f, arm2.eulerAngles.z, 0.01f);
        Assert.Equal(270f, archived.eulerAngles.z, 0.01f);
        // Pad one holds the stick left and pad two holds it up. Graham's sprite is expected
        // mirrored (-1) and the cracker's is not.
        Assert.Equal(-1, graham.Find("SpriteObject").localScale.x);
        Assert.Equal(1, cracker.Find("SpriteObject").localScale.x);

        // With flip set, one more frame is expected to turn the arm by 180 degrees, from 270 to
        // 90.
        graham.Find("arm").GetComponent<RotateArm>().flip = true;
        Frames(1);
        Assert.Equal(90f, graham.Find("arm").eulerAngles.z, 0.01f);
    }

    [Fact]
    public void CrosshairsSitRadiusOutAlongTheRightStick()
    {
        Lay(1);
        Transform graham = GameObject.Find("Graham").transform, arm = graham.Find("arm");
        AimCrosshair2 second = Add<AimCrosshair2>(graham, "crosshair2");
        AimCrosshair_archived archived = Add<AimCrosshair_archived>(graham, "crosshair3");
        second.centerAxis = archived.centerAxis = arm;
        second.radius = 2;
        archived.radius = 1;
        Hold(PlayerIndex.One, new GamePadState(true, rightY: 1));
        Hold(PlayerIndex.Two, new GamePadState(true, rightX: -1));
        Frames(2);

        // Expected offsets are the level's crosshair 3 up, the second 2 left (radius 2) and the
        // archived one 1 up (radius 1). So the second is expected to follow pad two and the other
        // two pad one.
        AssertNear(arm.position + new Vector3(0, 3, 0), graham.Find("crosshair").position);
        AssertNear(arm.position + new Vector3(-2, 0, 0), second.transform.position);
        AssertNear(arm.position + new Vector3(0, 1, 0), archived.transform.position);
    }
}
