/*
 * Checks dragging, rotating and regridding of a DragableObject placed under a canvas tagged
 * "Canvas", beside a grid with its own collider and a rotator collider. The constructor activates
 * the scene and runs one frame, so the part has started before any test. Drag begins a drag, moves
 * Input.mousePosition and can report an overlap through OnTriggerStay2D. The RotateObject buttons
 * is expected to take a dropped part as its ObjectOfRotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PartTests : SceneTest
{
	readonly PointerEventData pointer = new PointerEventData ();
	readonly RotateObject buttons;
	readonly GameObject grid, canvas;
	readonly Collider2D gridCollider, rotator;
	readonly DragableObject part;
	readonly Image image;

	public PartTests ()
	{
		buttons = Level.Add<RotateObject> ("Rotation buttons", scene);
		grid = Level.Make ("Grid", scene);
		gridCollider = Level.Add<Collider2D> ("GridCollider", grid);
		canvas = Level.Make ("Canvas", scene);
		canvas.tag = "Canvas";
		rotator = Level.Add<Collider2D> ("Rotator", canvas);
		part = Level.Add<DragableObject> ("Part", canvas);
		image = part.gameObject.AddComponent<Image> ();
		// The part's own collider starts as a trigger; leaving the grid must turn that off.
		part.gameObject.AddComponent<Collider2D> ().isTrigger = true;
		scene.SetActive (true);
		Frames (1);
	}

	/// <summary>
	/// The begin event comes before the pointer moves, and the overlap is reported after OnDrag, so
	/// the part already holds its new position when it learns what it is over.
	/// </summary>
	void Drag (float x, float y, Collider2D over = null)
	{
		part.OnBeginDrag (pointer);
		Input.mousePosition = new Vector3 (x, y);
		part.OnDrag (pointer);
		if (over != null)
			part.gameObject.SendMessage ("OnTriggerStay2D", over);
	}

	[Fact]
	public void DroppedPartStaysUnlessOverAnotherPart ()
	{
		// Over rotator the part follows to x 120 and turns red; dropping it there sends it back to
		// x 0 in white and makes it the rotation buttons' target.
		Drag (120, 80, rotator);
		Assert.Equal (120, part.transform.position.x);
		Assert.Equal (Color.red, image.color);
		part.OnEndDrag (pointer);
		Assert.Equal (0, part.transform.position.x);
		Assert.Equal (Color.white, image.color);
		Assert.Same (part.gameObject, buttons.ObjectOfRotation);

		// Once rotator has left, a drop at 300 keeps the part there.
		part.gameObject.SendMessage ("OnTriggerExit2D", rotator);
		Drag (300, 40);
		part.OnEndDrag (pointer);
		Assert.Equal (300, part.transform.position.x);

		// Renamed Bulldog, the part dropped over rotator stays at x 20 and red instead of going
		// back.
		part.gameObject.name = "Bulldog";
		Drag (20, 10, rotator);
		part.OnEndDrag (pointer);
		Assert.Equal (20, part.transform.position.x);
		Assert.Equal (Color.red, image.color);
	}

	[Fact]
	public void SpringPullsThePartToThePointer ()
	{
		Camera camera = Level.Add<Camera> ("Main Camera", scene);
		camera.gameObject.tag = "MainCamera";
		part.spring = part.gameObject.AddComponent<SpringJoint2D> ();
		part.spring.enabled = false;
		// The drag must set the spring's anchor to (1, 1) for the pointer at (460, 360) through
		// the main camera, while the part does not move; ending the drag keeps the spring
		// disabled.
		Drag (460, 360);
		Assert.Equal (new Vector2 (1, 1), part.spring.connectedAnchor);
		Assert.Equal (0, part.transform.position.x);
		part.OnEndDrag (pointer);
		Assert.False (part.spring.enabled);
	}

	[Fact]
	public void PartTakesTheGridScaleInTheGridAndItsOwnOutside ()
	{
		part.originScale = new Vector3 (2, 2, 1);
		// Leaving the grid puts the part under the canvas at its originScale of 2 as a solid
		// collider; entering the grid puts it under the grid at scale 1.
		part.gameObject.SendMessage ("OnTriggerExit2D", gridCollider);
		Assert.Same (canvas.transform, part.transform.parent);
		Assert.Equal (2, part.transform.localScale.x);
		Assert.False (part.GetComponent<Collider2D> ().isTrigger);
		part.gameObject.SendMessage ("OnTriggerEnter2D", gridCollider);
		Assert.Same (grid.transform, part.transform.parent);
		Assert.Equal (1, part.transform.localScale.x);
	}

	[Fact]
	public void RotationButtonsTurnTheirTarget ()
	{
		LongButtonPress left = Level.Add<LongButtonPress> ("Left", scene);
		left.left = true;
		// With no target yet this call must change nothing; each later press turns the target 2
		// degrees, positive being counter-clockwise.
		buttons.RotateLeft ();
		buttons.ObjectOfRotation = part.gameObject;
		buttons.RotateLeft ();
		Assert.Equal (2, Angle (part), 3);
		buttons.RotateRight ();
		buttons.RotateRight ();
		Assert.Equal (-2, Angle (part), 3);
		// Held for three frames and then released for two, the long press takes the angle from -2
		// to 4, as much as three RotateLeft calls.
		left.OnPointerDown (pointer);
		Frames (3);
		left.OnPointerUp (pointer);
		Frames (2);
		Assert.Equal (4, Angle (part), 3);
	}

	[Fact]
	public void GridItemMovesItsParentBetweenGridAndCanvas ()
	{
		GameObject holder = Level.Make ("Holder", grid);
		GridItem item = Level.Add<GridItem> ("Item", holder);
		item.CanvasObject = canvas;
		item.GridObject = grid;
		// The item moves holder, its parent, not itself: a collision exit from the canvas leaves
		// holder under the grid, one from the grid collider moves it to the canvas, and entering
		// the grid collider brings it back.
		item.gameObject.SendMessage ("OnCollisionExit2D", new Collision2D (canvas));
		Assert.Same (grid.transform, holder.transform.parent);
		item.gameObject.SendMessage ("OnCollisionExit2D", new Collision2D (gridCollider.gameObject));
		Assert.Same (canvas.transform, holder.transform.parent);
		item.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D (gridCollider.gameObject));
		Assert.Same (grid.transform, holder.transform.parent);
	}

	[Fact]
	public void OriginSizeIsTheCurrentScale ()
	{
		part.transform.localScale = new Vector3 (2, 3, 1);
		// The scene is already active, so the origin size has been copied from the current scale
		// by the time AddComponent returns.
		part.gameObject.AddComponent<SetGridItemOriginSize> ();
		Assert.Equal (new Vector3 (2, 3, 1), part.originScale);
	}
}
