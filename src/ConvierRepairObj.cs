/*
 * Runs one conveyor-belt scene in landscape. On start it plays a random celebration particle
 * effect with its sound and slides the popup down, then CompAnim enables the belt-D button and the
 * first indicator. ConvBeltClick hands control from the belt-D button to the belt button, and
 * DoneConvier then raises the static next flag. Update consumes that flag once to play a task
 * sound, spring the next button into view and replay the effect. Adding advances c and slides the
 * matching ToDrag child in, which also ends in CompAnim.
 */
using System.Collections;
using UnityEngine;

public class ConvierRepairObj : MonoBehaviour
{
    public GameObject[] Drag;
    /// <summary>
    /// Static, so any script can raise it. Update clears it in the frame it reacts, so each raise
    /// plays the finish effects once.
    /// </summary>
    public static bool next;
    private GameObject obj1;
    /// <summary>
    /// Starts at -1, so the first Adding call moves it to 0 and targets ToDrag child 0 without
    /// playing a task sound.
    /// </summary>
    public int c = -1;

    private void Start()
    {
        Camera.main.aspect = 1.5f;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        // CompAnim runs only after the 2.5 s delay and the move to y -7 have finished, so the
        // belt-D button stays in its scene state until then.
        iTween.MoveTo(GameObject.Find("Popup"), iTween.Hash("y", -7f, "speed", 10f, "delay", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
    }

    void CompAnim()
    {
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("ConvBeltD").GetComponent<tk2dButton>().enabled = true;
    }

    void Update()
    {
        // The orientation is reapplied every frame, not just once at start.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (next == true)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 2.88, "y", -1.6f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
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
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f,"speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));

     
    }

    IEnumerator ConvBeltClick()
    {
        yield return new WaitForSeconds(0.001f);

        // The button is disabled first so taps during the 0.1 + 0.3 + 0.7 s sequence cannot
        // restart it. The indicator and the belt button come back only at the end.
        GameObject.Find("ConvBeltD").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("ConvBeltD"), iTween.Hash("y", -7f, "speed", 10f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("ConvBelt"), iTween.Hash("y", -2.08f, "speed", 10f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.7f);
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("ConvBelt").GetComponent<tk2dButton>().enabled = true;
    }

    IEnumerator DoneConvier()
    {
        yield return new WaitForSeconds(0.001f);

        GameObject.Find("ConvBelt").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("ConvBelt"), iTween.Hash("y", -2.41f, "speed", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.5f);
        // Raised 0.5 s after the spring move starts and picked up by Update on a later frame.
        next = true;
    }
void OnNextBtn()
    {
        // Loads the scene at build index 5.
        Application.LoadLevel (5);
    }

}
