using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class ElevatorTests : HostTest
{
    [Fact]
    public void HoldingUpOnTheCarTakesItToTheFloorAboveAndDownBringsItBack()
    {
        Lay(1);
        Transform graham = GameObject.Find("Graham").transform;
        var elevator = GameObject.Find("Elevator").GetComponent<ElevatorMovement>();
        graham.position = new Vector3(8, 1, 0);

        Hold(PlayerIndex.One, new GamePadState(true, leftY: 1));
        Frames(2);
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(2);
        Assert.Equal(1, elevator.currentFloor);
        Assert.Equal(0.05f, elevator.transform.position.y, 0.0001f);
        Frames(60);
        Assert.Equal(3f, elevator.transform.position.y);

        graham.position = new Vector3(8, 4, 0);
        Hold(PlayerIndex.One, new GamePadState(true, leftY: -1));
        Frames(2);
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(70);
        Assert.Equal(2, elevator.currentFloor);
        Assert.Equal(0f, elevator.transform.position.y);
        Assert.Empty(elevator.elevatorQueue);
    }

    [Fact]
    public void APressThatWouldLeaveTheFloorsIsRefused()
    {
        Lay(1);
        GameObject.Find("Graham").transform.position = new Vector3(8, 1, 0);
        var elevator = GameObject.Find("Elevator").GetComponent<ElevatorMovement>();

        Hold(PlayerIndex.One, new GamePadState(true, leftY: -1));
        Frames(10);
        Assert.Empty(elevator.elevatorQueue);
        Assert.Equal(2, elevator.currentFloor);
    }
}
