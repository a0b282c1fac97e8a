using UnityEngine;

public class TyreRotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns clockwise at 25 degrees per second, independent of frame rate.
		transform.Rotate(0, 0, -Time.deltaTime * 25);
	}
}
