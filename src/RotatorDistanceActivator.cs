using UnityEngine;

public class RotatorDistanceActivator : MonoBehaviour {

	[SerializeField]private Gear gear;

	[SerializeField]private Rotator.rotationDirection gearRotationDirection;

	private Collider2D myColider;

	[SerializeField]private GameObject Target;

	[SerializeField]private Animation myAnimation;

	// Use this for initialization
	void Start () {
		myColider = gameObject.GetComponent<Collider2D>();
		myColider.isTrigger = true;//default jog false, kad neiskistu kai ateis zmogelis
	}

	/// <summary>
	/// Only the assigned Target starts the gear; any other collider entering is ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) //jei misrojas nueina prie gears ar jo amuletu, jie suksis, animacija diesis
	{
		if(other.gameObject == Target.gameObject)
		{
			gear.SetRotationDirection(gearRotationDirection);
			gear.Rotate(true);
			myAnimation.Play();
		}
	}

	/// <summary>
	/// Leaving stops all tweens on the gear and the animation, whatever direction it was turning.
	/// </summary>
	void OnTriggerExit2D (Collider2D other) // jei nueina, suksimas nustoja, animacija nustoja
	{
		if(other.gameObject == Target.gameObject)
		{
			gear.StopTweens();
			myAnimation.Stop();
		}
	}
}
