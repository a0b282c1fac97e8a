using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Rocks the object to 7 degrees on z and back forever.
		iTween.RotateTo(gameObject, iTween.Hash("z", 7f, "loopType", iTween.LoopType.pingPong, "speed", 30f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
