/*
 * Slides this dialog to the origin while Escape is down and disables the Play and RateUs buttons
 * behind it. BtnYes quits the application. BtnNo slides the dialog back to x 10 and re-enables
 * both buttons. The GameManager flag tracks whether the dialog is open.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

    // Update is called once per frame
    void Update ()
    {
        // GetKey is true on every frame the key is held, so the move and the flag are reapplied on
        // each of those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", .3f, "oncomplete", "", "oncompletetarget", gameObject));
            GameManager.Instance.b_ExitDialogEnable = true;

            GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = false;
        }
    }

    void BtnYes()
    {

        Application.Quit();
    }

    void BtnNo()
    {
        GameManager.Instance.b_ExitDialogEnable = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", .3f, "oncomplete", "", "oncompletetarget", gameObject));

        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;

    }
}
