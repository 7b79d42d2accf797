/*
 * Serializable subclass of the library's skinned projector component, adding nothing.
 */
using System;
using Edelweiss.DecalSystem;

[Serializable]
public class DS_SkinnedDecalProjector : SkinnedDecalProjectorComponent
{
}
