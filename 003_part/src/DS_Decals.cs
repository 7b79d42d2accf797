using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_Decals : Decals
{
	// The following function should be overridden to use
	// custom decals mesh renderer.
	protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		// Adds a new renderer component on every call and returns that component.
		DecalsMeshRenderer decalsMeshRenderer = a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
		return decalsMeshRenderer;
	}

}
