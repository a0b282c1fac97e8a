/*
 * Scrolls the material's main texture sideways over time and starts two named particle systems,
 * drawn above other sprites.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;
	Vector2 savedOffset;

	// Use this for initialization
	void Start () {
		savedOffset = GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex");
		// Sorting order 50 draws these particle renderers in front of lower-ordered sprites on the
		// same layer.
		GameObject.Find ("collision").GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 50;
		GameObject.Find ("collision").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("partical1").GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 50;
		GameObject.Find ("partical1").GetComponent<ParticleSystem>().Play ();

	}
	
	// Update is called once per frame
	void Update () {
			// Repeat wraps the offset into the range 0 to 1. For example, speed 0.1 at 12 s gives
			// 1.2, which wraps to 0.2.
			float x1 = Mathf.Repeat (Time.time * speed, 1);
			Debug.Log ("X1 :" + x1);
			Vector2 offset1 = new Vector2 (x1, 0);
			GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset1);
	}

	void OnDisable () {
		// The offset is written to sharedMaterial, which every renderer using it shares. This puts
		// back the value saved in Start.
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}


}
