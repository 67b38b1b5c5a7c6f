using UnityEngine;

/// <summary>
/// The journal's tree of the current boss: levels are deciphered in order, from 1, as the player
/// learns about the boss during a job. The item popup lists weaknesses of deciphered levels only.
/// </summary>
public class JournalTreeController : MonoBehaviour
{
    /// <summary>Highest deciphered level; 0 while nothing is deciphered.</summary>
    public int decipheredLevel;

    public bool HasDecipheredLevel(int level)
    {
        return level >= 1 && level <= decipheredLevel;
    }

    /// <summary>
    /// Deciphers every level up to this one; a lower level than the current one changes nothing.
    /// </summary>
    public void DecipherLevel(int level)
    {
        decipheredLevel = Mathf.Max(decipheredLevel, level);
    }
}
