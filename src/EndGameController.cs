/*
 * Reports a win to the assigned GameController when an object tagged Parrot enters this trigger.
 */
using UnityEngine;

public class EndGameController : MonoBehaviour {

	public GameController myGameController;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Parrot") 
		{
			myGameController.GameWon ();
		}
	}
}
