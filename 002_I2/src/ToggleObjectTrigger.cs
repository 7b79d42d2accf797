/*
 * Hides this renderer until a trigger is entered; exiting hides it again.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {
	
	void Awake()
	{
		renderer.enabled = false;
	}

	void OnTriggerEnter() {
		renderer.enabled = true;
	}
	
	void OnTriggerExit() {
		renderer.enabled = false;
	}
}
