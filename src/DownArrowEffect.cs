/*
 * Bobs the object 0.2 units down and back in a half-second ping-pong loop, with z pinned to 0.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f, 0.0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
	}

}
