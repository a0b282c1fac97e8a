/*
 * Lets the player spin the object about the z axis by dragging the pointer around it, keeping the
 * object's angle relative to the pointer fixed from the moment of the press.
 */
using UnityEngine;

public class RotateAxix : MonoBehaviour {
	
	private float baseAngle;
	
	void OnMouseDown()
	{	Debug.Log ("123");
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		
		pos = Input.mousePosition - pos;
		baseAngle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
		
		// Subtracting the object's current heading stops a jump on the first drag: with the
		// pointer at 90° and the object facing 30°, baseAngle is 60, so the drag gives 90 − 60 =
		// 30, the same as before.
		baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
	}
	
	void OnMouseDrag()
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		
		pos = Input.mousePosition - pos;
		
		float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - baseAngle;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
