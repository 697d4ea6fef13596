/*
 * Runs one level's play state: the play delegate starts the run and the timer, a stop resets the
 * parrot and notifies subscribers, and a win opens the canvas in nextLevel and stops the timer.
 * Parrot subscribes to both delegates in its own Awake.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public delegate void ButtonPlayPressed();
	public CanvasManager myCanvasManager;
	public ButtonPlayPressed ButtonPlayPressedDelegate;
	public ButtonPlayPressed StopButtonPressDelegate;

	public bool IsPlayActive;

	public TimerController myTimer;

	public CanvasManager.Screens nextLevel;
	public PlayButtonPress PlayButtonPressObject;
	public Parrot myParrot;
	public Vector3 myParrotInitPosition;
	void Awake () 
	{
		ButtonPlayPressedDelegate += new ButtonPlayPressed (PlayButtonActivated);
		// The parrot's starting local position is stored once so every stop can put it back.
		myParrotInitPosition = myParrot.transform.localPosition;
		myCanvasManager = CanvasManager.Instance;
		myTimer = gameObject.GetComponent<TimerController>();	}

	void OnEnable (){
		myTimer.StartThisTimer ();
	}

	public void PlayButtonActivated()
	{
		IsPlayActive = true;
		myTimer.StartThisTimer ();
	}
	public void GameStoped()
	{
		IsPlayActive = false;
		ResetParrotPosition ();
		// Invoking this delegate calls Parrot.StopButtonPressed among its subscribers.
		StopButtonPressDelegate ();
	}
	public void GameWon()
	{
		CanvasManager.Instance.ShowScreen (nextLevel);
		myTimer.StopTimer ();
	}
	public void ResetParrotPosition()
	{
		myParrot.transform.localPosition= myParrotInitPosition;
		// The rotation is cleared too, since the parrot may have tipped over during the run.
		myParrot.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);
	}
}
