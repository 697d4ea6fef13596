using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scenes would hold: the screens and one level, with their
/// inspector fields set, under a root that is inactive until all is set, as a scene loads.
/// </summary>
public class Level
{
	public CanvasManager screens;
	public GameController game;
	public TimerController timer;
	public PlayButtonPress playButton;
	public Parrot parrot;
	public Bounce umbrella;
	public ParrotChanger changer;
	public Gear gearOne, gearTwo;
	public ConveyorBelt belt;
	public GameStopCollider stop;
	public EndGameController goal;

	public Level (GameObject root)
	{
		root.SetActive (false);
		screens = Add<CanvasManager> ("Canvases", root);
		screens.GameCanvas = Add<Canvas> ("GameCanvas", root);
		screens.MenuCanvas = Add<Canvas> ("MenuCanvas", root);
		screens.CreditsCanvas = Add<Canvas> ("CreditsCanvas", root);
		screens.LoserCanvas = Add<Canvas> ("LoserCanvas", root);
		screens.Levels = new[] { Add<Canvas> ("Level1Canvas", root), Add<Canvas> ("Level2Canvas", root) };
		foreach (Canvas canvas in new[] { screens.GameCanvas, screens.CreditsCanvas, screens.LoserCanvas, screens.Levels[0], screens.Levels[1] })
			canvas.gameObject.SetActive (false);

		GameObject level = screens.Levels[0].gameObject;
		game = Add<GameController> ("GameController", level);
		timer = game.gameObject.AddComponent<TimerController> ();
		timer.Indicator = Add<Image> ("Dial", game.gameObject);
		game.nextLevel = CanvasManager.Screens.level2;

		parrot = Add<Parrot> ("Parrot", level);
		parrot.gameObject.tag = "Parrot";
		parrot.gameObject.AddComponent<Rigidbody2D> ().isKinematic = true;
		parrot.gameObject.AddComponent<Collider2D> ();
		parrot.transform.localPosition = new Vector3 (-300, 200);
		parrot.myGameController = game;
		foreach (string part in new[] { "Eyes", "Colors", "Beak", "Feathe" })
			foreach (string look in new[] { "Old", "New" }) {
				GameObject child = Make (part + look, parrot.gameObject);
				child.SetActive (look == "Old");
				Set (parrot, part + look, child);
			}
		game.myParrot = parrot;

		playButton = Add<PlayButtonPress> ("PlayButton", level);
		playButton.myGameController = game;
		game.PlayButtonPressObject = playButton;

		umbrella = Add<Bounce> ("Umbrella", level);
		umbrella.UmbrellaTop = Make ("UmbrellaTop", umbrella.gameObject);
		umbrella.BounceValue = 300;

		changer = Add<ParrotChanger> ("ParrotChanger", level);
		changer.gameObject.AddComponent<Collider2D> ();
		changer.TopCollider = Add<Collider2D> ("TopCollider", changer.gameObject).gameObject;
		changer.ChangesList = new List<ParrotChanges> { ParrotChanges.NewEyes };
		changer.ComingOutDirection = Direction.Right;

		gearOne = MakeGear ("GearOne", level);
		gearTwo = MakeGear ("GearTwo", level);
		belt = Add<ConveyorBelt> ("ConveyorBelt", level);
		belt.GearOne = gearOne;
		belt.GearTwo = gearTwo;

		stop = Add<GameStopCollider> ("GameStopCollider", level);
		stop.myGameController = game;
		goal = Add<EndGameController> ("Goal", level);
		goal.myGameController = game;
		root.SetActive (true);
	}

	/// <summary>
	/// The name of the canvas that shows, as the player sees it.
	/// </summary>
	public string Shown ()
	{
		return string.Join (", ", screens.transform.parent.gameObject.GetComponentsInChildren<Canvas> ().Select (canvas => canvas.gameObject.name));
	}

	public static Gear MakeGear (string name, GameObject parent)
	{
		GameObject gear = Make (name, parent);
		gear.AddComponent<Rotator> ();
		gear.AddComponent<Collider2D> ().isTrigger = true;
		return gear.AddComponent<Gear> ();
	}

	public static GameObject Make (string name, GameObject parent)
	{
		GameObject gameObject = new GameObject (name, typeof (RectTransform));
		gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	public static T Add<T> (string name, GameObject parent) where T : Component
	{
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Sets an inspector field, private ones too, as the editor would.
	/// </summary>
	public static void Set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}
}
