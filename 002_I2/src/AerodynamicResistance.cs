// This component adds forces that simulate the aerodynamic resistance of a vehicle.
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {

	// The higher these values, the higher the aerodynamic resistance. I suggest keeping them below 4.
	public Vector3 coefficients = new Vector3(3f, 4f, 0.5f);

	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		Vector3 localSpaceVelocity = transform.InverseTransformDirection(rigidbody.velocity), absoluteVelocity = new Vector3(Mathf.Abs(localSpaceVelocity.x), Mathf.Abs(localSpaceVelocity.y), Mathf.Abs(localSpaceVelocity.z));
		// v*|v| gives quadratic drag that opposes motion on each local axis. For a forward speed
		// of 10 with z coefficient 0.5, the force is -2*0.5*10*10 = -100.
		Vector3 aeroForceVector = Vector3.Scale(Vector3.Scale(localSpaceVelocity, absoluteVelocity), -2f * coefficients);
		rigidbody.AddForce(transform.TransformDirection(aeroForceVector));
	}
}
