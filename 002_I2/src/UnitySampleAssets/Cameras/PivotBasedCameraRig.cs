using UnityEngine;

namespace UnitySampleAssets.Cameras
{
    /// <summary>
    /// Assumes the hierarchy below: a Camera somewhere under this object, whose direct parent is
    /// taken as the pivot.
    /// </summary>
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        // This script is designed to be placed on the root object of a camera rig,
        // comprising 3 gameobjects, each parented to the next:

        // 	Camera Rig
        // 		Pivot
        // 			Camera

        protected Transform cam; // the transform of the camera
        protected Transform pivot; // the point at which the camera pivots around
        protected Vector3 lastTargetPosition;

        protected virtual void Awake()
        {
            cam = GetComponentInChildren<Camera>().transform;
            // The pivot is the camera's immediate parent, so the camera must sit directly under
            // it, not deeper.
            pivot = cam.parent;
        }
    }
}
