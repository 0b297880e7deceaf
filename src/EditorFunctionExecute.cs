/*
 * Execute fires the inspector-set event, then toggles the object off and on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class EditorFunctionExecute : MonoBehaviour {
	public UnityEvent MyEvent;
	public void Execute()
	{
		MyEvent.Invoke();
		this.gameObject.SetActive(false);
		this.gameObject.SetActive(true);
	}
}
