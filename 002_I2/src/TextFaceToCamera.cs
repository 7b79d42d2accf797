/*
 * Each frame aims this object at Target, then flips it 180 degrees.
 */
using UnityEngine;

public class TextFaceToCamera : MonoBehaviour {


	public GameObject Target;

	void Update () {
		
		transform.LookAt(Target.transform); 
		transform.Rotate(0, 180, 0);
	}
}
