// Stand-in for the Edelweiss decal system (Edelweiss.DecalSystem), a renderer: plain components;
// on Start a decals object makes its mesh renderer on a child object through the virtual factory
// method, which the game overrides. Not the decal system; see README.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class DecalsMeshRenderer : MonoBehaviour { }
	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }
	public class DecalProjectorComponent : MonoBehaviour { }
	public class DecalProjectorGroup : MonoBehaviour { }
	public class SkinnedDecalProjectorComponent : MonoBehaviour { }
	public class SkinnedDecalProjectorGroup : MonoBehaviour { }

	public class Decals : MonoBehaviour
	{
		void Start() { AddDecalsMeshRendererComponentToGameObject(Child("Decals Mesh Renderer", transform)); }

		internal static GameObject Child(string name, Transform parent)
		{
			var go = new GameObject(name);
			go.transform.parent = parent;
			return go;
		}

		protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<DecalsMeshRenderer>();
		}
	}

	public class SkinnedDecals : MonoBehaviour
	{
		void Start() { AddSkinnedDecalsMeshRendererComponentToGameObject(Decals.Child("Skinned Decals Mesh Renderer", transform)); }

		protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
		}
	}
}
