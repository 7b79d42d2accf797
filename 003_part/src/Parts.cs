/// <summary>
/// The upgradable parts, in the order of CarProperties.Parts and of the levels SelectParts passes.
/// </summary>
public enum Parts
{
	SHOCKS,
	TURBO,
	ENGINE,
	TIRES
}
