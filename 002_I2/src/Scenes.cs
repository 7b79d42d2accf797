/// <summary>
/// Scene names the code loads or stores; IntroMenu is the main menu.
/// </summary>
public enum Scenes {
    IntroMenu,
    Sponsors,
    CarSelection,
    CarSetting,
    TrackSelection,
    GlacierTrack,
    level1,
    level2
}
