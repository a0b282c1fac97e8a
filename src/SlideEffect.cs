/*
 * After a half-second pause, rotates the object to an angle on the named axis. Once the tween time
 * has passed, it removes this component.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one flag. slideEffect lowers it and rotateDone raises it
	/// again.
	/// </summary>
	public static bool isSlideEffectDone = true;

	float angle,time,speed;
	string axis;

	public SlideEffect(float angle,float time, float speed, string axis)
	{
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

	// Use this for initialization
	void Start () {
	}

	IEnumerator slideEffect(float angle,float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed",speed, "onComplete",
		                                        "rotateDone", "onCompleteTarget", this.gameObject));
		yield return new WaitForSeconds(time);
		Destroy (gameObject.GetComponent<SlideEffect>());

	}

	public static void rotateDone()
	{
		isSlideEffectDone = true;
	}

	~SlideEffect()
	{
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
