/*
 * Builds single components on the inactive scene root and sets their fields, then activates the
 * root so they start as in a loaded scene. It checks a scroll rect's jumps to its ends, a grid
 * list's layout, a rope line between two bodies and a fading flash.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ListTests : SceneTest
{
	[Fact]
	public void ScrollStartsAtTheRightEndAndJumpsToTheEnds ()
	{
		ScrollScrollRect scroller = Level.Add<ScrollScrollRect> ("Parts", scene);
		scroller.Scroll = scroller.gameObject.AddComponent<ScrollRect> ();
		Scrollbar scrollbar = scroller.Scroll.horizontalScrollbar = Level.Add<Scrollbar> ("Scrollbar", scene);
		// Activation comes after every field is set, so the components start with them in place.
		scene.SetActive (true);
		Frames (1);
		// After one frame the scrollbar sits at 1, the right end; ScrollLeft and ScrollRight set
		// it to 0 and back to 1.
		Assert.Equal (1, scrollbar.value);
		scroller.ScrollLeft ();
		Assert.Equal (0, scrollbar.value);
		scroller.ScrollRight ();
		Assert.Equal (1, scrollbar.value);
	}

	[Fact]
	public void TenItemsInThreeColumnsFillFourRows ()
	{
		ScrollableList list = Level.Add<ScrollableList> ("List", scene);
		RectTransform container = (RectTransform)list.transform;
		container.sizeDelta = new Vector2 (600, 100);
		GameObject prefabs = Level.Make ("Prefabs", scene);
		// The prefab sits under an inactive holder outside the list, so all ten children of the
		// container are made by the list.
		prefabs.SetActive (false);
		list.itemPrefab = Level.Make ("Item", prefabs);
		((RectTransform)list.itemPrefab.transform).sizeDelta = new Vector2 (100, 50);
		list.columnCount = 3;
		scene.SetActive (true);
		Frames (1);
		// Ten items in three columns need four rows. A height of 400 gives each row 100, and the
		// 600 width gives each column 200, the size the last item must get instead of the prefab's
		// 100 by 50.
		Assert.Equal (400, container.rect.height);
		Assert.Equal (10, container.childCount);
		RectTransform last = (RectTransform)container.GetChild (9);
		Assert.Equal ("List item at (9,4)", last.gameObject.name);
		Assert.Equal (new Vector2 (-300, -200), last.offsetMin);
		Assert.Equal (new Vector2 (200, 100), last.sizeDelta);
	}

	[Fact]
	public void RopeRunsFromBodyToBody ()
	{
		RopeHolder rope = Level.Add<RopeHolder> ("Rope", scene);
		rope.BodyFrom = Level.Add<Rigidbody> ("From", scene);
		rope.BodyTo = Level.Add<Rigidbody> ("To", scene);
		rope.BodyTo.transform.localPosition = new Vector3 (3, 4);
		scene.SetActive (true);
		rope.CreateLine ();
		LineRenderer line = rope.GetComponent<LineRenderer> ();
		// With From at the origin and To at (3, 4), the line's two points are the two bodies'
		// positions.
		Assert.Equal (Vector3.zero, line.GetPosition (0));
		Assert.Equal (new Vector3 (3, 4), line.GetPosition (1));
	}

	[Fact]
	public void FlashFadesOutThenHides ()
	{
		GameObject flash = Level.Make ("Flash", scene);
		TweenAlpha tween = flash.AddComponent<TweenAlpha> ();
		tween.FlashImage = flash.AddComponent<Image> ();
		tween.FlashImageGameobject = flash;
		scene.SetActive (true);
		// One second in, alpha is halfway at 0.5 and the flash still shows; after two seconds
		// alpha is 0 and the object is hidden.
		Frames (8);
		Assert.Equal (0.5f, tween.FlashImage.color.a, 3);
		Assert.True (flash.activeSelf);
		Frames (8);
		Assert.Equal (0, tween.FlashImage.color.a, 3);
		Assert.False (flash.activeSelf);
	}
}
