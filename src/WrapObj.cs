/*
 * Runs the coin wrapping scene. Start slides the belt in, and when that tween ends CompAnim
 * enables and pulses both buttons. Each button coroutine lowers its pipe, shows its coin and
 * raises the pipe. After both buttons are pressed, the belt moves off and the scene either reloads
 * through GameManager.CoinWrap or sets the static next flag. Update then plays a sound and
 * particles and slides the next button into view. Adding moves the ToDrag children in one by one
 * and plays effects for each.
 */
using UnityEngine;
using System.Collections;
public class WrapObj : MonoBehaviour {

	public GameObject[] Drag ;
	/// <summary>
	/// Counts button presses in this scene load. When it reaches 2, both coins are done and the
	/// belt leaves.
	/// </summary>
	int count=0;
	GameObject obj1;

	/// <summary>
	/// Static, so the flag survives the object. Update clears it on the frame it is seen, so the
	/// finish effects run once for each time it is raised.
	/// </summary>
	public static bool next;

	/// <summary>
	/// Starts at −1, so the first Adding call moves child 0 and skips the task sound.
	/// </summary>
	public int c=-1;
	
	// Use this for initialization
	void Start () {
		Camera.main.aspect =1.5f;
			// Random.Range with int arguments excludes the upper bound, so this picks child 0, 1
			// or 2.
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("Belt"), iTween.Hash ("x", 0.67f, "speed", 3.0f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
		count = 0;
	}

	/// <summary>
	/// Called when a belt or ToDrag tween completes. It adds a pulse effect to both buttons and
	/// makes them clickable.
	/// </summary>
	void CompAnim(){
			GameObject.Find ("Btn1").AddComponent<ScaleBtnEffect> ();
			GameObject.Find ("Btn2").AddComponent<ScaleBtnEffect> ();
		GameObject.Find("Btn1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("Btn2").GetComponent<tk2dButton> ().enabled = true;
	}



		
	
	// Update is called once per frame
	void Update () {
		// Screen orientation is set to landscape again on every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (next) {
			next = false;
			// Picks one of children 0 to 3 of TaskSounds.
			GameObject.Find ("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 2.88f, "y", -1.60f,  "speed", 6.0f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		}
	}

	public void Adding(){
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		c++;
		if (c != 0) {
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		}
			// Moves the ToDrag child at index c to local x 0, then CompAnim runs when the move
			// ends.
			iTween.MoveTo (GameObject.Find ("ToDrag").transform.GetChild (c).gameObject, iTween.Hash ("x", 0f, "speed", 5.0f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Pressing the button switches it off and stops its pulse tween so it can't be pressed again.
	/// The pipe then goes down, the coin appears half a second later, and the pipe goes back up.
	/// </summary>
	IEnumerator Btn1Click(){
		yield return new WaitForSeconds (0.001f);
			GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find ("Btn1").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find("Btn1").GetComponent<ScaleBtnEffect>().enabled=false;
		Destroy(GameObject.Find("Btn1").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("Btn1"));
		yield return new WaitForSeconds (0.001f);
			iTween.MoveTo (GameObject.Find ("Pipe1"), iTween.Hash ("y", -1.92f, "speed", 3.0f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
			GameObject.Find ("Coin1").transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("Pipe1"), iTween.Hash ("y", -0.59f, "speed", 9.0f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
		count = count + 1;
		// Trace: CoinWrap 0 becomes 1 and the scene reloads. 1 becomes 2 and it reloads again. On
		// the third pass CoinWrap is 2, so next is set instead, giving three rounds in all.
		if (count == 2) {
				iTween.MoveTo (GameObject.Find ("Belt"), iTween.Hash ("x", 3.5f, "speed", 3.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear)); 
				yield return new WaitForSeconds (1.3f);
				if (GameManager.Instance.CoinWrap < 2) {
					GameManager.Instance.CoinWrap = GameManager.Instance.CoinWrap + 1;
					Application.LoadLevel ("6GoldWrap");
				}
				else {
					next = true;
				}
		}
	}

	/// <summary>
	/// Same sequence as Btn1Click, for the second pipe and coin. Either order of presses reaches
	/// count 2.
	/// </summary>
	IEnumerator Btn2Click(){
		yield return new WaitForSeconds (0.001f);
		GameObject.Find ("Btn2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find("Btn2").GetComponent<ScaleBtnEffect>().enabled=false;
		Destroy(GameObject.Find("Btn2").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("Btn2"));
		GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.001f);
			iTween.MoveTo (GameObject.Find ("Pipe2"), iTween.Hash ("y", -1.92f, "speed", 3.0f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
			GameObject.Find ("Coin2").transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("Pipe2"), iTween.Hash ("y", -0.59f, "speed", 9.0f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
		count = count + 1;
		if (count == 2) {
					iTween.MoveTo (GameObject.Find ("Belt"), iTween.Hash ("x", 3.5f, "speed", 3.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear)); 
					yield return new WaitForSeconds (1.3f);
					if (GameManager.Instance.CoinWrap < 2) {
						GameManager.Instance.CoinWrap = GameManager.Instance.CoinWrap + 1;
						Application.LoadLevel ("6GoldWrap");
					}
					else {
						next = true;
					}
		}
	}

	void OnNextBtn()
	{
			// Application.LoadLevel finishes on the next frame, so the ad call after it still runs
			// in this one.
			Application.LoadLevel (6);
        TsAdsManager.ShowUnityAd();
	}




}
