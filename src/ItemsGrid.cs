/*
 * Rearranges the GridLayoutGroup on this object: one method spreads the columns across the
 * container by widening spacing, the other centres them with equal side padding. Both then toggle
 * the object off and on so the layout rebuilds with the new values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ItemsGrid : MonoBehaviour {

	[HideInInspector]
	public GridLayoutGroup _thisGroup;
	void Awake()
	{
		// Cached for HorizonalDistribute; Centering looks the component up again itself.
		_thisGroup = gameObject.GetComponent<GridLayoutGroup>();
		if (_thisGroup == null)
		{
			Debug.Log("404 GridLayoutGroup not found");
		}
	}

	public void HorizonalDistribute()
	{
		RectTransform groupContainer = GetComponent<RectTransform>();
		_thisGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
		_thisGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
		_thisGroup.childAlignment = TextAnchor.UpperLeft;
		// Container 400 and 3 cells of 100 give spacing 50; a constraintCount of 1 divides by one.
		_thisGroup.spacing = new Vector2((groupContainer.rect.width - (_thisGroup.constraintCount * _thisGroup.cellSize.x)) / Mathf.Max(1, _thisGroup.constraintCount - 1), _thisGroup.spacing.y);
		_thisGroup.padding.left = 0;_thisGroup.padding.right = 0;
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
	public void Centering()
	{
		RectTransform groupContainer = GetComponent<RectTransform>();
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		grid.startCorner = GridLayoutGroup.Corner.UpperLeft;
		grid.startAxis = GridLayoutGroup.Axis.Horizontal;
		grid.childAlignment = TextAnchor.UpperLeft;
		// Width of constraintCount cells plus the gaps between them, e.g. 3 cells of 100 with
		// spacing 20 gives 340.
		float contentLength = grid.constraintCount * grid.cellSize.x + (grid.constraintCount - 1) * grid.spacing.x;
		// Half the leftover width, rounded up, goes on each side; container 400 and content 340
		// give 30 left and right.
		grid.padding.left = Mathf.CeilToInt((groupContainer.rect.width - contentLength)/2);
		grid.padding.right = Mathf.CeilToInt((groupContainer.rect.width - contentLength)/2);
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
}
