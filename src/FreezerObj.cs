/*
 * Drives a freezer scene in stages. Start resets the GameManager counters and prepares an
 * interstitial, and Update turns the static next flag into one round of sound, NextBtn motion and
 * particles. WallOpen has two passes: while WallCheck is true it fills Tray1, slides TrayMover and
 * re-enables the Wall button; afterwards it fills Tray2 and enables the Door button instead.
 * FridgeDoor opens the door and then makes both trays draggable by adding components at runtime.
 */
using UnityEngine;
using System.Collections;

public class FreezerObj : MonoBehaviour
{
    public GameObject[] Drag;
    public static bool next;
    public static int count;
    bool WallCheck;
    public int c = -1;
    GameObject obj1;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        count = 0;
        WallCheck = true;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // Zeroing CoinPack matters to PackingObj, which reloads its scene while CoinPack is below
        // 1, so after this reset packing runs twice before its NextBtn appears.
        GameManager.Instance.CoinWrap = 0;
        GameManager.Instance.CoinStamping = 0;
        GameManager.Instance.CoinMaking = 0;
        GameManager.Instance.CoinPack = 0;
        GameManager.Instance.CoinStamp = true;
        GameManager.Instance.Boxing = 0;
        TsAdsManager.InitializeAdmobInterstitial();
    }
  
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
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
        // c becomes 0 on the first call, so only the second call onward, with c = 1 and up, also
        // plays a random task sound.
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f, "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));

    }

    IEnumerator WallOpen()
    {
        // Yielding first defers the rest of the body until after the coroutine starts.
        yield return new WaitForSeconds(0.001f);

        // Disabling the Wall button and hiding its indicator keeps a second press from starting an
        // overlapping run while the wall turns.
        GameObject.Find("Wall").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        // Turning by 800 on z at a speed of 250 takes about 3.2 seconds.
        iTween.RotateAdd(GameObject.Find("Wall"), iTween.Hash("z", 800f, "speed", 250f, "easetype", iTween.EaseType.linear));
        GameObject.Find("ChocPart").GetComponent<ParticleSystem>().Play();
        // WallCheck is true only until the first pass finishes, which decides whether Tray1 or
        // Tray2 is filled.
        if (WallCheck)
        {            
            yield return new WaitForSeconds(2f);
            // The particles run 2 s before the tray starts growing and 4 s after; the first pass
            // waits about 9.3 s in total (2 + 4 + 2 + 1.3).
            iTween.ScaleTo(GameObject.Find("Tray1").transform.GetChild(0).gameObject, iTween.Hash("x", 1f, "y", 1f, "speed", 0.4f, "easetype", iTween.EaseType.linear));            
            yield return new WaitForSeconds(4.0f);
            GameObject.Find("ChocPart").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(2f);
            // RotateTo with z 0 brings the wall back to an absolute z angle of 0 after the
            // relative 800 turn.
            iTween.RotateTo(GameObject.Find("Wall"), iTween.Hash("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("TrayMover"), iTween.Hash("x", 0f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(1.3f);
            // Cleared only after all the waits, so the next run of WallOpen takes the Tray2
            // branch.
            WallCheck = false;
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            // Re-enabling the Wall button and its indicator is what allows the second pass to
            // start.
            GameObject.Find("Wall").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(2f);
            iTween.ScaleTo(GameObject.Find("Tray2").transform.GetChild(0).gameObject, iTween.Hash("x", 1f, "y", 1f, "speed", 0.4f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4.0f);
            GameObject.Find("ChocPart").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(2f);
            iTween.RotateTo(GameObject.Find("Wall"), iTween.Hash("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            // The second pass leaves the Wall button disabled and enables the Door button with
            // indicator 1 instead.
            GameObject.Find("Door").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
    }
    IEnumerator FridgeDoor()
    {
        yield return new WaitForSeconds(0.0f);
        // Disabling the Door button means the door slides open only once.
        GameObject.Find("Door").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
        iTween.MoveTo(GameObject.Find("Door"), iTween.Hash("x", 1.5f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(2f);
        // Drag components are added only after the 2 s wait, so the trays cannot be dragged while
        // the door is still moving.
        GameObject.Find("Tray2").AddComponent<ScaleBtnEffect>();
        GameObject.Find("Tray2").AddComponent<FreezerDrag>();
        GameObject.Find("Tray1").AddComponent<ScaleBtnEffect>();
        GameObject.Find("Tray1").AddComponent<FreezerDrag>();
    }
    void OnNextBtn()
    {
        Application.LoadLevel(3);
    }


}
