using UnityEngine;

/// <summary>
/// On the race camera beside SmoothFollow2: cameraState, restored from the saved CameraPos, picks
/// the view of the player car, one pair of follow distance and height a view. The state may count
/// past the last view; it wraps onto the views.
/// </summary>
public class CarCamera2 : MonoBehaviour
{
	public int cameraState;
	public Vector2[] views = { new Vector2 (3, 3), new Vector2 (6, 4), new Vector2 (0.5f, 1.2f) };
	private SmoothFollow2 follow;

	void Start ()
	{
		cameraState = PlayerPrefsLogic.GetInt (PlayerPrefsLogic.CameraPos);
		follow = (SmoothFollow2)GetComponent ("SmoothFollow2");
	}

	void Update ()
	{
		Vector2 view = views [cameraState % views.Length];
		follow.distance = view.x;
		follow.height = view.y;
	}
}
