/*
 * Creates on first read of Inst a GameObject named SoundController that carries this component. It
 * then plays or stops the AudioSource on a scene object found by name, playing only when idle and
 * stopping only while it plays.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	private static SoundController inst;
	private SoundController(){
		
	}

	public static SoundController Inst {
		get {
			if( inst == null) {
				inst = new GameObject("SoundController").AddComponent<SoundController>();
			}
			return inst;
		}
	}



	public void SoundPlaying(string SName){
		if(!GameObject.Find(SName).GetComponent<AudioSource> ().isPlaying)	{
			GameObject.Find(SName).GetComponent<AudioSource> ().Play ();
		}
	}

	public void SoundStop(string SName){
		if(GameObject.Find(SName).GetComponent<AudioSource> ().isPlaying)
		GameObject.Find (SName).GetComponent<AudioSource> ().Stop ();
	}	
}
