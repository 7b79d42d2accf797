using UnityEngine;

/// <summary>
/// Shows the player car's speed while enabled; the race HUD switches it on and off.
/// </summary>
public class Tachometer : MonoBehaviour
{
	private Rigidbody car;

	void OnGUI ()
	{
		if (!car)
			car = GameObject.FindGameObjectWithTag (Tags.Player.ToString ()).rigidbody;
		GUITemplate.RecalculateMatrix ();
		GUI.Label (new Rect (PlayerPrefsLogic.OriginalWidth - 250, PlayerPrefsLogic.OriginalHeight - 60, 250, 50), (int)(car.velocity.magnitude * 3.6f) + " km/h");
	}
}
