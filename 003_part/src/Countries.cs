/// <summary>
/// Every country is a button on the track screen, in this order; only some have tracks
/// (CountryProperties).
/// </summary>
public enum Countries
{
	Germany,
	France,
	Israel,
	HT,
	Default
}
