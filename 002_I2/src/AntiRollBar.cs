// This is a better version of the anti-roll bar made just for CarControl.
// It must be child of the object with the CarControl comp.
using UnityEngine;

public class AntiRollBar : MonoBehaviour {

	// These variables are for wheels.
	public Wheel wheel1;
	public Wheel wheel2;

	public float coefficient = 10000f; // The higher this value, the more the vehicle will lean when cornering.

	// FixedUpdate is called once per fixed frame
	void FixedUpdate () {
		// With compressions 0.3 and 0.1 and coefficient 10000, force is 2000.
		float force = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.suspensionForceInput = force;
		// The two inputs are equal and opposite, so they always sum to zero.
		wheel2.suspensionForceInput = -force;
	}
}
