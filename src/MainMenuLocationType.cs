/// <summary>
/// Where the player is in the main menu; skills can be learnt and unlearnt only in the Safehouse.
/// </summary>
public enum MainMenuLocationType
{
    Title,
    Safehouse,
    BlackMarket,
    BlueprintShop
}
