using System;

/// <summary>
/// The kinds of EVP family clue (ClueStats.EvpClueType).
/// </summary>
[Serializable]
public enum EvpClueType
{
    Whisper,
    Scream,
    Voice
}
