/*
 * Bobs the object 0.1 down and back forever; at speed 0.15 each leg takes about 0.67 seconds.
 */
using UnityEngine;

public class HandMove : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash
       ("y", gameObject.transform.localPosition.y - 0.1f, "speed", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
    void Update()
    {

    }
}
