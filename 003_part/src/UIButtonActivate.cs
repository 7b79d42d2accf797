using UnityEngine;

/// <summary>
/// Attaching this script to a button will let you choose to activate or deactivate the specified set of objects when the button is clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{ 
		// Every click applies the same state, so the button never toggles back.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
