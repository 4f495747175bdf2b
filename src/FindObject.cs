/*
 * Sets collision each frame when the start-to-end line hits the "Solid" layer. The player scripts
 * read it as their ground check.
 */
using UnityEngine;

public class FindObject : MonoBehaviour {

	public Transform start;
	public Transform end;
	public bool collision;
	
	
	
	void Start () {
	
	}
	
	
	
	// Update is called once per frame
	void Update () {
		collision = Physics2D.Linecast(start.position, end.position, 1 << LayerMask.NameToLayer("Solid"));
		
	}
	
	
	
}
