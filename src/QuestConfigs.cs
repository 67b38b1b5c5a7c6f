using UnityEngine;

/// <summary>
/// Quests the code names. Made once on first use, with the quests they point to.
/// </summary>
[CreateAssetMenu(fileName = "QuestConfigs", menuName = "Configs/Quest Configs")]
public class QuestConfigs : ScriptableObject
{
    private static QuestConfigs _so;

    public static QuestConfigs so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<QuestConfigs>();
                _so.name = "QuestConfigs";
                _so.CreateQuests();
            }

            return _so;
        }
    }

    /// <summary>
    /// The last tutorial quest; selling at the black market opens once it is completed.
    /// </summary>
    public QuestStats tutorial3bQuest;

    private void CreateQuests()
    {
        tutorial3bQuest = ScriptableObject.CreateInstance<QuestStats>();
        tutorial3bQuest.name = "Tutorial3b";
        tutorial3bQuest.id = "tutorial3b";
    }
}
