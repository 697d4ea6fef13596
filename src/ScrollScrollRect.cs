/*
 * Starts the horizontal scrollbar at its right end; each scroll call moves by the full 0 to 1
 * range, jumping between ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollScrollRect : MonoBehaviour {

	public ScrollRect Scroll;

	void Start()
	{
		Scroll.horizontalScrollbar.value = 1;
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void ScrollLeft()
	{
		Scroll.horizontalScrollbar.value -= 1;
	}

	public void ScrollRight()
	{
		Scroll.horizontalScrollbar.value += 1;
	}
}
