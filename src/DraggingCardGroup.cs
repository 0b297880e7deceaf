using UnityEngine;

/// <summary>
/// Holds no behaviour; only its presence on a GameObject can matter.
/// </summary>
public class DraggingCardGroup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
