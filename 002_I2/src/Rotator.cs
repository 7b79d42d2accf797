/*
 * Spins this object at a constant rate, given in degrees per second about each local axis.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
    private Transform myTransform;
    public Vector3 eulersPerSecond = new Vector3(0f, 0f, 1f);

    public void Start() {
        myTransform = transform;
    }

    private void Update() {
        // Scaling by deltaTime keeps the spin speed the same at any frame rate.
        myTransform.Rotate(eulersPerSecond*Time.deltaTime);
    }
}
