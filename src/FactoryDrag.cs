using UnityEngine;

/// <summary>
/// Drop rule of a factory item, on top of Drag: released within 0.3 units of its place, the object
/// named "P" + its name, it stays there for good and FactoryObj does its work; released anywhere
/// else it goes back to where Drag found it.
/// </summary>
[RequireComponent(typeof(Drag))]
public class FactoryDrag : MonoBehaviour
{
    void Start()
    {
        GetComponent<Drag>().ActionUpEvent += Dropped;
    }

    void Dropped()
    {
        Transform place = GameObject.Find("P" + name).transform;
        if (Mathf.Abs(transform.position.x - place.position.x) < 0.3f && Mathf.Abs(transform.position.y - place.position.y) < 0.3f)
        {
            transform.position = place.position;
            Destroy(GetComponent<Drag>());
            Destroy(this);
            Placed();
        }
        else
        {
            transform.localPosition = GetComponent<Drag>().Pos;
        }
    }

    protected virtual void Placed()
    {
        // "Powder" is the crusher's powder, so the pot that pours it is "PowderPot".
        FactoryObj factory = FindObjectOfType<FactoryObj>();
        if (name == "CocoJar")
            factory.CocoJar_Work(gameObject);
        else if (name == "Oil")
            factory.Oil_Work(gameObject);
        else if (name == "PowderPot")
            factory.Powder_Work(gameObject);
    }
}
