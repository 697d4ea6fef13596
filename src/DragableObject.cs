/*
 * Lets the player drag a UI piece, optionally pulled by a SpringJoint2D toward the pointer, and
 * drop it onto a grid. While dragged, any overlapping trigger tints the piece and its direct
 * children red; a drop that still overlaps tints it white and returns it to where the drag began.
 * Entering the object named GridCollider while not dragged parents the piece under "Grid" with its
 * starting scale, and leaving it moves the piece back under the Canvas-tagged object at
 * originScale. Every drop also makes this piece the target of the rotation buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragableObject : MonoBehaviour, IBeginDragHandler,IDragHandler,IEndDragHandler {

	bool isColliding;
	Vector3 beforeDraggingPosition;
	public Vector3 originScale;
	Vector3 scaleFromGrid;
	GameObject CurrentCollider;
	bool isDragged=false;
	public SpringJoint2D spring;
	RotateObject RotateButtons;
	void Start () {
		// The scale the piece has when the scene starts is kept as its in-grid scale.
		scaleFromGrid = gameObject.transform.localScale;
		RotateButtons = GameObject.Find ("Rotation buttons").GetComponent<RotateObject> ();
	}
	public void OnBeginDrag(PointerEventData eventData)
	{
		isDragged = true;
		beforeDraggingPosition = transform.position;
		if (spring != null) {
			spring.enabled = true;
		}
	}

	public void OnDrag(PointerEventData eventData)
	{

		if (spring != null && spring.enabled) {
			// With the spring on, the piece is not moved directly: the joint's anchor follows the
			// pointer in world space and physics pulls the piece along.
			spring.connectedAnchor = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} else {
			transform.position = Input.mousePosition;
		}
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		isDragged = false;
		RotateButtons.ObjectOfRotation = gameObject;
		if (isColliding == true) {
			// The drop is undone unless the overlapped object is named "Rotator" and this piece is
			// "Bulldog"; only that pair may be dropped overlapping.
			if(CurrentCollider.name != "Rotator" ||  gameObject.name != "Bulldog")
			{
				MakeObjectsImagesDisabled (false);
				transform.position = beforeDraggingPosition;
			}

		}
		// Cleared on every drop so the next drag starts with no overlap recorded.
		isColliding = false;
		if (spring != null) {
			spring.enabled = false;
		}
	}

	public void OnTriggerExit2D(Collider2D collision){
		if (isDragged) {
			MakeObjectsImagesDisabled (false);
			isColliding = false;
		}
		if (collision.gameObject.name == "GridCollider") {
			// Leaving the grid also turns the collider solid again, so the piece collides
			// physically while outside it.
			gameObject.transform.parent = GameObject.FindGameObjectWithTag ("Canvas").transform;
			gameObject.transform.localScale = originScale;
			gameObject.GetComponent<Collider2D> ().isTrigger = false;
		}
	}

	public void OnTriggerEnter2D(Collider2D collision){
		if (!isDragged) {
			if (collision.gameObject.name == "GridCollider") {
				gameObject.transform.localScale = scaleFromGrid;
				gameObject.transform.parent = GameObject.Find ("Grid").transform;
			}
		}
	}
	public void OnTriggerStay2D(Collider2D collision){
		if (isDragged) {
			MakeObjectsImagesDisabled (true);
			isColliding = true;
			CurrentCollider = collision.gameObject;
		}
	}
	/// <summary>
	/// Tinting reaches only this object's Image and its direct children, not deeper descendants;
	/// passing false restores white.
	/// </summary>
	void MakeObjectsImagesDisabled(bool disabled = true)
	{
		if(disabled)
		{
			Image image = gameObject.GetComponent<Image>();
			if (image != null) {
				image.color = Color.red;
			}
			for (int i = 0; i < gameObject.transform.childCount; i++) {
				image = transform.GetChild (i).GetComponent<Image> ();
				if (image != null) {
					image.color = Color.red;
				}
			}
		}else
		{
			Image image = gameObject.GetComponent<Image>();
			
			if (image != null) {
				image.color = Color.white;
			}
			for(int i = 0;i < gameObject.transform.childCount;i++)
			{
				image = transform.GetChild(i).GetComponent<Image>();
				if (image != null) 
				{
					image.color = Color.white;
				}
			}
		}
	}
}
