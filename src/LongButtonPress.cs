/*
 * While the pointer is held on this button, Update calls RotateLeft or RotateRight, chosen by
 * left, on the "Rotation buttons" object each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LongButtonPress : MonoBehaviour,IPointerDownHandler, IPointerUpHandler {
	private  bool pressing = false;
	public bool left=false;
	public void OnPointerDown(PointerEventData eventData)
	{
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		pressing = false;
	}

	void Update()
	{
		if (pressing) {
			RotateObject rotateManager =  GameObject.Find ("Rotation buttons").GetComponent<RotateObject> ();
			if (left) {
				rotateManager.RotateLeft ();
			} else {
				rotateManager.RotateRight ();
			}
		}
	}
}
