/// <summary>
/// The pages of the settings screen, one per tab.
/// </summary>
public enum SettingsTabTypes
{
    Game,
    Video,
    Audio,
    Controls
}
