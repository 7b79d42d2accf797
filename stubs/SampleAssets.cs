// Stand-in for Unity's sample assets (UnitySampleAssets.Cameras): the base of the camera rigs.
// Not the sample assets; see README.
using UnityEngine;

namespace UnitySampleAssets.Cameras
{
	public abstract class AbstractTargetFollower : MonoBehaviour { }
}
