// Small working replacement for the two 2D Toolkit (tk2d) components that src/ uses, written from
// those callers: a button that sends its message on a tap, and a sprite's colour and sorting order.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    /// <summary>A tap (Host.Tap) on the active object sends messageName to targetObject while enabled.</summary>
    void OnMouseUp()
    {
        if (enabled) targetObject.SendMessage(messageName);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
}
