/*
 * Shows one clue from a journal entry: its name, rarity in its rarity colour, level, computed sell
 * price and icon. Selling is not done here. The sell button hands the shown entry to whoever
 * subscribed to OnSellButtonClicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlueprintShopClueStatsWindow : MonoBehaviour {
    public Text nameText;

    public Text rarityText;

    public Text levelText;

    public Text sellPriceText;

    public Image iconImage;
    
    public Text descriptionText;

    public Button sellButton;
    
    public CanvasGroup counterfeitClueCanvasGroup;
    
    public delegate void OnSellButtonClickedEvent(JournalItemData journalItemData);
    
    /// <summary>
    /// Starts as a no-op, so a click with no subscriber does nothing.
    /// </summary>
    public OnSellButtonClickedEvent OnSellButtonClicked = _ => {};
    
    private JournalItemData journalItemData;

    public void Show(JournalItemData journalItemData)
    {
        this.journalItemData = journalItemData;
        this.gameObject.SetActive(true);

        nameText.text = journalItemData.clueStats.Name;
        rarityText.text = $"{journalItemData.clueRarity.ToString().ToUpper()}";
        rarityText.color = Singleton<GameSettings>.instance.GetClueRarityColor(journalItemData.clueRarity);
        levelText.text = $"Level {Singleton<GameSettings>.instance.GetClueLevelFromMissionType(journalItemData.missionTypeClueIsFrom)}";
        
        // The price is the base sell value times the rarity multiplier times the mission-type
        // multiplier, rounded down. For example, 10 × 1.5 × 1.1 = 16.5 is shown as $16.
        sellPriceText.text = $"${Mathf.FloorToInt(journalItemData.clueStats.SellValue * RpgDataConfigs.so.GetClueRarityGoldMulti(journalItemData.clueRarity) * RpgDataConfigs.so.GetClueMultiFromMissionType(journalItemData.missionTypeClueIsFrom))}";
        iconImage.sprite = journalItemData.clueStats.PickupSprite;
        iconImage.SetNativeSize();
        descriptionText.text = journalItemData.clueStats.Description;
        // Old listeners are removed so that a click sells only the entry most recently passed to
        // Show.
        sellButton.onClick.RemoveAllListeners();
        sellButton.onClick.AddListener(() =>
        {
            this.OnSellButtonClicked(journalItemData);
        });
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
