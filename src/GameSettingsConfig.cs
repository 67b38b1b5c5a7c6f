using UnityEngine;

/// <summary>
/// Editor and debug switches of the game, made once on first use.
/// </summary>
[CreateAssetMenu(fileName = "GameSettingsConfig", menuName = "Configs/Game Settings Config")]
public class GameSettingsConfig : ScriptableObject
{
    private static GameSettingsConfig _so;

    public static GameSettingsConfig so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<GameSettingsConfig>();
                _so.name = "GameSettingsConfig";
            }

            return _so;
        }
    }

    /// <summary>
    /// Whether TreeGeneratorArea draws its valid tree cells in the editor.
    /// </summary>
    public bool isTreeGeneratorAreaGizmosEnabled = true;
}
