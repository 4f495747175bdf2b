/*
 * Moves an elevator toward the floor Transform at index currentFloor by elevatorSpeed each frame,
 * and turns queued button presses into one-step index changes. Players call pressButton while
 * touching the car. A press is queued only when the car is resting at a floor and the step stays
 * inside floorArray. Update takes at most one queued request per frame, and only on a frame that
 * finds the car resting exactly on its floor.
 */
using UnityEngine;
using System.Collections.Generic;


public class ElevatorMovement : MonoBehaviour {

    public enum directionEnum { up, down };

    public class ElevatorControl
    {
        public int id;
        public directionEnum direction;

        public ElevatorControl(int id, directionEnum direction)
        {
            this.id = id;
            this.direction = direction;
        }
    }

    public Transform[] floorArray;
    public float elevatorSpeed = 0.05f;
    /// <summary>
    /// Index into floorArray. An "up" request lowers it by one and a "down" request raises it by
    /// one, so with four floors, index 2 goes to 1 on up or to 3 on down.
    /// </summary>
    public int currentFloor;
    public bool atLocation;
    /// <summary>
    /// Set by an accepted press, so that the next Update leaves atLocation false even when the car
    /// is still at rest. That frame neither consumes the request nor accepts another press.
    /// </summary>
    private bool ignoreButtons;
    public List<ElevatorControl> elevatorQueue = new List<ElevatorControl>();
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        float absoluteDistance = Mathf.Abs(transform.position.y - floorArray[currentFloor].position.y);
        // Reset every frame. Only the exact-equality branch below sets it again, so it is true
        // only on frames when the car sits exactly on its floor.
        atLocation = false;

        if (transform.position.y < floorArray[currentFloor].position.y)
        {
            // The step is per frame and not scaled by time. For example, with speed 0.05 and a
            // distance of 0.12, the car moves 0.05, then 0.05 again, then snaps across the last
            // 0.02.
            if (absoluteDistance > elevatorSpeed)
            {
                rigidbody2D.transform.Translate(new Vector2(0, elevatorSpeed));
            }
            else if (absoluteDistance <= elevatorSpeed)
            {
                // Snaps to the floor when within one step, so the next frame reaches the
                // exact-equality branch.
                rigidbody2D.transform.position = new Vector2(rigidbody2D.position.x, floorArray[currentFloor].position.y);
            }
            ignoreButtons = false;
        }
        else if (transform.position.y > floorArray[currentFloor].position.y)
        {
            if (absoluteDistance > elevatorSpeed)
            {
                rigidbody2D.transform.Translate(new Vector3(0, -elevatorSpeed, 0));
            }
            else if (absoluteDistance <= elevatorSpeed)
            {
                rigidbody2D.transform.position = new Vector2(rigidbody2D.position.x, floorArray[currentFloor].position.y);
            }
            ignoreButtons = false;
        }
        else
        {
            if (!ignoreButtons)
                atLocation = true;
            ignoreButtons = false;

        }

        // The request is taken only once the car is resting. A request whose step would leave the
        // array is removed without moving.
        if (elevatorQueue.Count != 0 && atLocation)
        {
            ElevatorControl c = elevatorQueue[0];
            if (c.direction == directionEnum.up && currentFloor > 0)
            {
                currentFloor--;
            }
            else if (c.direction == directionEnum.down && currentFloor < floorArray.Length - 1)
            {
                currentFloor++;
            }
            elevatorQueue.RemoveAt(0);
        }
    }


    public void pressButton(int playerId, directionEnum direction)
    {
        // A request whose id matches the last queued one is dropped. The callers pass 0 for up and
        // 1 for down, so a second press in the same direction is refused while the first is still
        // queued.
        if (elevatorQueue.Count == 0 || (elevatorQueue.Count != 0 && elevatorQueue[elevatorQueue.Count - 1].id != playerId))
        {
            if (atLocation && ((direction == directionEnum.up && currentFloor > 0) || (direction == directionEnum.down && currentFloor < floorArray.Length - 1)))
            {
                elevatorQueue.Add(new ElevatorControl(playerId, direction));
                atLocation = false;
                // Blocks further presses until Update finds the car at rest again.
                ignoreButtons = true;
            }
        }
    }
}
