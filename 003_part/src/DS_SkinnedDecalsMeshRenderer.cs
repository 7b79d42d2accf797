/*
 * Subclass of the library's skinned mesh renderer, adding no members.
 */
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer
{
}
