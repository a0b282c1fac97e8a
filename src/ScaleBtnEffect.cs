/*
 * Pulses the scale 0.05 above its starting x and y and back every half second with an elastic
 * ease, looping until stopped.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",gameObject.transform.localScale.x+0.05f, "y",gameObject.transform.localScale.y+0.05f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"looptype",iTween.LoopType.pingPong));

	}
}
