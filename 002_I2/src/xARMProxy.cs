using UnityEngine;

/// <summary>
/// Makes any callbacks run in the editor too, but this class defines none.
/// </summary>
[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour {
	/// <summary>
	/// DO NOT USE THIS PROXY CLASS!!!
	/// </summary>
}
