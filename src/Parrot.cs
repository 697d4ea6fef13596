/*
 * Drives the parrot: its body stays kinematic until the play delegate makes it dynamic, and the
 * stop delegate freezes it again. ChangeParrot swaps one old body part for its new version.
 */
using UnityEngine;

public class Parrot : MonoBehaviour {

	public GameObject EyesOld;
	public GameObject EyesNew;
	public GameObject ColorsOld;
	public GameObject ColorsNew;
	public GameObject BeakOld;
	public GameObject BeakNew;
	public GameObject FeatheOld;
	public GameObject FeatheNew;



	Rigidbody2D myRigidbody;

	public GameController myGameController;
	void Awake()
	{
		myRigidbody = gameObject.GetComponent<Rigidbody2D> ();
		// myGameController must already be assigned when Awake runs, since the subscriptions use
		// it at once.
		myGameController.ButtonPlayPressedDelegate += PlayButtonPressed;
		myGameController.StopButtonPressDelegate += StopButtonPressed;
	}

	public void ChangeParrot(ParrotChanges change)
	{
		// Any other ParrotChanges value falls through the switch and changes nothing.
		switch (change) 
		{
			case ParrotChanges.NewEyes:
				EyesOld.SetActive (false);
				EyesNew.SetActive (true);
				break;
			case ParrotChanges.NewColors:
				ColorsOld.SetActive (false);
				ColorsNew.SetActive (true);
				break;
			case ParrotChanges.NewBeak:
				BeakOld.SetActive (false);
				BeakNew.SetActive (true);
				break;
			case ParrotChanges.NewFeather:
				FeatheOld.SetActive (false);
				FeatheNew.SetActive (true);
				break;
		}
	}

	public void PlayButtonPressed()
	{
		myRigidbody.isKinematic = false;
	}
	public void StopButtonPressed()
	{
		myRigidbody.isKinematic = true;
	}
}
