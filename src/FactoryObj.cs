/*
 * Runs a multi-step factory scene in landscape. Each step is an object from Drag that Adding
 * reveals in turn and makes draggable. Start reveals the first object and shows an interstitial
 * ad. The wall, oil and crusher sequences each end by calling Adding. The powder sequence instead
 * sets Ch_Layer, so Update fades in the chocolate layer and then raises next. On the frame after
 * that, the finish sound, particles and next button appear. Each Work method stores its object in
 * obj1 before starting its coroutine, and a later call replaces obj1 for any sequence still
 * running.
 */
using System.Collections;
using UnityEngine;

public class FactoryObj : MonoBehaviour
{
    public GameObject[] Drag;
    public GameObject ButterL;
    /// <summary>
    /// Static, so other scripts can raise it. Update clears it in the frame it reacts.
    /// </summary>
    public static bool next = false;

    /// <summary>
    /// Alternates on each crusher tap so the handle sprite flips one way and then back. It starts
    /// true, so the first tap sets flipX.
    /// </summary>
    bool CrushH;
    /// <summary>
    /// Set at the end of PowderWait. While it is true, Update fades the chocolate layer in.
    /// </summary>
    bool Ch_Layer;

    private GameObject obj1;
    /// <summary>
    /// Starts at -1, so the Adding call in Start reveals Drag[0] without a task sound. Each later
    /// call reveals the next index.
    /// </summary>
    public int c = -1;
    /// <summary>
    /// Alpha for the chocolate layer. It rises by 0.15 per second, so a fade from 0 to 1 takes
    /// about 6.7 s.
    /// </summary>
    private float val;
    private void Start()
    {
        Adding();
        CrushH = true;
        Ch_Layer = false;
        val = 0;

        TsAdsManager.ShowAdmobInterstitial();
    }

    private void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (next == true)
        {
            next = false;
            // Stops the fire sound that WallClick started.
            GameObject.Find("FireSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 2.3698, "y", 0.1123f, "speed", 6f,"Delay",2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }

        if (Ch_Layer == true)
        {
            // This reads the alpha written from val on the previous frame. Once val reaches 1, the
            // else branch hides the mixer, stops the juicer sound and raises next, which the
            // following Update handles.
            if (GameObject.Find("ChocoLayer").GetComponent<SpriteRenderer>().color.a < 1)
            {
                val += 0.15f * Time.deltaTime;
                GameObject.Find("ChocoLayer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, val);
            }
            else
            {
                Ch_Layer = false;
                GameObject.Find("Mixer").SetActive(false);
                next = true;
                GameObject.Find("JuicerSound").GetComponent<AudioSource>().Stop();
            }
        }
    }

    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        c++;
        // Indexing past the end of Drag throws, so the number of Adding calls must not exceed the
        // array length.
        Drag[c].SetActive(true);
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }

        // The components are added at run time, so each object becomes draggable and scalable only
        // when its step begins.
        Drag[c].AddComponent<FactoryDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }

    public void Powder_Work(GameObject obj)
    {
        obj1 = obj;
        StartCoroutine(PowderWait());
    }

