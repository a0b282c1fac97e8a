using UnityEngine;

public class WheelConv : MonoBehaviour {

	public GameObject Belt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Wheels turn only while an iTween is on the belt, i.e. while it moves, at 250 degrees per
		// second clockwise.
		if (Belt.GetComponent<iTween> ()) {
			transform.Rotate (0, 0,  -Time.deltaTime * 25 * 10);
		}
	}
}
