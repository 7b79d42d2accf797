/// <summary>
/// Track sponsors, indexed like a sponsor set's points.
/// </summary>
public enum Sponsors
{
	Klatt,
	RSG,
	UPower
}
