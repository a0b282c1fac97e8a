/*
 * Blinks the tk2d sprite for as long as the object is active: after 0.2 s it is set fully opaque
 * white, after another 0.2 s fully transparent, and then a fresh copy of the coroutine starts
 * again.
 */
using UnityEngine;
using System.Collections;

public class ReadyEffect : MonoBehaviour {

	GameObject red;

	// Use this for initialization
	void Start () {

		StartCoroutine (readyEff ());
	}

	IEnumerator readyEff()
	{
		yield return new WaitForSeconds(0.2f);
		gameObject.GetComponent<tk2dSprite> ().color = new Color(1f, 1f, 1f, 1f);

		yield return new WaitForSeconds(0.2f);
		gameObject.GetComponent<tk2dSprite> ().color = new Color(1f, 1f, 1f, 0f);


		StartCoroutine (readyEff ());

	}

	// Update is called once per frame
	void Update () {
	
	}
}
