using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GearTests : SceneTest
{
	readonly Gear gear;

	public GearTests ()
	{
		gear = Level.MakeGear ("Gear", scene);
	}

	static TileAnimation Chains (GameObject parent)
	{
		TileAnimation chains = Level.Add<TileAnimation> ("Chains", parent);
		chains.upSprite = Level.Add<Image> ("pasekKlinowy up", chains.gameObject);
		chains.downSprite = Level.Add<Image> ("pasekKlinowy down", chains.gameObject);
		chains.upSprite.rectTransform.sizeDelta = chains.downSprite.rectTransform.sizeDelta = new Vector2 (1, 0.2f);
		chains.scrollSpeed = 4;
		return chains;
	}

	[Fact]
	public void GearTurnsItsChainsAndStartsATouchingGearTheOtherWay ()
	{
		TileAnimation chains = Chains (scene);
		chains.transform.localPosition = new Vector3 (10, 5);
		Level.Set (gear, "tileAnimator", chains);
		Gear touching = Level.MakeGear ("Touching", scene);
		Gear behind = Level.MakeGear ("Behind", scene);
		behind.gameObject.layer = 1;
		scene.SetActive (true);
		gear.Rotate ();
		Frames (8);
		Assert.Equal (40, Angle (gear), 2);
		Assert.Equal (-4, chains.upSprite.transform.localPosition.x, 3);
		chains.StopChains ();
		Frames (1);
		Assert.Equal (-3, GameObject.Find ("pasekKlinowy up(Clone)").transform.localPosition.x, 3);
		Assert.Equal (-5, GameObject.Find ("pasekKlinowy down(Clone)").transform.localPosition.x, 3);

		gear.gameObject.SendMessage ("OnTriggerStay2D", touching.GetComponent<Collider2D> ());
		gear.gameObject.SendMessage ("OnTriggerStay2D", behind.GetComponent<Collider2D> ());
		Assert.True (touching.IsRotating ());
		Assert.Equal (Rotator.rotationDirection.Clockwise, touching.GetRotation ());
		Assert.False (behind.IsRotating ());
	}

	[Fact]
	public void DragFromGearToGearChainsThemToTurnTogether ()
	{
		GearHingeSingleton manager = Level.Add<GearHingeSingleton> ("GearManager", scene);
		manager.globalCanvas = Level.Add<Canvas> ("Canvas", scene);
		manager.globalCanvas.scaleFactor = 0.5f;
		Level.Add<Camera> ("Main Camera", scene).gameObject.tag = "MainCamera";
		GearHingeSpawner spawner = Level.Add<GearHingeSpawner> ("Spawner", scene);
		Gear second = Level.MakeGear ("Second", scene);
		second.transform.localPosition = new Vector3 (0, 4);
		TileAnimation chains = Chains (gear.gameObject);
		chains.gameObject.SetActive (false);
		Level.Set (gear, "tileAnimator", chains);
		GameObject prefabs = Level.Make ("Prefabs", scene);
		prefabs.SetActive (false);
		manager.TiltAnimatorPrefab = Chains (prefabs).gameObject;
		scene.SetActive (true);

		spawner.OnBeginDrag (new PointerEventData { pointerEnter = Level.Make ("Teeth", gear.gameObject) });
		spawner.OnEndDrag (new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = Level.Make ("Teeth", second.gameObject) } });
		GearHinge hinge = gear.GetComponent<GearHinge> ();
		Assert.Same (chains, hinge.tileAnimator);
		Assert.Same (chains.upSprite, hinge.upChain);
		Assert.Equal (90, Angle (chains), 3);
		Assert.Equal (12, chains.GetRectTransform ().sizeDelta.x, 3);

		gear.SetRotationDirection (Rotator.rotationDirection.Clockwise);
		gear.Rotate ();
		Assert.True (second.IsRotating ());
		Assert.Equal (Rotator.rotationDirection.Clockwise, second.GetRotation ());

		hinge.SpawnTileAnimator ();
		Assert.Same (hinge.transform, hinge.tileAnimator.transform.parent);
		Assert.Same (hinge, hinge.tileAnimator.gearHinge);
	}

	[Fact]
	public void MoveObjectMovesWithItsGearItsClickAndItsActivator ()
	{
		MoveObject lift = Level.Add<MoveObject> ("Lift", scene);
		lift.moveValue = new Vector3 (0, 4);
		lift.speed = 8;
		lift.activatingGear = gear;
		Collider2D target = Level.Add<Collider2D> ("Target", scene);
		scene.SetActive (true);
		gear.Rotate ();
		Frames (3);
		Assert.Equal (2, lift.transform.localPosition.y, 3);
		gear.StopTweens ();
		Frames (2);
		Assert.Equal (0, iTween.Count (lift.gameObject));
		Assert.Equal (2, lift.transform.localPosition.y, 3);

		lift.activatingGear = null;
		Level.MakeGear ("Other", scene).Rotate ();
		lift.gameObject.SendMessage ("OnMouseDown");
		Assert.Equal (1, iTween.Count (lift.gameObject));
		lift.gameObject.SendMessage ("OnMouseDown");
		Assert.Equal (0, iTween.Count (lift.gameObject));

		lift.activatorTarget = target.gameObject;
		lift.gameObject.SendMessage ("OnTriggerEnter2D", gear.GetComponent<Collider2D> ());
		Assert.Equal (0, iTween.Count (lift.gameObject));
		lift.gameObject.SendMessage ("OnTriggerEnter2D", target);
		Assert.Equal (1, iTween.Count (lift.gameObject));
		lift.gameObject.SendMessage ("OnTriggerExit2D", target);
		Assert.Equal (0, iTween.Count (lift.gameObject));
	}

	[Fact]
	public void TargetNearbyTurnsTheGearAndPlaysTheAnimation ()
	{
		RotatorDistanceActivator activator = Level.Add<RotatorDistanceActivator> ("Activator", scene);
		activator.gameObject.AddComponent<Collider2D> ();
		Animation animation = activator.gameObject.AddComponent<Animation> ();
		Collider2D target = Level.Add<Collider2D> ("Target", scene);
		Level.Set (activator, "gear", gear);
		Level.Set (activator, "gearRotationDirection", Rotator.rotationDirection.Clockwise);
		Level.Set (activator, "Target", target.gameObject);
		Level.Set (activator, "myAnimation", animation);
		scene.SetActive (true);
		Frames (1);
		Assert.True (activator.GetComponent<Collider2D> ().isTrigger);
		activator.gameObject.SendMessage ("OnTriggerEnter2D", gear.GetComponent<Collider2D> ());
		Assert.False (gear.IsRotating ());
		activator.gameObject.SendMessage ("OnTriggerEnter2D", target);
		Assert.True (gear.IsRotating ());
		Assert.Equal (Rotator.rotationDirection.Clockwise, gear.GetRotation ());
		Assert.True (animation.isPlaying);
		activator.gameObject.SendMessage ("OnTriggerExit2D", target);
		Assert.False (gear.IsRotating ());
		Assert.False (animation.isPlaying);
	}
}
