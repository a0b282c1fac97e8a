/*
 * Runs a coin-stamping round. Unless GameManager.Instance.CoinStamp is set, Start hides miniGame
 * and slides Belt in; Done does the same later after clearing that flag. When the belt arrives,
 * CompAnim enables two buttons. Btn1Click and Btn2Click each lower a pipe, reveal a coin child and
 * raise the pipe again. After both have run, the belt leaves and the scene reloads or sets the
 * static next. Update then consumes next to bring in the Next button.
 */
using UnityEngine;
using System.Collections;

public class StampingObj : MonoBehaviour {
	public GameObject[] Drag;
	public GameObject miniGame;
	/// <summary>
	/// Static, so the flag is shared and survives reloads. A finished round sets it, and Update
	/// clears it on the next frame.
	/// </summary>
	public static bool next;
	/// <summary>
	/// Starts at -1, so the first Adding call moves ToDrag child 0 and skips the task sound.
	/// </summary>
	public int c=-1;
	/// <summary>
	/// Counts the stamping presses in this scene. Start resets it, and reaching 2 ends the round.
	/// </summary>
	int count;
	public static int Design;
	GameObject obj1;
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// With CoinStamp set, the belt stays put until Done is called.
		if(!GameManager.Instance.CoinStamp) {
			miniGame.SetActive(false);
			// oncomplete calls CompAnim on this object once Belt reaches local x 0.67.
			iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 0.67f, "speed", 3.0f, "delay", 0.0f, "islocal", true, "easetype",iTween.EaseType.linear ,"oncomplete","CompAnim","oncompletetarget",gameObject));
		}
		count = 0;
		Design = 0;
	}
	
	public void Done() {
		GameManager.Instance.CoinStamp = false;
		iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 0.67f, "speed", 3.0f, "delay", 1.5f, "islocal", true, "easetype",iTween.EaseType.linear ,"oncomplete","CompAnim","oncompletetarget",gameObject));
	}
	
	void CompAnim() {
		GameObject.Find("Btn1").AddComponent<ScaleBtnEffect>();
		GameObject.Find("Btn2").AddComponent<ScaleBtnEffect>();
		GameObject.Find("Btn1").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Btn2").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
	}
	
	void Update ()
	{
		// The orientation is forced to LandscapeLeft every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Resetting next first ensures the celebration runs only once per setting.
		if(next) {
			next = false;
			// Random.Range(0,4) picks one of children 0 to 3.
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 2.88, "y", -1.6f, "speed", 6.0f, "Delay", 1.0f, "islocal", true, "easetype",iTween.EaseType.spring));
			GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		}
	}
	
	public void Adding() {
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		c++;
		if(c!=0) {
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
		// Each Adding call moves the next ToDrag child to local x 0 and ends in CompAnim as well.
		iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0.0f, "speed", 5.0f, "delay", 0.4f, "islocal", true, "easetype",iTween.EaseType.linear,"oncomplete","CompAnim","oncompletetarget",gameObject));
	}
		
	IEnumerator Btn1Click() {
		yield return new WaitForSeconds(0.001f);
		// The button and its effect are switched off right away, so the same button cannot start
		// this coroutine twice.
		GameObject.Find("Btn1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Btn1").GetComponent<ScaleBtnEffect>().enabled = false;
		Destroy(GameObject.Find("Btn1").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("Btn1"));
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.001f);
		iTween.MoveTo(GameObject.Find("Pipe1"), iTween.Hash("y", -1.92f, "speed", 3.0f, "delay", 0.0f, "islocal", true, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Coin1").transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("Pipe1"), iTween.Hash("y", -1.06f, "speed", 9.0f, "delay", 0.0f, "islocal", true, "easetype",iTween.EaseType.linear));
		// Each coroutine disables its own button, so count reaches 2 only after both buttons have
		// been used.
		count++;
		if(count==2) {
			iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 3.5f, "speed", 3.0f, "delay", 0.5f, "islocal", true, "easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1.3f);
			// The scene reloads while CoinStamping is below 2. Starting from 0, rounds at 0 and 1
			// reload, and the third round sets next.
			if(GameManager.Instance.CoinStamping<2) {
				GameManager.Instance.CoinStamping++;
				Application.LoadLevel("7Stamping");
			} else {
				next = true;
			}
		}
	}
	
	IEnumerator Btn2Click() {
		yield return new WaitForSeconds(0.001f);
		GameObject.Find("Btn2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Btn2").GetComponent<ScaleBtnEffect>().enabled = false;
		Destroy(GameObject.Find("Btn2").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("Btn2"));
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.001f);
		iTween.MoveTo(GameObject.Find("Pipe2"), iTween.Hash("y", -1.92f, "speed", 3.0f, "delay", 0.0f, "islocal", true, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Coin2").transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("Pipe2"), iTween.Hash("y", -1.06f, "speed", 9.0f, "delay", 0.0f, "islocal", true, "easetype",iTween.EaseType.linear));
		count++;
		if(count==2) {
			iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 3.5f, "speed", 3.0f, "delay", 0.5f, "islocal", true, "easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1.3f);
			if(GameManager.Instance.CoinStamping<2) {
				GameManager.Instance.CoinStamping++;
				Application.LoadLevel("7Stamping");
			} else {
				next = true;
			}
		}
	}
	/// <summary>
	/// Loads the scene at build index 7.
	/// </summary>
	void OnNextBtn() {
		Application.LoadLevel(7);
	}
}
