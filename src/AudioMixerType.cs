/// <summary>
/// Bit flags naming audio mixer groups; each value is a distinct power of two, so groups combine
/// with bitwise OR.
/// </summary>
[System.Flags]
public enum AudioMixerType
{
    MasterSfx = 1
	, Sfx = 2
	, Music = 4
	, Ambience = 8
	, EarRinging = 16
	, MasterMusic = 32
	, MainGun = 64
	, Sidearm = 128
	, UI = 256
	, ParabolicHints = 512
}
