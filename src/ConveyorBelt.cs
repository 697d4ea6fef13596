/*
 * Moves any body touching the belt sideways while its gears turn, using an iTween MoveAdd on the
 * body. The direction follows the turning gear: counter-clockwise moves left, clockwise moves
 * right. Both Enter and Stay run the same check, so a new tween starts once the previous one
 * finishes. Leaving the belt stops the tween.
 */
using UnityEngine;
using System.Collections;

public class ConveyorBelt : MonoBehaviour {
	public Gear GearOne;
	public Gear GearTwo;
	 private Rotator.rotationDirection direction;
	[Range(0.01f, 5)]
	public float moveValue = 2;
	[Range(0.01f, 150)]
	public float speed = 50;

	void OnCollisionEnter2D(Collision2D other){
		Debug.Log ("OnCollision2D(Collider2D other)" + other.gameObject.name  );
		// A body that already has a running tween is skipped, so at most one move is started at a
		// time.
		if (iTween.Count (other.gameObject) == 0) {
			if (GearOne.IsRotating () || GearTwo.IsRotating ()) {
				float moveX = moveValue;
				// Two gears turning opposite ways cancel out and the body is not moved.
				if (GearOne.IsRotating () && GearTwo.IsRotating () && GearOne.GetRotation () != GearTwo.GetRotation ()) {
					return;
				}
				// Only GearOne turning uses GearOne; every other case, GearTwo alone or both in
				// the same direction, uses GearTwo. With moveValue 2 and GearTwo
				// counter-clockwise, moveX is -2.
				if (GearOne.IsRotating () && !GearTwo.IsRotating ()) {
					moveX = GearOne.GetRotation () == Rotator.rotationDirection.CounterClockwise ? -moveValue : moveValue;
				} else {
					moveX = GearTwo.GetRotation () == Rotator.rotationDirection.CounterClockwise ? -moveValue : moveValue;

				}
				Hashtable hash = new Hashtable ();
				hash.Add ("x", moveX);
				hash.Add ("speed", speed);
				hash.Add ("easetype", iTween.EaseType.linear);
				iTween.MoveAdd (other.gameObject, hash);
			}
		}
	}
	void OnCollisionStay2D(Collision2D other){
		Debug.Log ("OnCollision2D(Collider2D other)" + other.gameObject.name  );
		if (iTween.Count (other.gameObject) == 0) {
			if (GearOne.IsRotating () || GearTwo.IsRotating ()) {
				float moveX = moveValue;
				if (GearOne.IsRotating () && GearTwo.IsRotating () && GearOne.GetRotation () != GearTwo.GetRotation ()) {
					return;
				}
				if (GearOne.IsRotating () && !GearTwo.IsRotating ()) {
					moveX = GearOne.GetRotation () == Rotator.rotationDirection.CounterClockwise ? -moveValue : moveValue;
				} else {
					moveX = GearTwo.GetRotation () == Rotator.rotationDirection.CounterClockwise ? -moveValue : moveValue;

				}
				Hashtable hash = new Hashtable ();
				hash.Add ("x", moveX);
				hash.Add ("speed", speed);
				hash.Add ("easetype", iTween.EaseType.linear);
				iTween.MoveAdd (other.gameObject, hash);
			}
		}
	}
	void OnCollisionExit2D(Collision2D other){
		if(iTween.Count(other.gameObject) > 0)
		{
			iTween.Stop (other.gameObject);
		}
	}
}
