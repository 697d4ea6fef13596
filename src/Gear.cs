/*
 * Wraps a child Rotator and, optionally, a TileAnimation chain for a gear. Rotate starts the
 * rotator and moves the chain opposite to the gear's direction. While turning, a gear starts any
 * idle Rotator it overlaps on the same layer in the opposite direction, like meshing teeth, so
 * motion spreads through touching gears one physics step at a time.
 */
using UnityEngine;

public class Gear : MonoBehaviour {

	[SerializeField] private Rotator rotator;
	[SerializeField] private TileAnimation tileAnimator;


	void Awake(){
		// Awake replaces any Rotator assigned in the Inspector with the first one found on this
		// object or its children.
		rotator = gameObject.GetComponentInChildren<Rotator> ();
	}

	[ContextMenu("Rotate")]
	public void InspectorRotate()
	{
		Rotate ();
	}

	public TileAnimation TileAnimator
	{
		get
		{
			return tileAnimator;
		}
	}

	public void Rotate(bool activateTileAnimator = true)
	{
		rotator.InitRotate ();
		// GearHinge passes false here so a chain-driven gear turns without also playing its own
		// chain animation.
		if (activateTileAnimator == true && tileAnimator != null && tileAnimator.isActiveAndEnabled) 
		{
			tileAnimator.MoveChains (GetRotation () == Rotator.rotationDirection.CounterClockwise ? Rotator.rotationDirection.Clockwise : Rotator.rotationDirection.CounterClockwise);
		}
	}

	public void ActivateTileAnimatorObject(bool origin)
	{
		tileAnimator.gameObject.SetActive (true);
	}

	public void SetRotationDirection(Rotator.rotationDirection origin)
	{
		rotator.SetRotationDirection (origin);
	}

	public void StopTweens()
	{
		rotator.StopTweens ();
	}
	public bool IsRotating()
	{
		return rotator.GetIsRotating ();
	}
	public Rotator.rotationDirection GetRotation()
	{
		return rotator.GetRotationDirection ();
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.layer == gameObject.layer) 
		{
			Rotator tmpRotator = other.gameObject.GetComponent<Rotator> ();
			if(tmpRotator != null && !tmpRotator.GetIsRotating() && rotator.GetIsRotating())
			{
				Debug.Log("collider and my rotator :" +  tmpRotator.GetIsRotating() + rotator.GetIsRotating());
				// Meshing gears spin against each other: a counter-clockwise gear starts its
				// neighbour clockwise, and the other way round.
				tmpRotator.SetRotationDirection(rotator.GetRotationDirection() == Rotator.rotationDirection.CounterClockwise ? Rotator.rotationDirection.Clockwise : Rotator.rotationDirection.CounterClockwise); 
				tmpRotator.InitRotate ();
			}
		}
	}
}
