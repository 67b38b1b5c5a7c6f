using UnityEngine;

/// <summary>
/// Items the code names. Made once on first use, with the items they point to.
/// </summary>
[CreateAssetMenu(fileName = "ItemConfigs", menuName = "Configs/Item Configs")]
public class ItemConfigs : ScriptableObject
{
    private static ItemConfigs _so;

    public static ItemConfigs so
    {
        get
        {
            if (_so == null)
            {
                _so = ScriptableObject.CreateInstance<ItemConfigs>();
                _so.name = "ItemConfigs";
                _so.CreateItems();
            }

            return _so;
        }
    }

    /// <summary>
    /// The talisman that can only be put on at full health.
    /// </summary>
    public ItemStats magicalTalismanItem;

    private void CreateItems()
    {
        magicalTalismanItem = ScriptableObject.CreateInstance<ItemStats>();
        magicalTalismanItem.name = "MagicalTalisman";
        magicalTalismanItem.id = "magicalTalisman";
        magicalTalismanItem.myName = "魔法护符";
        magicalTalismanItem.description = "古老的护符，据说能护佑持有者免受邪灵侵害。";
        magicalTalismanItem.itemType = ItemType.UtilityItem;
    }
}
