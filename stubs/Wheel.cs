// Stand-in for the car physics library's Wheel, which AntiRollBar is written for: the wheel's
// suspension compression and the extra suspension force it is given. Not the library; see README.
using UnityEngine;

public class Wheel : MonoBehaviour
{
	public float compression;
	public float suspensionForceInput;
}
