/*
 * Destroys this object when a touch starting this frame raycasts from the main camera onto its own
 * collider, first broadcasting Explode to it and its children.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ClickOrTapToExplode : MonoBehaviour {
	// Called once per frame
	void Update () {

		foreach (Touch touch in Input.touches) {
			if(touch.phase != TouchPhase.Began)continue;

			RaycastHit hit;
			if(!Physics.Raycast(Camera.main.ScreenPointToRay(touch.position),out hit))continue;
			if(hit.collider != collider)continue;

			StartExplosion();
			// Returning after the first hit keeps a second touch in the same frame from
			// broadcasting Explode again.
			return;
		}
	}

	private void StartExplosion () {
		BroadcastMessage ("Explode");
		Destroy (gameObject);
	}
}
