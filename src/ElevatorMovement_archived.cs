/*
 * Drives an elevator on a timer. A coroutine started in Start pops at most one queued request
 * every three seconds and shifts currentFloor by one. Update moves the car toward
 * floorArray[currentFloor] by elevatorSpeed each frame and snaps onto the floor within one step.
 * pressButton queues any direction and only skips a request that repeats the id of the last one
 * queued. Range checks happen only when a request is popped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ElevatorMovement_archived : MonoBehaviour {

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
    public int currentFloor;
    public List<ElevatorControl> elevatorQueue = new List<ElevatorControl>();

	// Use this for initialization
	void Start () {
        StartCoroutine(GoToLevel());
	}

    IEnumerator GoToLevel()
    {
        if (elevatorQueue.Count != 0)
        {
            ElevatorControl currentControl = elevatorQueue[0];
            // "Up" lowers the index and "down" raises it. A request that would go past either end
            // of floorArray is still removed, but the floor does not change.
            if (currentControl.direction == directionEnum.up && currentFloor > 0)
            {
                currentFloor--;
            }
            else if (currentControl.direction == directionEnum.down && currentFloor < floorArray.Length - 1)
            {
                currentFloor++;
            }

            elevatorQueue.RemoveAt(0);
        }
        yield return new WaitForSeconds(3.0f);
        // Each run starts a new run, so requests are popped every three seconds whether or not the
        // car has reached its previous floor yet.
        StartCoroutine(GoToLevel());
    }
	
	// Update is called once per frame
	void Update () {

        float absoluteDistance = Mathf.Abs(transform.position.y - floorArray[currentFloor].position.y);

        if (transform.position.y < floorArray[currentFloor].position.y)
        {
            if (absoluteDistance > elevatorSpeed)
            {
                // The car moves by a fixed amount per frame. For example, at 0.05 per frame a
                // 1-unit gap takes about 20 frames, and the final frame snaps onto the floor.
                rigidbody2D.transform.Translate(new Vector2(0, elevatorSpeed));
            }
            else if (absoluteDistance <= elevatorSpeed)
            {
                // Within one step, it snaps onto the floor so it does not overshoot.
                rigidbody2D.transform.position = new Vector2(rigidbody2D.position.x, floorArray[currentFloor].position.y);
            }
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
        }


    }


    public void pressButton(int playerId, directionEnum direction)
    {
        // Duplicate ids in a row are skipped. Any other request is appended, even while the car is
        // still moving.
        if (elevatorQueue.Count == 0 || (elevatorQueue.Count != 0 && elevatorQueue[elevatorQueue.Count - 1].id != playerId))
        {
            elevatorQueue.Add(new ElevatorControl(playerId, direction));
        }
    }
}
