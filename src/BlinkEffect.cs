/*
 * Makes a sprite flicker by switching between fully transparent and fully opaque white, holding
 * each state for a random zero to one second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour
{
	float time;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		time = UnityEngine.Random.Range(0f, 1f);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		time = UnityEngine.Random.Range(0f, 1f);
		yield return new WaitForSeconds(time);
		// Starting a fresh coroutine repeats the cycle for as long as the object lives.
		StartCoroutine(blinkEffect());
	}
}
