/*
 * Links gear1 and gear2 with a chain drawn by a TileAnimation. Awake finds the animator and its up
 * and down chain images by name. RelocateChains rotates the animator to point from gear1 to gear2
 * and sizes its width from their screen distance. ActivateGears passes rotation along the chain in
 * the same direction, unlike meshing gears. GearHingeSingleton sets the gears before laying out
 * the chain.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearHinge : MonoBehaviour {
	public Gear gear1;
	public Gear gear2;

	public Camera camera;
	public Image upChain;
	public Image downChain;
	public TileAnimation tileAnimator;


	public void Awake()
	{
		if(tileAnimator == null)
		{
			tileAnimator = GetComponentInChildren<TileAnimation>();
		}
		Image[] images = tileAnimator.GetComponentsInChildren<Image> ();
		foreach (Image img in images) {
			if (img.gameObject.name == "pasekKlinowy up") {
				upChain = img;
			}
			if (img.gameObject.name == "pasekKlinowy down") {
				downChain = img;
			}
		}
		camera = Camera.main;
	}

	[ContextMenu("RelocateChains")]
	public void RelocateChains()
	{
		// Only the direction is used for the angle; distanceInWorld feeds just the log line.
		Vector3 direction =  gear2.transform.position - gear1.transform.position;
		direction.Normalize ();
		float distanceInWorld = Vector3.Distance (gear2.transform.position, gear1.transform.position);
		Debug.Log ("diff in world:" + distanceInWorld +" * rPPUMAGIC "+(GearHingeSingleton.GetInstance ().globalCanvas.referencePixelsPerUnit * distanceInWorld) * GearHingeSingleton.GetInstance ().globalCanvas.scaleFactor +" *scalefactor"+distanceInWorld*GearHingeSingleton.GetInstance ().globalCanvas.scaleFactor);
		// Angle from gear1 toward gear2: with gear2 straight above gear1 the direction is (0,1),
		// giving 90 degrees.
		float angle = Mathf.Atan2 (direction.y, direction.x)*Mathf.Rad2Deg;
		tileAnimator.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));

		RectTransform tmpRectTransform = tileAnimator.GetRectTransform ();
		Vector2 G1ScreenPos = camera.WorldToScreenPoint (gear1.transform.position);
		Vector2 G2ScreenPos = camera.WorldToScreenPoint (gear2.transform.position);
		float distance = Vector2.Distance (G1ScreenPos,G2ScreenPos);
		// The width is d/10 - (d/10)*scaleFactor: a screen distance of 400 with scaleFactor 0.5
		// gives 40 - 20 = 20.
		distance /= 10;
		Debug.Log ("distance "+distance+ " * scalefactor" + (distance) * GearHingeSingleton.GetInstance ().globalCanvas.scaleFactor+ " END ");
		tmpRectTransform.sizeDelta = new Vector2 ((distance)-(distance)*GearHingeSingleton.GetInstance ().globalCanvas.scaleFactor,  tmpRectTransform.sizeDelta.y);

	}
	public void ActivateGears()
	{
		// A turning gear hands its own direction to the other and starts it with Rotate(false), so
		// the chain animation is not restarted.
		if (gear1.IsRotating ()) 
		{

			gear2.SetRotationDirection(gear1.GetRotation());
			gear2.Rotate (false);
		}
		if (gear2.IsRotating ()) 
		{
			gear1.SetRotationDirection(gear2.GetRotation());
			gear1.Rotate (false);
		}
	}

	public void SetGears(Gear g1,Gear g2)
	{
		gear1 = g1;
		gear2 = g2;
	}

	/// <summary>
	/// The new animator is a child of this hinge and is pointed back at it.
	/// </summary>
	public void SpawnTileAnimator()
	{
		tileAnimator = Instantiate(GearHingeSingleton.GetInstance ().TiltAnimatorPrefab, transform).GetComponent<TileAnimation> ();
		tileAnimator.gearHinge = this;
	}

}
