/*
 * Destroys its object when a FadeCompleted message reaches it.
 */
using UnityEngine;

public class DestroyOnFadeCompletion : MonoBehaviour {

	void FadeCompleted () {
		Destroy(gameObject);
	}
}
