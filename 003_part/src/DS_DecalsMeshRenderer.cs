/*
 * Subclass of the decal library's mesh renderer, adding no members.
 */
using Edelweiss.DecalSystem;

public class DS_DecalsMeshRenderer : DecalsMeshRenderer
{
}
