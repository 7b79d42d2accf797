/// <summary>
/// The cars, in id order: id 0 is the first-run car. Each name is a prefab and a folder under
/// Resources/Cars/Race and has its data in CarProperties.
/// </summary>
public enum CarList
{
	Skoda130RSR_Experimental,
	FordEscortMK2
}
