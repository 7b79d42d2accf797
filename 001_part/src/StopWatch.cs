using UnityEngine;

/// <summary>
/// On the player's car: times the run from the trigger named Timer-start to the one named
/// Timer-stop, in scaled time so a pause stops it, and hands the finish to the race HUD.
/// </summary>
public class StopWatch : MonoBehaviour
{
	public static float currentTime;
	private bool running;

	void Start ()
	{
		currentTime = 0;
	}

	void Update ()
	{
		if (running)
			currentTime += Time.deltaTime;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.name == "Timer-start") {
			currentTime = 0;
			running = true;
		} else if (other.name == "Timer-stop" && running) {
			running = false;
			((GUIManager)GameObject.FindGameObjectWithTag ("GameController").GetComponent ("GUIManager")).EndTrackTrigger (this);
		}
	}
}
