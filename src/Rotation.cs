using UnityEngine;

public class Rotation : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
			gameObject.transform.Rotate(new Vector3(0f,0f,5f));
			// One long linear spin of -15000 degrees. It does not loop, so it stops there.
			iTween.RotateAdd(gameObject, iTween.Hash ("z", -15000f,"speed",20,"easeType",iTween.EaseType.linear));
		}
		
		// Update is called once per frame
		void Update () {
		
		}
}
