/*
 * Serializable subclass of the library's skinned projector group, adding nothing.
 */
using System;
using Edelweiss.DecalSystem;

[Serializable]
public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup{
}
