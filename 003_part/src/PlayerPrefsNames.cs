/// <summary>
/// Names of preferences (and key parts) shared between the menus and the race.
/// </summary>
public enum PlayerPrefsNames
{
	Country,
	Reward,
	SelectedCountry,
	SelectedTrack
}
