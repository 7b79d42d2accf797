/// <summary>
/// The tags the code finds objects by; each name is the tag itself.
/// </summary>
public enum Tags {
    Player,
    MainCamera,
    Car,
    CarBody,
    MainMenuGUI,
    ShortCutCheck
}
