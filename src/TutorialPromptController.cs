using UnityEngine;

/// <summary>
/// The tutorial prompts; the ones the player has already been shown are kept in the player's game
/// data (PlayerData.shownTutorialPrompts), so the progress is saved with the game.
/// </summary>
public class TutorialPromptController : Singleton<TutorialPromptController>
{
    /// <summary>
    /// Forgets every prompt shown, so the tutorials start again from the beginning, and saves.
    /// </summary>
    public void ResetTutorialProgress()
    {
        Singleton<GameDataController>.instance.gameData.playerData.shownTutorialPrompts.Clear();
        Singleton<GameDataController>.instance.SaveGame();
    }
}
