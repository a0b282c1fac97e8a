/*
 * Keeps one instance across scene loads: the first object to wake becomes the shared instance, and
 * any later duplicate destroys its own object.
 */
using UnityEngine;
public class BgSoundController : MonoBehaviour
{
	static BgSoundController instance = null;
    public static BgSoundController Instance
    {
        get
        {
           
            return instance;
        }
    }
	
	void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

}
