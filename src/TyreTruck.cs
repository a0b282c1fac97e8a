using UnityEngine;

public class TyreTruck : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins fifteen times faster, only while "Camera" has an active iTween.
		if(GameObject.Find("Camera").GetComponent<iTween>()) {
			transform.Rotate(0, 0, -Time.deltaTime * 25 * 15);
		}
	}
}
