/*
 * Fills its own rect with itemCount prefab copies in a grid of columnCount columns, scaling rows
 * so each item keeps the prefab's aspect at column width, and resizes the container to fit all
 * rows.
 */
using UnityEngine;


public class ScrollableList : MonoBehaviour {
	
	public GameObject itemPrefab;
	public int itemCount = 10;
	public int columnCount = 1;


	void Start()
	{
		RectTransform rowRectTransform = itemPrefab.GetComponent<RectTransform> ();
		RectTransform container = gameObject.GetComponent<RectTransform> ();

		float width = container.rect.width / columnCount;

		float ratio = width / rowRectTransform.rect.width;

		float height = rowRectTransform.rect.height * ratio;

		// Rounds up: 10 items in 3 columns give 3 rows plus 1, so 4.
		int rowCount = itemCount / columnCount;
		if (itemCount % columnCount > 0)
			rowCount++;
		float scrollHeight = height * (rowCount);

		// update the scrollWindow size to support number of elements
		container.offsetMin = new Vector2(container.offsetMin.x, -scrollHeight/2);
		container.offsetMax = new Vector2(container.offsetMax.x, scrollHeight/2);

		int j = 0;
		for (int i = 0; i < itemCount; i++) {
			// j becomes 1 on the first item, so row j spans from the top minus j heights up to the
			// top minus j-1 heights.
			if ((i % columnCount) == 0) 
				j++;

			GameObject newItem = Instantiate (itemPrefab);
			newItem.name = gameObject.name + " item at (" + i + "," + j + ")";
			newItem.transform.parent = gameObject.transform;

			RectTransform rectTransform = newItem.GetComponent<RectTransform>();

			float x = -container.rect.width / 2 + width * (i % columnCount);
			float y = container.rect.height / 2 - height * j;

			rectTransform.offsetMin = new Vector2(x,y);
			x = rectTransform.offsetMin.x + width;
			y = rectTransform.offsetMin.y + height;
			rectTransform.offsetMax = new Vector2(x,y);

		}

	}
}
