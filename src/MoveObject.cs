/*
 * Moves this object by moveValue with an iTween MoveAdd at speed, looping as movementType says.
 * The move can be driven by activatingGear turning, toggled by a mouse click, or started while
 * activatorTarget is inside this trigger and stopped when it leaves.
 */
using UnityEngine;
using System.Collections;

public class MoveObject : MonoBehaviour {
	[Range(0.01f, 150)]
	public float speed = 50;
	public Vector3 moveValue;
	public iTween.LoopType movementType;
	public Gear activatingGear;
	public GameObject activatorTarget;
	void Update()
	{
		if (activatingGear != null) 
		{
			// Move runs on every frame the gear turns, not only once, and any running tween is
			// stopped as soon as the gear stops.
			if (activatingGear.IsRotating () == true) 
			{
				Move ();
			} else if (activatingGear.IsRotating () == false) {
				StopTween ();
			}
		}


	}

	public void OnMouseDown()
	{
		// A click stops a running move, or starts one if none is running.
		if (iTween.Count (this.gameObject) > 0) 
		{
			StopTween ();
		}else 
			Move ();
	}

	void StopTween()
	{
		iTween.Stop (this.gameObject);
	}

	/// <summary>
	/// The offset is relative to the current position and only x and y are used; moveValue.z is
	/// ignored.
	/// </summary>
	public void Move()
	{
		Hashtable hash = new Hashtable();
		hash.Add("x",moveValue.x);
		hash.Add("y",moveValue.y);
		hash.Add("speed",speed);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("looptype", movementType);
		iTween.MoveAdd (this.gameObject, hash);
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		if (activatorTarget != null && other.gameObject == activatorTarget) 
		{
			Move ();
		}
	}

	public void OnTriggerExit2D(Collider2D other)
	{
		if (activatorTarget != null && other.gameObject == activatorTarget) 
		{
			StopTween ();
		}
	}

}
