using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The designer data of one item. Each kind of item has its own subclass with the fields its stat
/// rows show.
/// </summary>
public class ItemStats : ScriptableObject
{
    [SerializeField]
    private string itemId;

    public string myName;

    public string description;

    public Sprite icon;

    public ItemType itemType;

    public List<BonusStat> buffs = new List<BonusStat>();

    public List<BonusStat> debuffs = new List<BonusStat>();

    /// <summary>
    /// The skill the player should have to use the item; null when none is needed.
    /// </summary>
    public SkillUpgradeStats requiredSkill;

    /// <summary>
    /// Penalties the item brings while the player lacks requiredSkill. An item with a required skill
    /// and no penalties cannot be used at all without the skill.
    /// </summary>
    public List<BonusStat> requiredSkillDebuffs = new List<BonusStat>();

    /// <summary>
    /// Unique id of the item; saved data refers to the item by it (see FindById).
    /// </summary>
    public string id
    {
        get { return itemId; }
        set
        {
            itemId = value;
            AssetRegistry<ItemStats>.Register(value, this);
        }
    }

    /// <summary>
    /// ItemConfigs makes its items on first use; it is made here, so a save read before then finds them.
    /// </summary>
    public static ItemStats FindById(string id)
    {
        _ = ItemConfigs.so;
        return AssetRegistry<ItemStats>.Find(id);
    }

    public bool IsBulletItemType()
    {
        return itemType.IsAmmo();
    }

    /// <summary>
    /// The same asset, or another asset with the same id.
    /// </summary>
    public bool IsEqualTo(ItemStats other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        return !string.IsNullOrEmpty(id) && id == other.id;
    }

    public bool HasSkillRequirement()
    {
        return requiredSkill != null;
    }

    /// <summary>
    /// True when the required skill is needed to use the item at all, false when the item needs no
    /// skill or is usable without it with its requiredSkillDebuffs.
    /// </summary>
    public bool HasSkillRequirementToUse()
    {
        return HasSkillRequirement() && (requiredSkillDebuffs == null || requiredSkillDebuffs.Count == 0);
    }

    /// <summary>
    /// True when a buff carries a weapon of its own (a WeaponryAttachment with its gun stats).
    /// </summary>
    public bool HasWeaponryAttachment()
    {
        return buffs != null && buffs.Exists(x => x.bonusStatType == BonusStatType.WeaponryAttachment && x.gunStats != null);
    }
}
