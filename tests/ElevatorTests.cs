/*
 * Checks the fight level's elevator car and an archived car built by NewArchivedElevator over
 * floors at y 6, 3 and 0, indices 0 to 2. Tests press buttons in one of two ways: by standing
 * Graham at the car and holding the left stick, or by calling pressButton directly. They then step
 * frames and check the current floor, the car's height and the request queue.
 */
using System.Linq;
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
        // Graham stands at the car, at x 8, so his stick presses reach it.
        graham.position = new Vector3(8, 1, 0);

        Hold(PlayerIndex.One, new GamePadState(true, leftY: 1));
        Frames(2);
        // The stick is released after two frames. One press is expected to queue floor 1 and start
        // the car up 0.05 within the four frames.
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(2);
        Assert.Equal(1, elevator.currentFloor);
        Assert.Equal(0.05f, elevator.transform.position.y, 0.0001f);
        Frames(60);
        // Within 60 more frames the car is expected exactly at floor 1's height, 3.
        Assert.Equal(3f, elevator.transform.position.y);

        // Graham moves up to stand by the raised car before holding down.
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

        // Floor 2 is the last index, so down from it is expected to queue nothing and leave the
        // car there.
        Hold(PlayerIndex.One, new GamePadState(true, leftY: -1));
        Frames(10);
        Assert.Empty(elevator.elevatorQueue);
        Assert.Equal(2, elevator.currentFloor);
    }

    [Fact]
    public void AGapOfExactlyOneStepStillSnapsOntoTheFloor()
    {
        Lay(1);
        Frames(1);
        var elevator = GameObject.Find("Elevator").GetComponent<ElevatorMovement>();
        // At speed 0.5 the last step from 2.5 covers exactly the gap to 3. Both cars are expected
        // to land on 3 rather than pass it.
        elevator.elevatorSpeed = 0.5f;
        elevator.pressButton(0, ElevatorMovement.directionEnum.up);
        var archived = NewArchivedElevator();
        archived.elevatorSpeed = 0.5f;
        archived.pressButton(0, ElevatorMovement_archived.directionEnum.up);

        Frames(10);
        Assert.Equal(3f, elevator.transform.position.y);
        Assert.Equal(3f, archived.transform.position.y);
    }

    [Fact]
    public void TheArchivedElevatorServesOneRequestEveryThreeSeconds()
    {
        // Two up requests, for floors 0 and 1. After 180 frames the car is at floor 1, height 3;
        // one frame later the floor becomes 0 and the queue is empty.
        var elevator = NewArchivedElevator();
        elevator.pressButton(0, ElevatorMovement_archived.directionEnum.up);
        elevator.pressButton(1, ElevatorMovement_archived.directionEnum.up);

        Frames(180);
        Assert.Equal(1, elevator.currentFloor);
        Assert.Equal(3f, elevator.transform.position.y);
        Frames(1);
        Assert.Equal(0, elevator.currentFloor);
        Assert.Empty(elevator.elevatorQueue);
    }

    static ElevatorMovement_archived NewArchivedElevator()
    {
        var car = new GameObject("Elevator");
        car.AddComponent<Rigidbody2D>();
        var elevator = car.AddComponent<ElevatorMovement_archived>();
        // Floors are listed top to bottom, so index 0 is at y 6 and index 2, the start, at y 0.
        elevator.floorArray = new[] { 6f, 3f, 0f }.Select(y => new GameObject("floor") { transform = { position = new Vector3(0, y, 0) } }.transform).ToArray();
        elevator.currentFloor = 2;
        return elevator;
    }
}
