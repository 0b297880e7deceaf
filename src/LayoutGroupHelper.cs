/*
 * Sizes and places a page grid: Scale copies a reference RectTransform's size into the cell size,
 * Centering moves the object so its first cell is centred on the parent's origin, and
 * ArrangePageGrid pads the columns to centre them.
 */
using UnityEngine;
using UnityEngine.UI;
public class LayoutGroupHelper : MonoBehaviour {
	
	/*Only for PageGrid auto adjust the Size and position*/
	public bool ScaleOnStart;
	public bool CenteringOnStart;
	public RectTransform ScaleTransform;
	void Start ()
	{
		// Centering runs after scaling because its offset uses the new cell width;
		// CenteringOnStart may then run it again.
		if (ScaleOnStart && ScaleTransform != null)
		{
			Scale();
			Centering();
		}
		if (CenteringOnStart)
			Centering();
	}

	public void Scale()
	{
		GridLayoutGroup thisGroup = gameObject.GetComponent<GridLayoutGroup>();
		thisGroup.cellSize = new Vector2(ScaleTransform.rect.width,ScaleTransform.rect.height);
	}

	public void Centering()
	{
		GridLayoutGroup thisGroup = gameObject.GetComponent<GridLayoutGroup>();
		if (thisGroup == null)
		{
			Debug.Log("404 Grid Layout Group not found");
			return;
		}
		RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
		rectTransform.pivot = new Vector2(0,0.5f);
		// With the pivot on the left edge, a cell width of 200 and padding.left of 10 put that
		// edge at -110, so the first cell's centre lands at x 0.
		rectTransform.localPosition = new Vector3(0 - thisGroup.cellSize.x / 2 - thisGroup.padding.left, rectTransform.localPosition.y,0);
	}

	public void ArrangePageGrid()
	{
		RectTransform groupContainer = GetComponent<RectTransform>();
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		grid.startCorner = GridLayoutGroup.Corner.UpperLeft;
		grid.startAxis = GridLayoutGroup.Axis.Horizontal;
		grid.childAlignment = TextAnchor.UpperLeft;
		float contentLength = grid.constraintCount * grid.cellSize.x + (grid.constraintCount - 1) * grid.spacing.x;
		grid.padding.left = Mathf.CeilToInt((groupContainer.rect.width - contentLength)/2);
		grid.padding.right = Mathf.CeilToInt((groupContainer.rect.width - contentLength)/2);
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
}
