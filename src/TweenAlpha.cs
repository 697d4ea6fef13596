using UnityEngine;
using UnityEngine.UI;

public class TweenAlpha : MonoBehaviour {

	public Image FlashImage;
	public GameObject FlashImageGameobject;

	[Range(0.5f,10f)]
	public float duration = 2f;//laikas
	private float startTime;

	void Update () {
	}
}
