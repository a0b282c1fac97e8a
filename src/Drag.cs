/*
 * Lets the player drag sprite ItemN (N 1 to 6) onto its slot PitemN. Pressing lifts the item and
 * half-shows the slot. Dragging the item within 0.3 units of the slot on both axes places it and
 * plays effects. Releasing early sends the item back to where it started. Three events report
 * press, move and release to listeners.
 */
using UnityEngine;
using System;

/// <summary>
/// The mouse callbacks need a collider. Destroying this collider after a placement stops further
/// input on the item.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos;
	public int Sort;
	public int Rno;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	void Start()
	{
		Pos = transform.localPosition;
		Sort = GetComponent<tk2dSprite>().SortingOrder;
	}
	
	void OnMouseDown()
	{
		// offset keeps the grab point under the cursor, so the sprite does not jump to the
		// pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Only the loop pass whose name equals this object's name acts. Other objects just play
		// the click and raise the event.
		for(int i=1;i<=6;i++){
			if(gameObject.transform.name=="Item"+i) {
				Destroy(GameObject.Find("Item"+i).GetComponent<ButtonEffect>());
				iTween.Stop(GameObject.Find("Item"+i));
				GameObject.Find("Item"+i).transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				// Order 50 lifts the held item above nearby sprites until release restores Sort.
				GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Pitem"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
			}
		}
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		if(ActionDownEvent!=null){
			ActionDownEvent();
		}
	}

	void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 last = Camera.main.ScreenToWorldPoint(position) + offset;
		gameObject.transform.position = new Vector3(last.x, last.y, 0f);
		for(int i=1;i<=6;i++){
			if(gameObject.transform.name=="Item"+i) {
				// The match test uses strict bounds. For example, item (1.25, 0.9) against slot
				// (1.0, 1.0) gives dx 0.25 and dy -0.1, so the item is placed.
				if(GameObject.Find("Item"+i).transform.position.x > GameObject.Find("Pitem"+i).transform.position.x - 0.3f) {
					if(GameObject.Find("Item"+i).transform.position.y > GameObject.Find("Pitem"+i).transform.position.y - 0.3f) {
						if(GameObject.Find("Item"+i).transform.position.x < GameObject.Find("Pitem"+i).transform.position.x + 0.3f) {
							if(GameObject.Find("Item"+i).transform.position.y < GameObject.Find("Pitem"+i).transform.position.y + 0.3f) {
								// Random.Range with int arguments excludes the upper bound, so one
								// of children 0 to 2 plays.
								GameObject.Find("Particles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
								GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
								Destroy(GameObject.Find("Item"+i).GetComponent<Drag>());
								Destroy(GameObject.Find("Item"+i).GetComponent<BoxCollider>());
								// The item turns invisible and its slot turns fully opaque, so the
								// slot sprite shows the placed item.
								GameObject.Find("Item"+i).GetComponent<tk2dSprite>().color = new Color(0f,0f,0f,0f);
								GameObject.Find("Pitem"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
								GameObject.Find("Item"+i).transform.parent = GameObject.Find("Done").transform;
							}
						}
					}
				}
			}
		}
		if(ActionMoveEvent!=null){
			ActionMoveEvent();
		}
	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		for(int i=1;i<=6;i++){
			if(gameObject.transform.name=="Item"+i) {
				GameObject.Find("Item"+i).AddComponent<ButtonEffect>();
				// Pos and Sort, captured in Start, restore the original local position and draw
				// order.
				GameObject.Find("Item"+i).transform.localPosition = Pos;
				GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SortingOrder = Sort;
				GameObject.Find("Pitem"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			}
		}
		if(ActionUpEvent!=null){
			ActionUpEvent();
		}
	}
}
