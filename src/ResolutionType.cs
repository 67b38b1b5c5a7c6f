/// <summary>
/// Screen resolutions offered by the settings screen, in dropdown order. Each name is one letter
/// followed by WIDTHxHEIGHT, which SettingsMenuController parses.
/// </summary>
public enum ResolutionType
{
    R1024x768,
    R1280x720,
    R1280x800,
    R1366x768,
    R1440x900,
    R1600x900,
    R1680x1050,
    R1920x1080,
    R1920x1200,
    R2560x1440,
    R3840x2160
}
