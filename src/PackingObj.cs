/*
 * Runs a packing scene in three handle presses. Start slides the Belt into place, and each belt
 * move that ends calls CompAnim, which re-enables the Handle button and its indicator. HandleClick
 * disables the handle, pushes CoinsT along, drops the matching CoinD into its Basket and advances
 * the belt. After the third press it either reloads the scene or sets next so Update brings in the
 * NextBtn.
 */
using UnityEngine;
using System.Collections;

public class PackingObj : MonoBehaviour
{
	public GameObject[] Drag;
    public Sprite Handl_On;
    public Sprite Handl_Off;
    public static bool next;
    /// <summary>
    /// Press counter, reset in Start, so a reloaded scene counts from 1 again; it also supplies the
    /// CoinD and Basket name suffixes.
    /// </summary>
    int count;
    public static int Design;
    GameObject obj1;
    public int c = -1;

	void Start()
    {
        Camera.main.aspect = 1.5f;
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        count = 0;
        // The CompAnim callback on this first belt move is what first enables the Handle.
        iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", -2.92f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
	}

    void CompAnim()
    {
        GameObject.Find("Handle").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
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
        if (c != 0)
        {
         GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f, "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear,"oncomplete", "CompAnim", "oncompletetarget", gameObject));
     }
    IEnumerator HandleClick()
    {
        yield return new WaitForSeconds(0.001f);

        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("Handle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Handle").GetComponent<SpriteRenderer>().sprite = Handl_Off;
        // Incremented before the names are built, so the first press uses CoinD1 and Basket1.
        count++;
        yield return new WaitForSeconds(0.5f);
        // Each press shifts CoinsT 0.9 further right from where it stands, then destroys its first
        // child, so one child goes per press.
        iTween.MoveTo(GameObject.Find("CoinsT"), iTween.Hash("x", GameObject.Find("CoinsT").transform.localPosition.x+0.9f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("CoinsT").transform.GetChild(0).gameObject);        
        iTween.MoveTo(GameObject.Find("CoinD" + count), iTween.Hash("y",-2.36f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        yield return new WaitForSeconds(0.5f);
        // Reparenting makes the dropped coin move with its basket from here on.
        GameObject.Find("CoinD" + count).transform.parent = GameObject.Find("Basket" + count).transform;

        yield return new WaitForSeconds(0.6f);
        GameObject.Find("Handle").GetComponent<SpriteRenderer>().sprite = Handl_On;
        // The belt stops at x -0.9 after press 1 and at 1.03 after press 2; moving from -2.92 to
        // -0.9 at speed 3 takes about 0.67 s before CompAnim re-enables the handle.
        if (count==1)
            iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", -0.9f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear,"oncomplete", "CompAnim", "oncompletetarget", gameObject));
        if (count == 2)
            iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 1.03f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", gameObject));
        if (count == 3)
        {
            // This final move has no completion callback, so the handle stays disabled.
            iTween.MoveTo(GameObject.Find("Belt"), iTween.Hash("x", 4.93f, "speed", 3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
            yield return new WaitForSeconds(0.6f);
         // With CoinPack at 0, it is raised and the scene restarts for a second round; once it is
         // 1 or more, next is set instead.
         if (GameManager.Instance.CoinPack < 1)
         {
             GameManager.Instance.CoinPack++;
             Application.LoadLevel("8Packing");
         }

         else
       next = true;
        }
     }

  
    void OnNextBtn()
    {
        Application.LoadLevel(8);
    }

   

}
