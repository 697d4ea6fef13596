/*
 * Stops the run through the assigned GameController, resetting the parrot, when an object tagged
 * Parrot enters this trigger.
 */
using UnityEngine;

public class GameStopCollider : MonoBehaviour {
	public GameController myGameController;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Parrot") 
		{
			myGameController.GameStoped ();
		}
	}
}
