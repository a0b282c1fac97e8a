using UnityEngine;

public class LoopRotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0f,0f,0f));
		// Spins three full turns clockwise at a steady speed of 45 and repeats.
		iTween.RotateAdd(gameObject, iTween.Hash ("z", -1080, "loopType", iTween.LoopType.loop,"speed",45,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
