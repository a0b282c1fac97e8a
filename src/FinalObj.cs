/*
 * Runs a closing scene: on start it plays a random particle effect with its sound and slides the
 * camera, and when that move ends CompAnim sets the static next flag, stops the car sound and
 * shows an ad. Update consumes next once to play a random task sound, spring the NextBtn into view
 * and repeat the effect. Adding steps index c through the children of ToDrag, sliding each to
 * local x 0 with the same callback.
 */
using UnityEngine;

public class FinalObj : MonoBehaviour
{
    public GameObject[] Drag;
    public GameObject[] Cups;
    /// <summary>
    /// Static, so it is shared by every instance; Update clears it, so each time it is set the
    /// follow-up plays only once.
    /// </summary>
    public static bool next;
    public static int count;
    public static int Design;
    public GameObject box2;
    /// <summary>
    /// Starting at -1 makes the first Adding call move child 0 and play no task sound; the second
    /// call moves child 1 and adds one.
    /// </summary>
    public int c = -1;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("Camera"), iTween.Hash("x", 4.59f, "speed", 3f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
    }
    void CompAnim()
    {
        next = true;
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        TsAdsManager.ShowChartboost();
    }
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 8.46f, "y", 1.03f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
    }
 
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c++;
        if (c != 0)
        {
         GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f, "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear,"oncomplete", "CompAnim", "oncompletetarget", gameObject));
     }

    void OnHomeBtn()
    {
        Application.LoadLevel(0);
    }
    void OnReplayBtn()
    {
        Application.LoadLevel(1);
    }
    public void OnRateUs()
    {
		TsAdsManager.RateUs();
    }

  

}
