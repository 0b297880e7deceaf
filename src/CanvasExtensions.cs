/*
 * Awake stores this object's Canvas and its RectTransform in static fields; a later instance's
 * Awake overwrites them.
 */
using UnityEngine;

public class CanvasExtensions : MonoBehaviour {

	public static Canvas MainCanvas;
	public static RectTransform CanvasRectTransform;
	// Use this for initialization
	void Awake() {
		MainCanvas = GetComponent<Canvas>();
		CanvasRectTransform = MainCanvas.transform as RectTransform;
	}

}
