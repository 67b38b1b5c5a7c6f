/// <summary>
/// Weather of a mission; AmbientTreeController spawns fewer birds and insects in rain and storms.
/// </summary>
public enum WeatherEnum
{
    Clear,
    LightRain,
    Thunderstorms
}
