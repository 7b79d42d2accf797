/*
 * Serializable subclass of the decal library's projector component, adding nothing.
 */
using System;
using Edelweiss.DecalSystem;

[Serializable]
public class DS_DecalProjector : DecalProjectorComponent
{
}
