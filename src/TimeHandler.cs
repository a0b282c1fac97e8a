using UnityEngine;

public class TimeHandler : MonoBehaviour {
	public float f_Munites;
	public float f_Miliseconds;
	/// <summary>
	/// Holds inspector values only; nothing here changes them.
	/// </summary>
	public float f_Seconds=50;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
