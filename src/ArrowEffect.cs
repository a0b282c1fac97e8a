using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Loops the x scale down to 0.98 and back, giving a slight pulse.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.98, "loopType", iTween.LoopType.pingPong, "speed", 0.1f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
