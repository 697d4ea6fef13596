/*
 * Drives a built Level through its screens, play button, stop and goal triggers, countdown, belt,
 * umbrella and changer. Trigger and collision handlers are called by SendMessage rather than
 * through physics. Time moves only through Frames, at 0.125 per frame, so 8 frames make one
 * second. SceneTest.Angle reads the angles, and a negative value is a clockwise turn.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	readonly Level level;
	readonly Rigidbody2D body;
	/// <summary>
	/// The contact passed to the belt, umbrella and changer handlers; it is built around the
	/// parrot's object, so each handler sees the parrot as the other side.
	/// </summary>
	readonly Collision2D landing;

	public LevelTests ()
	{
		level = new Level (scene);
		body = level.parrot.GetComponent<Rigidbody2D> ();
		landing = new Collision2D (level.parrot.gameObject);
	}

	[Fact]
	public void EachScreenLeavesOnlyItsCanvasShown ()
	{
		CanvasManager screens = level.screens;
		screens.ShowCredits ();
		Assert.Equal ("CreditsCanvas", level.Shown ());
		screens.ShowGame ();
		Assert.Equal ("Level1Canvas", level.Shown ());
		screens.ShowLoser ();
		Assert.Equal ("LoserCanvas", level.Shown ());
		screens.ShowMenu ();
		Assert.Equal ("MenuCanvas", level.Shown ());
		screens.ShowScreen (CanvasManager.Screens.Game);
		Assert.Equal ("GameCanvas", level.Shown ());
		screens.ShowScreen (CanvasManager.Screens.level2);
		Assert.Equal ("Level2Canvas", level.Shown ());

		// The flag is set from Application.quitting, and the handler is removed before the assert
		// so it does not outlive this test.
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		screens.Exit ();
		Application.quitting -= quitting;
		Assert.True (quit);

		// A second CanvasManager is added after the first; one frame later it must be gone, with
		// Instance still the first one.
		CanvasManager second = Level.Add<CanvasManager> ("Second", scene);
		Frames (1);
		Assert.True (second == null);
		Assert.Same (screens, CanvasManager.Instance);
	}

	[Fact]
	public void PlayButtonStartsTheRunAndOneCountdown ()
	{
		level.screens.ShowGame ();
		level.playButton.ButtonPressed ();
		Assert.False (body.isKinematic);
		Assert.True (level.game.IsPlayActive);
		Frames (8);
		// Eight frames, one second, leave the indicator at -12 degrees, a clockwise turn.
		Assert.Equal (-12, Angle (level.timer.Indicator), 3);
	}

	[Fact]
	public void OnlyTheParrotEndsTheRunAndGoesBackUpright ()
	{
		level.screens.ShowGame ();
		level.playButton.ButtonPressed ();
		Transform parrot = level.parrot.transform;
		parrot.localPosition = new Vector3 (50, -80);
		parrot.localRotation = Quaternion.Euler (0, 0, 40);
		// The changer's collider reaching stop must not end the run: x stays at the 50 set above.
		level.stop.gameObject.SendMessage ("OnTriggerEnter2D", level.changer.GetComponent<Collider2D> ());
		Assert.Equal (50, parrot.localPosition.x);
		// The parrot's collider does end it: the parrot goes back to (-300, 200) with no turn, is
		// made kinematic, and play ends.
		level.stop.gameObject.SendMessage ("OnTriggerEnter2D", level.parrot.GetComponent<Collider2D> ());
		Assert.Equal (new Vector3 (-300, 200), parrot.localPosition);
		Assert.Equal (0, Angle (parrot), 3);
		Assert.True (body.isKinematic);
		Assert.False (level.game.IsPlayActive);
	}

	[Fact]
	public void OnlyTheParrotWinsAndTheCountdownStops ()
	{
		level.screens.ShowGame ();
		// Only the parrot's collider at the goal moves on from Level1Canvas to Level2Canvas; 16
		// frames, two seconds, later the indicator must be back at 0.
		level.goal.gameObject.SendMessage ("OnTriggerEnter2D", level.changer.GetComponent<Collider2D> ());
		Assert.Equal ("Level1Canvas", level.Shown ());
		level.goal.gameObject.SendMessage ("OnTriggerEnter2D", level.parrot.GetComponent<Collider2D> ());
		Assert.Equal ("Level2Canvas", level.Shown ());
		Frames (16);
		Assert.Equal (0, Angle (level.timer.Indicator), 3);
	}

	[Fact]
	public void TimerTicksEachSecondUntilTheLoserScreen ()
	{
		// With StartTime 10, 24 frames are three seconds, and -108 degrees is three steps of 36, a
		// tenth of a full turn each.
		level.timer.StartTime = 10;
		level.screens.ShowGame ();
		Frames (24);
		Assert.Equal (-108, Angle (level.timer.Indicator), 3);
		// After StopTimer the indicator is upright again within one second.
		level.timer.StopTimer ();
		Frames (8);
		Assert.Equal (0, Angle (level.timer.Indicator), 3);
		level.timer.StartThisTimer ();
		// After StartThisTimer, 79 frames are 9.875 seconds, still under StartTime, so the game
		// canvas stays; the 80th frame reaches 10 and must show LoserCanvas with timeElapsed set.
		Frames (79);
		Assert.Equal ("Level1Canvas", level.Shown ());
		Frames (1);
		Assert.Equal ("LoserCanvas", level.Shown ());
		Assert.True (level.timer.timeElapsed);
		Frames (16);
		Assert.Equal (0, Angle (level.timer.Indicator), 3);
	}

	[Fact]
	public void BeltMovesTheBodyTheWayItsGearsTurn ()
	{
		level.screens.ShowGame ();
		Transform parrot = level.parrot.transform;
		// With only gearOne turning, one second on the belt leaves the parrot at x -302.
		level.gearOne.Rotate ();
		level.belt.gameObject.SendMessage ("OnCollisionEnter2D", landing);
		Frames (8);
		Assert.Equal (-302, parrot.localPosition.x, 3);

		// Turning gearTwo clockwise as well keeps x at -302 through the next second.
		level.gearTwo.SetRotationDirection (Rotator.rotationDirection.Clockwise);
		level.gearTwo.Rotate ();
		level.belt.gameObject.SendMessage ("OnCollisionStay2D", landing);
		Frames (8);
		Assert.Equal (-302, parrot.localPosition.x, 3);

		// With gearOne stopped and only gearTwo turning, the parrot moves 2 the other way, back to
		// -300.
		level.gearOne.StopTweens ();
		level.belt.gameObject.SendMessage ("OnCollisionStay2D", landing);
		Frames (8);
		Assert.Equal (-300, parrot.localPosition.x, 3);

		// After OnCollisionExit2D the belt must not move the parrot, even just after a stay
		// message.
		level.belt.gameObject.SendMessage ("OnCollisionStay2D", landing);
		level.belt.gameObject.SendMessage ("OnCollisionExit2D", landing);
		Frames (8);
		Assert.Equal (-300, parrot.localPosition.x, 3);
	}

	[Fact]
	public void UmbrellaPushesUpOnceWhileItsTopSquashes ()
	{
		level.screens.ShowGame ();
		level.playButton.ButtonPressed ();
		Transform top = level.umbrella.UmbrellaTop.transform;
		// The second contact comes 12 frames (1.5 seconds) after the first, while the top is still
		// squashed at 0.87; the force stays at 300 up, so it added no push.
		level.umbrella.gameObject.SendMessage ("OnCollisionEnter2D", landing);
		Frames (12);
		level.umbrella.gameObject.SendMessage ("OnCollisionEnter2D", landing);
		Assert.Equal (0, body.totalForce.x, 3);
		Assert.Equal (300, body.totalForce.y, 3);
		Assert.Equal (0.87f, top.localScale.y, 3);
		// Fourteen more frames bring the top back to a y scale of 1, and only then does a new
		// contact add another 300, for 600.
		Frames (14);
		Assert.Equal (1, top.localScale.y, 3);
		level.umbrella.gameObject.SendMessage ("OnCollisionEnter2D", landing);
		Assert.Equal (600, body.totalForce.y, 3);
	}

	[Fact]
	public void ChangerChangesTheParrotAndPushesItOut ()
	{
		level.screens.ShowGame ();
		level.playButton.ButtonPressed ();
		// One contact swaps the eyes but keeps BeakOld shown, and pushes with 50000 along x and
		// nothing along y.
		level.changer.gameObject.SendMessage ("OnCollisionEnter2D", landing);
		Assert.False (level.parrot.EyesOld.activeSelf);
		Assert.True (level.parrot.EyesNew.activeSelf);
		Assert.True (level.parrot.BeakOld.activeSelf);
		Assert.Equal (50000, body.totalForce.x, 3);
		Assert.Equal (0, body.totalForce.y, 3);
	}
}
