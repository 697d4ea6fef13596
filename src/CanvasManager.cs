/*
 * Switches the game's UI between menu, credits, loser, game and per-level canvases by hiding all
 * of them and enabling one. The first CanvasManager to wake becomes the shared instance and
 * survives scene loads, while later copies destroy their own GameObject. Buttons call the Show
 * methods, and GameController calls ShowScreen with the level it is set to open next.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
	/// <summary>
	/// The order is load-bearing: ShowScreen maps a level value to Levels[value - level], so level is
	/// 0 and level6 is 5.
	/// </summary>
	public enum Screens{Game,Menu,Credits,level, level2,level3,level4,level5,level6,loser};

    private static CanvasManager instance;

	public Canvas GameCanvas;
	public Canvas MenuCanvas;
	public Canvas CreditsCanvas;
	public Canvas LoserCanvas;
	public Canvas[] Levels;

	private CanvasManager(){}

	/// <summary>
	/// The Canvas fields are only filled on the scene object that Awake registered, so callers rely
	/// on that object having woken first.
	/// </summary>
	public static CanvasManager Instance
	{
		get 
		{
			if (instance == null) 
			{
				instance = new CanvasManager ();
			}
			return instance;
		}
	}
	void Awake(){

		// The first instance wins; any duplicate from a reloaded scene removes its whole
		// GameObject and stops before DontDestroyOnLoad.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}

	public void Exit()
	{
		Application.Quit ();
	}

	public void ShowCredits()
	{
		ShowScreen (Screens.Credits);
	}
	public void ShowMenu()
	{
		ShowScreen (Screens.Menu);
	}
	public void ShowLoser()
	{
		ShowScreen (Screens.loser);
	}
 	/// <summary>
 	/// ShowGame opens the first level canvas, Levels[0], not GameCanvas.
 	/// </summary>
 	public void ShowGame()
	{
		ShowScreen (Screens.level);
	}
	/// <summary>
	/// Every canvas is turned off before one is turned on, so exactly the chosen screen is left
	/// visible.
	/// </summary>
	public void ShowScreen(Screens screen)
	{
			MenuCanvas.gameObject.SetActive (false);
			GameCanvas.gameObject.SetActive (false);
			CreditsCanvas.gameObject.SetActive (false);
			LoserCanvas.gameObject.SetActive (false);
			foreach (Canvas canv in Levels) 
			{
				canv.gameObject.SetActive (false);
			}

			if (screen == Screens.Menu) {
				MenuCanvas.gameObject.SetActive (true);
			} else if (screen == Screens.Credits) {
				CreditsCanvas.gameObject.SetActive (true);
			} else if(screen == Screens.loser){
				LoserCanvas.gameObject.SetActive(true);
			} else if(screen == Screens.Game){
				GameCanvas.gameObject.SetActive(true);
			} else {
				// Every remaining value is a level: Screens.level3 - Screens.level = 2, so level3
				// shows Levels[2].
				Levels[screen - Screens.level].gameObject.SetActive(true);
			}
	}
}
