using UnityEngine;
using UnityEngine.UI;

public class TweenAlpha : MonoBehaviour {

	public Image FlashImage;
	public GameObject FlashImageGameobject;

	[Range(0.5f,10f)]
	public float duration = 2f;//laikas
	private float startTime;

	void OnEnable () {
		startTime = Time.time;
	}

	/// <summary>
	/// The image fades from opaque to clear over duration seconds, and then its object hides.
	/// </summary>
	void Update () {
		float fade = (Time.time - startTime) / duration;
		Color color = FlashImage.color;
		color.a = Mathf.Clamp01 (1 - fade);
		FlashImage.color = color;
		if (fade >= 1) {
			FlashImageGameobject.SetActive (false);
		}
	}
}