    IEnumerator PowderWait()
    {
        yield return new WaitForSeconds(0.1f);

        // Tilts obj1 to -81.9 degrees before the pour starts 0.4 s later.
        iTween.RotateTo(obj1, iTween.Hash("z", -81.9f, "speed", 200f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.4f);
        GameObject.Find("PotPart").GetComponent<ParticleSystem>().Play();
        // At speed 0.25, a y scale of 1 takes about 4 s to reach 0, which fits inside the 4.5 s
        // pour.
        iTween.ScaleTo(GameObject.Find("PowderP"), iTween.Hash("y", 0f, "speed", 0.25f, "delay", 0f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(4.5f);
        GameObject.Find("PotPart").GetComponent<ParticleSystem>().Stop();
        yield return new WaitForSeconds(1);

        // Turns obj1 back upright while it springs away to local (20, 10).
        iTween.RotateTo(obj1, iTween.Hash("z", 0f, "speed", 300f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(obj1, iTween.Hash("x", 20f, "y", 10f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.4f);
        // Lowers the mixer, then after 1.7 s swings it along x.
        iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("y", 1.151f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(1.7f);

        // The ping-pong loop keeps the mixer moving until Update deactivates it after the fade.
        iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 3.59f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring,"loopType",iTween.LoopType.pingPong));

        yield return new WaitForSeconds(0.4f);
        GameObject.Find("JuicerSound").GetComponent<AudioSource>().Play();

        // Control passes to Update here. This sequence never calls Adding, because the fade's
        // completion ends the step instead.
        Ch_Layer = true;
    }

    public void Oil_Work(GameObject obj)
    {
        obj1 = obj;
        StartCoroutine(OilWait());
    }

    IEnumerator OilWait()
    {
        yield return new WaitForSeconds(0.1f);

        // Child 0 springs off to local (20, 10) while it spins 1080 degrees. Then obj1 tilts to
        // -100 degrees to pour.
        iTween.MoveTo(obj1.transform.GetChild(0).gameObject, iTween.Hash("x", 20f, "y", 10f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.1f);

        iTween.RotateAdd(obj1.transform.GetChild(0).gameObject, iTween.Hash("z", -1080f, "speed", 200f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.7f);

        iTween.RotateTo(obj1, iTween.Hash("z", -100f, "speed", 200f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.4f);
        GameObject.Find("OilLiquid").GetComponent<ParticleSystem>().Play();
        GameObject.Find("OilSound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);
        // OilLayer's y scale grows to 1 at 0.1 per second, about 10 s from 0, which the 9 s pour
        // plus the 1 s wait roughly cover.
        iTween.ScaleTo(GameObject.Find("OilLayer"), iTween.Hash("y", 1.0f, "speed", 0.1f, "delay", 0f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(9f);
        GameObject.Find("OilLiquid").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("OilSound").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(1f);


        iTween.RotateTo(obj1, iTween.Hash("z", 0f, "speed", 300f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(obj1, iTween.Hash("x", 20f, "y", 10f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.4f);

        // ButterL is shown before Adding reveals the next object.
        ButterL.SetActive(true);
        Adding();
    }


    public void CocoJar_Work(GameObject obj)
    {
        obj1 = obj;
        StartCoroutine(JarWait());
    }

    IEnumerator JarWait()
    {
        yield return new WaitForSeconds(0.1f);

        // Mirrors OilWait with the signs reversed: child 0 goes to (-20, 10), spins +1080 degrees,
        // and obj1 tilts to 95.8 degrees.
        iTween.MoveTo(obj1.transform.GetChild(0).gameObject, iTween.Hash("x", -20f, "y", 10f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.1f);

        iTween.RotateAdd(obj1.transform.GetChild(0).gameObject, iTween.Hash("z", 1080f, "speed", 200f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.7f);

        iTween.RotateTo(obj1, iTween.Hash("z", 95.8f, "speed", 200f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.4f);

        GameObject.Find("CocoaPart").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1f);
        // Hides every child of obj1 at 0.06 s intervals, including child 0, which was already
        // moved away.
        for (int i = 0; i < obj1.transform.childCount; i++)
        {
            yield return new WaitForSeconds(0.06f);
            obj1.transform.GetChild(i).gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(1.3f);
        iTween.RotateTo(obj1, iTween.Hash("z", 0f, "speed", 300f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(obj1, iTween.Hash("x", -20f, "y", 10f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.4f);
        // Brings in the crusher handle and its text. This step's Adding comes later, from
        // CrusherClick.
        iTween.MoveTo(GameObject.Find("CrusherHandle"), iTween.Hash("y", 1.32f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("CrushTetx"), iTween.Hash("y", -2.81f, "speed", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));

    }

    IEnumerator CrusherClick()
    {
        yield return new WaitForSeconds(0f);
        GameObject.Find("CrushSound").GetComponent<AudioSource>().Play();
        // Each tap raises Powder's y scale by 0.1 from its current value. Starting from 0, about
        // ten taps reach 1, and the next tap takes the else branch.
        if (GameObject.Find("Powder").transform.localScale.y < 1)
        {
            // Both branches play the same particles and scale step. They differ only in the flip
            // direction they set.
            if (CrushH == true)
            {
                GameObject.Find("Handle").GetComponent<SpriteRenderer>().flipX = true;
                GameObject.Find("PowderPart").GetComponent<ParticleSystem>().Play();
                iTween.ScaleTo(GameObject.Find("Powder"), iTween.Hash("y", GameObject.Find("Powder").transform.localScale.y + 0.1f, "speed", 0.1f, "delay", 0.01f, "easetype", iTween.EaseType.linear));
                CrushH = false;
            }
            else
            {
                GameObject.Find("Handle").GetComponent<SpriteRenderer>().flipX = false;
                GameObject.Find("PowderPart").GetComponent<ParticleSystem>().Play();
                iTween.ScaleTo(GameObject.Find("Powder"), iTween.Hash("y", GameObject.Find("Powder").transform.localScale.y + 0.1f, "speed", 0.1f, "delay", 0.01f, "easetype", iTween.EaseType.linear));
                CrushH = true;
            }
        }
        else
        {
            // The handle is disabled at once so a tap while it moves away cannot run Adding again.
            GameObject.Find("Handle").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("CrushSound").GetComponent<AudioSource>().Stop();
            iTween.MoveTo(GameObject.Find("Top"), iTween.Hash("y", 4f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("CrusherHandle"), iTween.Hash("y", 4f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("CrushTetx"), iTween.Hash("y", -4f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Top is parented to the handle, so later movement of the handle carries Top with it.
            GameObject.Find("Top").transform.parent = GameObject.Find("CrusherHandle").transform;
            Adding();

        }
    }

    IEnumerator WallClick()
    {
        yield return new WaitForSeconds(0f);
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("Wall").GetComponent<tk2dButton>().enabled = false;
        // Spins the wall 960 degrees and starts the fire, then calls Adding after 1 s. The button
        // is disabled first so a second tap cannot repeat this.
        iTween.RotateAdd(GameObject.Find("Wall"), iTween.Hash("z", 960f, "speed", 300f, "easetype", iTween.EaseType.linear));
        GameObject.Find("FirePart").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("FireSound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1f);
        Adding();
    }

    void OnNextBtn()
    {
        // Loads the scene at build index 2.
        Application.LoadLevel (2);
    }

}
