/*
 * Reparents this object's parent under GridObject or CanvasObject as this object's collider
 * touches or leaves the object named GridCollider, so the whole parent group follows the grid
 * state.
 */
using UnityEngine;

public class GridItem : MonoBehaviour {

	public GameObject CanvasObject;
	public GameObject GridObject;

	void Awake () {

	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.gameObject.name == "GridCollider") 
		{
			gameObject.transform.parent.gameObject.transform.parent = CanvasObject.transform;
		}
	}
	public void OnCollisionEnter2D(Collision2D collision)
	{
		// Entering the grid moves this object's parent back under GridObject.
		if (collision.gameObject.name == "GridCollider") 
		{
			gameObject.transform.parent.gameObject.transform.parent = GridObject.transform;
		}
	}
}
