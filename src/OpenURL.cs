/*
 * Awake makes a click on this object's Button open the Url field through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenURL : MonoBehaviour {
	
	public string Url = "https://www.google.com.vn";

	public OpenURL () {
	
	}

	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(() => {
			OpenUrl();
		});
	}
	
	public void OpenUrl()
	{
		Application.OpenURL(Url);
	}
}
