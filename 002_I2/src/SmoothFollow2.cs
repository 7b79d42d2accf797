using UnityEngine;

/**
 *  Smoothly follow a target Transform on the XZ-Plane.
 *  Meant to be attached to the main camera.
 */
 public class SmoothFollow2 : MonoBehaviour {
	
	public Transform target; // The target Transform to follow
	public float distance = 3.0f; // The desired distance to the target
	public float height = 3.0f; // The desired height above the target
	public float damping = 5.0f; // The speed with which the camera will be following. Set to 0 to disable smoothing.
	public bool smoothRotation = true; // Whether or not the camera rotation should be smoothed or locked to target.
	public bool followBehind = true; // Whether or not the camera should be locked behind the target or if a forward follow is in order. 
	public float rotationDamping = 10.0f; // The speed with which the rotation is smoothed. Only used if smoothRotation is on.
	
	/// <summary>
	/// Needs an object tagged "Player" in the scene, or FindGameObjectWithTag returns null and the
	/// call throws.
	/// </summary>
	private void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player").gameObject.transform;
	}
	
	/// <summary>
	/// Lerp with deltaTime * damping closes a part of the gap each frame; at 60 fps and damping 5
	/// that is about 8%, so the camera eases in.
	/// </summary>
	void Update() 
	{
		Vector3 wantedPosition;
		// The offset is in the target's local space, so the camera turns with the target.
		if (followBehind) {
			wantedPosition = target.TransformPoint(0, height, -distance);
		} else {
			wantedPosition = target.TransformPoint(0, height, distance);
		}
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

		if (smoothRotation) {
			// Aims from the camera's current spot, not the wanted one, and uses the target's up so
			// the view banks with it.
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		} else {
			transform.LookAt (target, target.up);
		}
	}
}
