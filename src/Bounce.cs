/*
 * Pushes any body that hits this object along a direction set by the object's up axis, then plays
 * a short squash of UmbrellaTop. The bounced flag ignores further hits until the squash coroutine
 * clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bounce : MonoBehaviour {
	public GameObject UmbrellaTop;

	[SerializeField]
	private bool bounced;

	public float BounceValue = 1f;

	void Start () {
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		if (bounced == false) 
		{
			Debug.Log (" Bounce OnCollisionEnter2D");
			// Reflecting straight down across a surface whose normal is transform.up gives the
			// push direction: with up = (0,1,0) the result is (0,1,0), straight up, scaled by
			// BounceValue.
			Vector3 direction = Vector3.Reflect(Vector3.down, this.transform.up);
			collision.gameObject.GetComponent<Rigidbody2D>().AddForce(direction * BounceValue);
			StartCoroutine(Squize ());
			bounced = true;
		}
	}

	IEnumerator Squize()
	{
		// 13 frames of -0.01 flatten the top by 0.13 in y, then 13 frames restore it, about 26
		// frames before another bounce is accepted.
		int loop = 13;
		for (int i = 0; i < loop; i++) 
		{
			UmbrellaTop.transform.localScale = new Vector3 (UmbrellaTop.transform.localScale.x, UmbrellaTop.transform.localScale.y - 0.01f, UmbrellaTop.transform.localScale.z);
			yield return new WaitForEndOfFrame ();
		}
		for (int i = 0; i < loop; i++) 
		{
			UmbrellaTop.transform.localScale = new Vector3 (UmbrellaTop.transform.localScale.x, UmbrellaTop.transform.localScale.y + 0.01f, UmbrellaTop.transform.localScale.z);
			yield return new WaitForEndOfFrame ();
		}
		bounced = false;
	}
}
