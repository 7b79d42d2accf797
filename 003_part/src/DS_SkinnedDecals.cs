using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecals : SkinnedDecals
{
	// The following function should be overridden to use
	// custom skinned decals mesh renderer.
	protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		// Adds a new skinned renderer component on every call and returns that component.
		SkinnedDecalsMeshRenderer skinnedDecalsMeshRenderer = a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
		return skinnedDecalsMeshRenderer;
	}
}
