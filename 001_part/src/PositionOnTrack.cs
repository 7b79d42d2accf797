using UnityEngine;

/// <summary>
/// On the player's car: keeps a point of its path each pointSpacing metres driven, measures the
/// share of the track driven (TotalMeasuredDistance, 0 to 1) and puts the car back on the last
/// point.
/// </summary>
public class PositionOnTrack : MonoBehaviour
{
	public float TrackLength = 2000;
	public float pointSpacing = 10;
	public float TotalMeasuredDistance;
	private float driven;
	private Vector3 lastPoint;
	private Quaternion lastHeading;

	void Start ()
	{
		lastPoint = transform.position;
		Vector3 forward = transform.forward;
		forward.y = 0;
		lastHeading = Quaternion.LookRotation (forward);
	}

	void Update ()
	{
		Vector3 step = transform.position - lastPoint;
		if (step.magnitude >= pointSpacing) {
			driven += step.magnitude;
			TotalMeasuredDistance = Mathf.Clamp01 (driven / TrackLength);
			step.y = 0;
			lastHeading = Quaternion.LookRotation (step);
			lastPoint = transform.position;
		}
	}

	/// <summary>
	/// Upright (heading only), at rest, on the last point of the path.
	/// </summary>
	public void ResetCar ()
	{
		transform.position = lastPoint;
		transform.rotation = lastHeading;
		rigidbody.velocity = Vector3.zero;
	}
}
