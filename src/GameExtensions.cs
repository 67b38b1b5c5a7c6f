/*
 * Static extension and helper methods that turn game enums and data objects into display text,
 * sounds, related enum values and scene lookups. Most methods are a switch or an if-chain over one
 * value, with a fallback at the end: a default value, the enum's own name, an empty string or a
 * thrown UnityException. Several read shared state (the GameSettings, AudioEventData and
 * PlayerController singletons and the static ConfigData.enemyConfig), so that state must exist
 * before they are called. The display-text methods build on each other: buff texts insert the gun
 * and minion names, and the item-type name hands ammo to the ammo-pack name. The three component
 * lookups at the end share one search order: the object itself, then its ancestors, then its
 * descendants.
 */
using UnityEngine;
using NodeCanvas.Framework;
using System.Collections.Generic;
using Pathfinding;
using Vectrosity;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Holds only static methods and keeps no fields, so every result depends only on the arguments and
/// on the shared singletons and config it reads.
/// </summary>
public static class GameExtensions
{

    /// <summary>
    /// Moves the grid graph over the given point in the horizontal plane and resizes it to width by
    /// depth nodes. Only x and z come from the argument; the graph keeps its own y, so the node
    /// plane does not shift up or down. Example: center (10, 5, -3) on a graph whose centre y is 2
    /// gives a new centre of (10, 2, -3).
    /// </summary>
    public static void SetBlacklightGraphProperties(this GridGraph gridGraph, Vector3 center, int width, int depth)
    {
        gridGraph.center = new Vector3(center.x, gridGraph.center.y, center.z);
        // The graph's current nodeSize is passed back in, so this call changes only the node
        // counts. The covered world area is width × nodeSize by depth × nodeSize.
        gridGraph.SetDimensions(width, depth, gridGraph.nodeSize);
    }

    /// <summary>
    /// True only for the three furniture-thrower values. Every other value, including None, gives
    /// false.
    /// </summary>
    public static bool IsFurnitureThrower(this EnemyMinionType enemyMinionType)
    {
        if (enemyMinionType == EnemyMinionType.FurnitureThrower ||
            enemyMinionType == EnemyMinionType.FurnitureThrowerx1 ||
            enemyMinionType == EnemyMinionType.FurnitureThrowerx2) {
            return true;
        }

        return false;
    }
  
    /// <summary>
    /// True only for the two tentacle values. Other minion types give false.
    /// </summary>
    public static bool IsTentacle(this EnemyMinionType enemyMinionType)
    {
        if (enemyMinionType == EnemyMinionType.Tentacle ||
            enemyMinionType == EnemyMinionType.Tentaclex2) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Both scouting mission values count as scouting. Callers can test this instead of comparing
    /// against each value.
    /// </summary>
    public static bool IsScoutingMission(this MissionType missionType)
    {
        if (missionType == MissionType.Scouting ||
            missionType == MissionType.Scouting2) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the object tagged as the player. If a CharacterController sits on that object or on
    /// one of its children, the controller's object is returned instead, so callers get the moving
    /// body rather than the tagged root.
    /// </summary>
    public static GameObject GetPlayerGameObject()
    {
        var player = GameObject.FindGameObjectWithTag(Tags.Player);
        // FindGameObjectWithTag returns null when no active object has the tag. In that case null
        // is returned as is.
        if (player != null) {

            // GetComponentInChildren checks the object itself before its children and skips
            // inactive ones by default. When nothing is found, player stays the tagged object.
            var characterController = player.GetComponentInChildren<CharacterController>();
            if (characterController != null) {
                player = characterController.gameObject;
            }
        }

        return player;
    }

    /// <summary>
    /// Runs every profanity entry from GameSettings over the text, one after another in list order.
    /// Each pass works on the output of the one before, so a replacement string can itself be
    /// matched by a later entry. With an empty word list the text comes back unchanged.
    /// </summary>
    public static string FilterMatureLanguage(this string text)
    {
        var finalString = text;

        foreach(var container in Singleton<GameSettings>.instance.DialogueProfanityWords) {

            // Each profanity is used as a case-insensitive regular expression, not a literal, so
            // characters such as '.' or '*' in it act as pattern syntax. A null text makes
            // Regex.Replace throw.
            finalString = Regex.Replace(finalString, container.profanity, container.replacement, RegexOptions.IgnoreCase);
        }

        return finalString;
    }

    /// <summary>
    /// Only Symbol gets a custom plural label. Every other family shows its enum name exactly as
    /// written.
    /// </summary>
    public static string ToPrettyString(this ClueFamilyType clueFamilyType)
    {
        switch (clueFamilyType)
        {
            case ClueFamilyType.Symbol:
                return "Symbols";
        }

        return clueFamilyType.ToString();
    }
		
    /// <summary>
    /// Groups minion types under the family label shown to the player, and several types share one
    /// label. For example, CreakingDoor, CursedTv, ShadowBeast and CursedLightsShadowBeast all read
    /// as "Shadow Beasts". Any type without a case, such as the furniture throwers or None, gets
    /// "None".
    /// </summary>
    public static string ToPrettyString(this EnemyMinionType minionType)
    {
        switch (minionType)
        {
            case EnemyMinionType.CreakingDoor:
            case EnemyMinionType.CursedTv:
            case EnemyMinionType.ShadowBeast:
            case EnemyMinionType.CursedLightsShadowBeast:
                return "Shadow Beasts";

            case EnemyMinionType.BloodCrawler:
            case EnemyMinionType.CursedClock:
            case EnemyMinionType.InfestedCorpse:
                return "Blood Crawlers";

            case EnemyMinionType.Ghoul:
                return "Ghouls";

            case EnemyMinionType.ParasiticCorpse:
            case EnemyMinionType.ParasiticCorpsex1:
                return "Corpse Parasites";

            case EnemyMinionType.Spider:
                return "Spiders";

            case EnemyMinionType.Spiderling:
                return "Spiderlings";

            case EnemyMinionType.Tentacle:
            case EnemyMinionType.Tentaclex2:
                return "Hellbound Tentacles";

            case EnemyMinionType.WallPainting:
                return "Cursed Paintings";
						
            default:
                return "None";
        }
    }

    /// <summary>
    /// Builds the localized sentence for one bonus stat, chosen by its bonusStatType. Most cases
    /// print buff.value as a percentage and add a '+' only when the value is above zero. Zero gets
    /// no sign, and a negative value carries its own minus. Examples: 15 gives "+15%", -10 gives
    /// "-10%" and 0 gives "0%". Types with no case return an empty string.
    /// </summary>
    public static string GetPrettyBuffString(this BonusStat buff)
    {
        switch (buff.bonusStatType)
        {
            case BonusStatType.BaitBonusAttackDamage:
                // This case prints value with no sign prefix, unlike the neighbouring bait cases.
                return string.Format("当敌人触发陷阱之后，下一枚命中子弹造成{0}%伤害", buff.value);

            case BonusStatType.BaitLength:
                return string.Format("{0}{1}% 诱饵食用持续时间", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.BaitRange:
                return string.Format("{0}{1}%诱饵吸引力", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.BaitAliveDuration:
                return string.Format("{0}{1}%诱饵吸引时间", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            // affectAllGunTypes chooses between wording for all guns and wording that names one
            // gun. The gun name comes from GunType.ToPrettyString and is lower-cased before it is
            // inserted.
            case BonusStatType.BonusDamage:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械伤害提升{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{0}{1}%{2}伤害提升", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());

            // This case reads slowReductionPercentage instead of value, both for the sign test and
            // for the number shown.
            case BonusStatType.GunSlowEnemy:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械对敌人造成{0}{1}%击退效果", ((buff.slowReductionPercentage > 0f) ? "+" : string.Empty), buff.slowReductionPercentage);
                else
                    return string.Format("{0}{1}%{2}击退效果", ((buff.slowReductionPercentage > 0f) ? "+" : string.Empty), buff.slowReductionPercentage, buff.gunType.ToPrettyString().ToLower());

            case BonusStatType.GunRecoil:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械后坐力降低{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{2}后坐力降低{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());
					
            // Always names the specific gun; affectAllGunTypes is not read in this case.
            case BonusStatType.OverheatingBonus:
                return string.Format("{2}过热速度降低{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());

            case BonusStatType.CriticalHit:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械暴击率{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{2}暴击率{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());
					
            // The target is the minion family label when minionType is set. With None, the text
            // uses a fixed prefix joined to GameSettings.WordForMinion, so it applies to minions
            // in general.
            case BonusStatType.SpecificMinionBonusDamage:
                // In this case and the following specific-minion cases, every call rebuilds the
                // fallback from the GameSettings singleton, so that singleton must exist even when
                // minionType is set.
                if (buff.affectAllGunTypes)
                    return string.Format("对{2}造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));
                else
                    return string.Format("{3}对{2}造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion), buff.gunType.ToPrettyString().ToLower());

            // Armour, evasion and XP bonuses against a minion ignore affectAllGunTypes. Only the
            // target name changes.
            case BonusStatType.SpecificMinionBonusArmor:
                return string.Format("对抗{2}时获得{0}{1}%物理伤害抗性", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusEvasion:
                return string.Format("对抗{2}时获得{0}{1}%闪躲", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusExpGain:
                return string.Format("对抗{2}时获得{0}{1}%xp加成", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusCriticalHit:
                if (buff.affectAllGunTypes)
                    return string.Format("对抗{2}时获得{0}{1}%暴击率", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));
                else
                    return string.Format("{3}对抗{2}时获得{0}{1}%暴击率", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion), buff.gunType.ToPrettyString().ToLower());
					
            case BonusStatType.Evasion:
                return string.Format("{0}{1}%几率躲避来袭伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.Armor:
                return string.Format("{0}{1}%物理伤害抗性", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
					
            case BonusStatType.LootFind:
                return string.Format("调查时{0}{1}%额外几率发现更罕见征兆", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.Accuracy:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械精准度提升{0}{1}% ", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{0}{1}% {2}精准度提升", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());

            // Health is a flat amount: no percent sign and no '+' prefix.
            case BonusStatType.Health:
                return string.Format("最大生命值提升{0}", buff.value);
				
            // Trap and grenade bonuses always apply to all traps or grenades, so no gun name is
            // inserted.
            case BonusStatType.TrapDamage_absolute:
                return string.Format("所有陷阱伤害提升{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
					
            case BonusStatType.GrenadeDamage:
                return string.Format("所有手雷伤害提升{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            // Like the stimpack case below, this shows the bare number with no sign prefix.
            case BonusStatType.HeavyArmorReducedEvasionPenalty:
                return string.Format("穿戴重甲时，闪躲判定惩罚减少{0}%", buff.value);

            case BonusStatType.MedkitHealSpeed:
                return string.Format("医疗包治疗速度提升{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            // Here the gun-specific text adds a type word after the gun name, which the other
            // gun-specific texts do not.
            case BonusStatType.ReloadRate:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械填装速度缩短{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{2}类枪械填装速度缩短{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());

            case BonusStatType.StimpackMaxHealthReduction:
                return string.Format("使用兴奋剂时，最大生命值惩罚降低{0}%", buff.value);

            // The audio and visual gadget cases each name a pair of gadgets together. Range and
            // reliability use the same sign rule as the other percentage cases.
            case BonusStatType.AudioGadgetBonus:
                return string.Format("电磁波侦测器与抛物面式麦克风范围增加{0}{1}%", ((buff.value> 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.VisualGadgetBonus:
                return string.Format("黑光管与温度扫描仪范围增加{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.AudioGadgetReliability:
                return string.Format("电磁波侦测器与抛物面式麦克风可靠性增加{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            case BonusStatType.VisualGadgetReliability:
                return string.Format("黑光管与温度扫描仪可靠性增加{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
        }

        // Reached by every bonusStatType without a case above, for example Damage or DodgeSpeed.
        // An empty string lets callers skip the line.
        return string.Empty;
    }

    /// <summary>
    /// A narrower text builder for bonuses that come from clues. BonusDamage, Evasion and Armor are
    /// worded as applying against all minions through WordForMinion. The specific-minion, loot-find
    /// and critical-hit cases produce the same texts as GetPrettyBuffString. Any other type returns
    /// an empty string, including types that GetPrettyBuffString does handle, such as Accuracy or
    /// Health.
    /// </summary>
    public static string GetPrettyBuffStringForClueBonuses(this BonusStat buff)
    {
        switch (buff.bonusStatType)
        {
            case BonusStatType.BonusDamage:
                // With affectAllGunTypes set the text names no gun. Otherwise the lower-cased gun
                // name is added as argument {3}.
                if (buff.affectAllGunTypes)
                    return string.Format("对抗所有{2}时造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, Singleton<GameSettings>.instance.WordForMinion);
                else
                    return string.Format("使用{3}对抗所有{2}时造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, Singleton<GameSettings>.instance.WordForMinion, buff.gunType.ToPrettyString().ToLower());
					
            // Unlike the general Evasion text, this names the minion word from GameSettings as the
            // target.
            case BonusStatType.Evasion:
                return string.Format("对抗所有{2}时获得{0}{1}%闪躲率", ((buff.value > 0f) ? "+" : string.Empty), buff.value, Singleton<GameSettings>.instance.WordForMinion);

            case BonusStatType.Armor:
                return string.Format("对抗所有{2}时获得{0}{1}%物理伤害抗性", ((buff.value > 0f) ? "+" : string.Empty), buff.value, Singleton<GameSettings>.instance.WordForMinion);

            case BonusStatType.SpecificMinionBonusDamage:
                if (buff.affectAllGunTypes)
                    return string.Format("对{2}造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));
                else
                    return string.Format("{3}对{2}造成{0}{1}%伤害", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion), buff.gunType.ToPrettyString().ToLower());

            case BonusStatType.SpecificMinionBonusArmor:
                return string.Format("对抗{2}时获得{0}{1}%物理伤害抗性", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusEvasion:
                return string.Format("对抗{2}时获得{0}{1}%闪躲", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusExpGain:
                return string.Format("对抗{2}时获得{0}{1}%xp加成", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));

            case BonusStatType.SpecificMinionBonusCriticalHit:
                if (buff.affectAllGunTypes)
                    return string.Format("对抗{2}时获得{0}{1}%暴击率", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion));
                else
                    return string.Format("{3}对抗{2}时获得{0}{1}%暴击率", ((buff.value > 0f) ? "+" : string.Empty), buff.value, ((buff.minionType != EnemyMinionType.None) ? buff.minionType.ToPrettyString() : "已推导" + Singleton<GameSettings>.instance.WordForMinion), buff.gunType.ToPrettyString().ToLower());
					
            case BonusStatType.LootFind:
                return string.Format("调查时{0}{1}%额外几率发现更罕见征兆", ((buff.value > 0f) ? "+" : string.Empty), buff.value);

            // Same wording as the CriticalHit case in GetPrettyBuffString, with no minion target.
            case BonusStatType.CriticalHit:
                if (buff.affectAllGunTypes)
                    return string.Format("所有枪械暴击率{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value);
                else
                    return string.Format("{2}暴击率{0}{1}%", ((buff.value > 0f) ? "+" : string.Empty), buff.value, buff.gunType.ToPrettyString().ToLower());
        }

        // Fallback for every bonus type without a case in this clue-specific list.
        return string.Empty;
    }
	
    /// <summary>
    /// Maps reputation to one of two rank titles. Every value up to 10, including zero and
    /// negatives, gets the first title; 11 and above get the second. Example: 10 gives the first
    /// title and 11 the second.
    /// </summary>
    public static string ToPrettyRank(this int reputation)
    {
        if (reputation < 11)
            return "斥候";
        else
            return "菜鸟猎人";
    }
	
    /// <summary>
    /// Lists the twelve ammo item types; every other type is not ammo. ItemType.ToPrettyString uses
    /// this test to send ammo to the ammo-pack name.
    /// </summary>
    public static bool IsAmmo(this ItemType itemType)
    {
        return itemType == ItemType.NailGunAmmo ||
            itemType == ItemType.PocketHandgunAmmo ||
            itemType == ItemType.PistolAmmo ||
            itemType == ItemType.RevolverAmmo ||
            itemType == ItemType.SmgAmmo ||
            itemType == ItemType.ShotgunAmmo ||
            itemType == ItemType.CarbineAmmo ||
            itemType == ItemType.FlameThrowerAmmo ||
            itemType == ItemType.GrenadeLauncherAmmo ||
            itemType == ItemType.RocketLauncherAmmo ||
            itemType == ItemType.HighCaliberRifleAmmo ||
            itemType == ItemType.MinigunAmmo;
    }

    /// <summary>
    /// Display names for the eleven gun types listed. Any other GunType gets the generic firearm
    /// word from the default case.
    /// </summary>
    public static string ToPrettyString(this GunType gunType)
    {
        switch (gunType)
        {
            case GunType.NailGun:
                return "钉枪";

            case GunType.Revolver:
                return "左轮";

            case GunType.Pistol:
                return "手枪";

            case GunType.Smg:
                return "冲锋枪";

            case GunType.Shotgun:
                return "霰弹枪";

            case GunType.CombatShotgun:
                return "战斗霰弹枪";

            case GunType.Carbine:
                return "卡宾枪";

            case GunType.GrenadeLauncher:
                return "榴弹投射器";

            case GunType.HighCaliberRifle:
                return "大口径步枪";

            case GunType.Minigun:
                return "机炮";

            case GunType.FlameThrower:
                return "火焰喷射器";
					
            default:
                return "枪械";
        }
    }

    /// <summary>
    /// Pack name for an ammo item type. FlameThrowerAmmo, HighCaliberRifleAmmo and MinigunAmmo pass
    /// IsAmmo but have no case here, so they get the default generic label, as does any non-ammo
    /// type.
    /// </summary>
    public static string ToPrettyBulletAmmoType(this ItemType bulletItemType)
    {
        switch (bulletItemType)
        {
            case ItemType.NailGunAmmo:
                return "钉枪弹夹";

            case ItemType.PocketHandgunAmmo:
                return "口袋手枪弹药";

            case ItemType.RevolverAmmo:
                return "左轮枪弹夹";

            case ItemType.PistolAmmo:
                return "手枪弹夹";

            case ItemType.SmgAmmo:
                return "冲锋枪弹夹";

            case ItemType.ShotgunAmmo:
                return "霰弹枪子弹";

            case ItemType.CarbineAmmo:
                return "卡宾枪弹夹";

            case ItemType.GrenadeLauncherAmmo:
                return "AA子弹";

            case ItemType.RocketLauncherAmmo:
                return "火箭推进式榴弹";
					
            default:
                return "通用弹夹";
        }
    }

    /// <summary>
    /// Short calibre-style name for the same nine ammo types that ToPrettyBulletAmmoType lists.
    /// Everything else falls back to the same generic label.
    /// </summary>
    public static string ToPrettyBulletAmmoTypeName(this ItemType bulletItemType)
    {
        switch (bulletItemType)
        {
            case ItemType.NailGunAmmo:
                return "钉子";

            case ItemType.PocketHandgunAmmo:
                return ".22";

            case ItemType.RevolverAmmo:
                return ".357";

            case ItemType.PistolAmmo:
                return "9mm";

            case ItemType.SmgAmmo:
                return "9x19";

            case ItemType.ShotgunAmmo:
                return "12ga";

            case ItemType.CarbineAmmo:
                return "5.56";

            case ItemType.GrenadeLauncherAmmo:
                return "40mm";

            case ItemType.RocketLauncherAmmo:
                return "93mm";

            default:
                return "通用弹夹";
        }
    }

    /// <summary>
    /// Ammo is checked first, so every type accepted by IsAmmo shows its pack name and never
    /// reaches the switch. Other listed categories get fixed names, and anything else shows its
    /// enum name.
    /// </summary>
    public static string ToPrettyString(this ItemType itemType)
    {
        if (itemType.IsAmmo())
            return itemType.ToPrettyBulletAmmoType();

        switch (itemType)
        {
            case ItemType.GunAttachment:
                return "枪管配件";

            case ItemType.GunSight:
                return "枪械瞄准镜";

            case ItemType.Parabolic:
                return "抛物面式麦克风";

            case ItemType.Thermal:
                return "温度扫描仪";

            case ItemType.ArmourAttachment:
                return "护甲配件";

            case ItemType.BootsAttachment:
                return "靴子配件";

            case ItemType.Lense:
                return "头盔配件";

            case ItemType.Gun:
                return "主要枪械";

            case ItemType.FakeItem:
                return "杂项";

            case ItemType.BossTrap:
                return "大型陷阱";

            case ItemType.ExtraGear:
                return "额外";

            case ItemType.Stimpack:
                return "兴奋剂";

            default:
                return itemType.ToString();
        }
    }

    /// <summary>
    /// Linear search that returns the first entry whose event matches, so with duplicates only the
    /// first one is ever returned. Returns null when nothing matches, including for an empty list.
    /// A null list makes the foreach throw.
    /// </summary>
    public static SurfaceInfoEventData FindSurfaceInfoEventData(this List<SurfaceInfoEventData> surfaceInfoEventDatas, SurfaceInfoEvents surfaceInfoEvent)
    {
        foreach (var surfaceInfoEventData in surfaceInfoEventDatas) {
            if (surfaceInfoEventData.surfaceInfoEvent == surfaceInfoEvent) {
                return surfaceInfoEventData;
            }
        }
			
        return null;
    }

    /// <summary>
    /// Picks the inventory drop sound for an item from the AudioEventData singleton. Guns and
    /// sidearms are cast to GunStats and armour to ArmorStats, so those item types must be backed
    /// by those subclasses or the cast throws InvalidCastException. Pistol and nail gun share one
    /// sound, and any gun type without its own branch also uses the pistol sound. Item types not
    /// tested here get the generic drop sound.
    /// </summary>
    public static MyAudioEventData GetInventoryDropSound(this ItemStats itemStats)
    {
        if (itemStats.itemType == ItemType.Gun || itemStats.itemType == ItemType.Sidearm)
        {
            // A direct cast, not 'as', so a mismatched stats object fails here and does not
            // produce a null further on.
            var gunStats = (GunStats)itemStats;
            if (gunStats.gunType == GunType.Pistol || gunStats.gunType == GunType.NailGun)
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventoryPistol;
            }
            else if (gunStats.gunType == GunType.Revolver)
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventoryRevolver;
            }
            else if (gunStats.gunType == GunType.Smg)
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventorySmg;
            }
            else if (gunStats.gunType == GunType.Shotgun)
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventoryShotgun;
            }
            else if (gunStats.gunType == GunType.Carbine)
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventoryCarbine;
            }
            else
            {
                return Singleton<AudioEventData>.instance.DroppedGunInInventoryPistol;
            }
        }
        else if (itemStats.itemType == ItemType.Headgear)
        {
            return Singleton<AudioEventData>.instance.DroppedHeadgearInInventory;
        }
        else if (itemStats.itemType == ItemType.Armour)
        {
            // Armour types other than Light and Heavy fall to the else branch and use the light
            // sound.
            var armorStats = (ArmorStats)itemStats;
            if (armorStats.armorType == ArmorType.Light)
            {
                return Singleton<AudioEventData>.instance.DroppedArmorInInventoryLight;
            }
            else if (armorStats.armorType == ArmorType.Heavy)
            {
                return Singleton<AudioEventData>.instance.DroppedArmorInInventoryHeavy;
            }
            else
            {
                return Singleton<AudioEventData>.instance.DroppedArmorInInventoryLight;
            }
        }
        else if (itemStats.itemType == ItemType.Boots)
        {
            return Singleton<AudioEventData>.instance.DroppedBootsInInventory;
        }
        else if (itemStats.itemType == ItemType.Emf)
        {
            return Singleton<AudioEventData>.instance.DroppedEmfInInventory;
        }
        else if (itemStats.itemType == ItemType.Parabolic)
        {
            return Singleton<AudioEventData>.instance.DroppedParabolicInInventory;
        }
        else if (itemStats.itemType == ItemType.Thermal)
        {
            return Singleton<AudioEventData>.instance.DroppedThermalInInventory;
        }
        else if (itemStats.IsBulletItemType())
        {
            var bulletStats = (BulletStats)itemStats;
            if (bulletStats.gunType == GunType.Pistol || bulletStats.gunType == GunType.NailGun)
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventoryPistol;
            }
            else if (bulletStats.gunType == GunType.Revolver)
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventoryRevolver;
            }
            else if (bulletStats.gunType == GunType.Smg)
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventorySmg;
            }
            else if (bulletStats.gunType == GunType.Shotgun)
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventoryShotgun;
            }
            else if (bulletStats.gunType == GunType.Carbine)
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventoryCarbine;
            }
            else
            {
                return Singleton<AudioEventData>.instance.DroppedBulletsInInventoryPistol;
            }
        }
        else
        {
            return Singleton<AudioEventData>.instance.DroppedGenericInInventory;
        }
    }

    /// <summary>
    /// Sorts boss enemy types into three families: four types are Poltergeists, four are
    /// Shapeshifters, and every other value, None included, is Demons.
    /// </summary>
    public static FamilyTraitAttribute GetFamilyType(this EnemyType enemyType)
    {
        switch (enemyType)
        {
            case EnemyType.Banshee:
            case EnemyType.Kelpie:
            case EnemyType.Shadow:
            case EnemyType.Nightmare:
                return FamilyTraitAttribute.Poltergeists;

            case EnemyType.Werewolf:
            case EnemyType.Changling:
            case EnemyType.Nosferatu:
            case EnemyType.Wendigo:
                return FamilyTraitAttribute.Shapeshifters;

            default:
                return FamilyTraitAttribute.Demons;
        }
    }

    /// <summary>
    /// Maps five boss types to their journal page item. Others return FakeItemType.None, which can
    /// be tested for to mean "no page".
    /// </summary>
    public static FakeItemType ConvertToFakeItemType(this EnemyType enemyType)
    {
        switch (enemyType)
        {
            case EnemyType.Banshee:
                return FakeItemType.JournalBansheePage;

            case EnemyType.Kelpie:
                return FakeItemType.JournalKelpiePage;

            case EnemyType.Shadow:
                return FakeItemType.JournalShadowPage;

            case EnemyType.Nightmare:
                return FakeItemType.JournalNightmarePage;

            case EnemyType.Werewolf:
                return FakeItemType.JournalWerewolfPage;

            default:
                return FakeItemType.None;
        }
    }

    /// <summary>
    /// Maps six minion types to their journal entry item. Variants such as Tentaclex2 or
    /// ParasiticCorpse have no case and return None.
    /// </summary>
    public static FakeItemType ConvertToFakeItemType(this EnemyMinionType minionType)
    {
        switch (minionType)
        {
            case EnemyMinionType.Spiderling:
                return FakeItemType.JournalSpiderlingEntry;

            case EnemyMinionType.BloodCrawler:
                return FakeItemType.JournalCrawlerEntry;
					
            case EnemyMinionType.Ghoul:
                return FakeItemType.JournalGhoulEntry;

            case EnemyMinionType.Spider:
                return FakeItemType.JournalSpiderEntry;

            case EnemyMinionType.Tentacle:
                return FakeItemType.JournalTentacleEntry;

            case EnemyMinionType.ShadowBeast:
                return FakeItemType.JournalShadowBeastEntry;

            default:
                return FakeItemType.None;
        }
    }

    /// <summary>
    /// Finds the first JobTypeInfo in GameSettings whose missionRewardType matches and shows its
    /// rewardName. If none matches, the enum name is shown instead, so a reward type with no info
    /// entry still gets a label.
    /// </summary>
    public static string ToPrettyString(this MissionRewardType rewardType)
    {
        var jobTypeInfo = Singleton<GameSettings>.instance.JobTypeInfos.FirstOrNull(x => x.missionRewardType == rewardType);
        if (jobTypeInfo != null) {
            return jobTypeInfo.rewardName;
        }

        return rewardType.ToString();
    }

    /// <summary>
    /// Short label for a bonus stat type, used where a stat is named without a value. Damage and
    /// BonusDamage share one label, and unlisted types show their enum name. Each type appears only
    /// once in the chain, so the order of the tests does not change the result.
    /// </summary>
    public static string ToPrettyString(this BonusStatType bonusStatType)
    {
        var stringToReturn = string.Empty;
        if (bonusStatType == BonusStatType.Damage || bonusStatType == BonusStatType.BonusDamage) {
            stringToReturn = "枪械伤害";
        }
        else if (bonusStatType == BonusStatType.TrapDamage_absolute) {
            stringToReturn = "陷阱伤害";
        }
        else if (bonusStatType == BonusStatType.TrapDuration_absolute) {
            stringToReturn = "陷阱持续时间";
        }
        else if (bonusStatType == BonusStatType.TrapEffectDuration_absolute) {
            stringToReturn = "陷阱效果持续时间";
        }
        else if (bonusStatType == BonusStatType.TrapRangeIncrease_absolute) {
            stringToReturn = "陷阱范围提升";
        }
        else if (bonusStatType == BonusStatType.DodgeWindow) {
            stringToReturn = "闪躲判定";
        }
        else if (bonusStatType == BonusStatType.DodgeSpeed) {
            stringToReturn = "闪躲速度";
        }
        else if (bonusStatType == BonusStatType.DodgeLength) {
            stringToReturn = "闪躲距离";
        }
        else if (bonusStatType == BonusStatType.Accuracy) {
            stringToReturn = "精准度";
        }
        else if (bonusStatType == BonusStatType.ReloadRate) {
            stringToReturn = "填装速度";
        }
        else if (bonusStatType == BonusStatType.VisualGadgetBonus) {
            stringToReturn = "视觉装置范围";
        }
        else if (bonusStatType == BonusStatType.AudioGadgetBonus) {
            stringToReturn = "听觉装置范围";
        }
        else if (bonusStatType == BonusStatType.AudioGadgetReliability) {
            stringToReturn = "听觉装置可靠性";
        }
        else if (bonusStatType == BonusStatType.VisualGadgetReliability) {
            stringToReturn = "视觉装备可靠性";
        }
        else if (bonusStatType == BonusStatType.LootFind) {
            stringToReturn = "奖励";
        }
        else if (bonusStatType == BonusStatType.ExpGain) {
            stringToReturn = "经验";
        }
        else if (bonusStatType == BonusStatType.ReloadRatePenalty) {
            stringToReturn = "填装速度惩罚";
        }
        else if (bonusStatType == BonusStatType.GrenadeDamage) {
            stringToReturn = "手雷伤害";
        }
        else if (bonusStatType == BonusStatType.RegenerateLifeOverTime) {
            stringToReturn = "生命值再生";
        }
        else if (bonusStatType == BonusStatType.KelpieIceProtection) {
            stringToReturn = "冰冻抗性";
        }
        else if (bonusStatType == BonusStatType.GasResistance) {
            stringToReturn = "毒气抗性";
        }
        else if (bonusStatType == BonusStatType.SonicResistance) {
            stringToReturn = "音波抗性";
        }
        else if (bonusStatType == BonusStatType.Resistance) {
            stringToReturn = "抗性";
        }
        else if (bonusStatType == BonusStatType.NightVision) {
            stringToReturn = "夜视";
        }
        else if (bonusStatType == BonusStatType.FeedbackOnShot) {
            stringToReturn = "后坐力";
        }
        else if (bonusStatType == BonusStatType.MedkitHealSpeed) {
            stringToReturn = "治疗";
        }
        else {
            stringToReturn = bonusStatType.ToString();
        }

        return stringToReturn;
    }

    /// <summary>
    /// Short label for a player stat type. Types not listed fall back to their enum name.
    /// </summary>
    public static string ToPrettyString(this PlayerStatType playerStatType)
    {
        var stringToReturn = string.Empty;
        if (playerStatType == PlayerStatType.Armour) {
            stringToReturn = "护甲";
        }
        else if (playerStatType == PlayerStatType.Health) {
            stringToReturn = "Health";
        }
        else if (playerStatType == PlayerStatType.Damage) {
            stringToReturn = "伤害";
        }
        else if (playerStatType == PlayerStatType.Stability) {
            stringToReturn = "稳定性";
        }
        else if (playerStatType == PlayerStatType.ExpGain) {
            stringToReturn = "经验获取";
        }
        else if (playerStatType == PlayerStatType.LootFind) {
            stringToReturn = "战利品获取";
        }
        else {
            stringToReturn = playerStatType.ToString();
        }

        return stringToReturn;
    }

    /// <summary>
    /// Compares two clues by kind first and then only by the sub-type field that kind uses; other
    /// fields are ignored. For ClueType.Clue the families must match, and then only that family's
    /// enum is compared: for example, two Blood clues compare BloodClueType only. A Clue whose
    /// family is not one of the six listed, or a ClueType other than Clue, Evidence or Item,
    /// returns false even when both sides are identical. A null argument throws when its properties
    /// are read.
    /// </summary>
    public static bool IsEqual(this ClueStats clueStats1, ClueStats clueStats2)
    {
        // Checking the kind first means the later branches only need to test clueStats1's kind,
        // because both sides are known to match.
        if (clueStats1.ClueType != clueStats2.ClueType) {
            return false;
        }

        if (clueStats1.ClueType == ClueType.Clue) {
            if (clueStats1.FamilyType != clueStats2.FamilyType) {
                return false;
            }

            if (clueStats1.FamilyType == ClueFamilyType.Blood) {
                return clueStats1.BloodClueType == clueStats2.BloodClueType;
            }
            else if (clueStats1.FamilyType == ClueFamilyType.Ectoplasm) {
                return clueStats1.EctoplasmClueType == clueStats2.EctoplasmClueType;
            }
            else if (clueStats1.FamilyType == ClueFamilyType.EVP) {
                return clueStats1.EvpClueType == clueStats2.EvpClueType;
            }
            else if (clueStats1.FamilyType == ClueFamilyType.Pathology) {
                return clueStats1.PathologyClueType == clueStats2.PathologyClueType;
            }
            else if (clueStats1.FamilyType == ClueFamilyType.Structural) {
                return clueStats1.StructuralClueType == clueStats2.StructuralClueType;
            }
            else if (clueStats1.FamilyType == ClueFamilyType.Symbol) {
                return clueStats1.SymbolClueType == clueStats2.SymbolClueType;
            }
        }
        else if (clueStats1.ClueType == ClueType.Evidence) {
            return clueStats1.ClueEvidenceType == clueStats2.ClueEvidenceType;
        }
        else if (clueStats1.ClueType == ClueType.Item) {
            return clueStats1.ClueItemType == clueStats2.ClueItemType;
        }

        // Reached only by the unlisted families and kinds described above.
        return false;
    }

    /// <summary>
    /// A looser match than IsEqual: same family and same Keyword, whatever their ClueType or
    /// sub-type.
    /// </summary>
    public static bool MatchesNameType(this ClueStats clueStats1, ClueStats clueStats2)
    {
        return (clueStats1.FamilyType == clueStats2.FamilyType) && (clueStats1.Keyword == clueStats2.Keyword);
    }

    /// <summary>
    /// Maps each of the three scanner types to its item type. Any other value throws a
    /// UnityException that names the value, so callers must pass only Emf, Parabolic or Thermal.
    /// </summary>
    public static ItemType ToItemType(this ScannerType scannerType)
    {
        switch (scannerType)
        {
            case ScannerType.Emf:
                return ItemType.Emf;

            case ScannerType.Parabolic:
                return ItemType.Parabolic;

            case ScannerType.Thermal:
                return ItemType.Thermal;
                
            default:
                throw new UnityException("无法转换" + scannerType + "至道具类型");
        }
    }

    /// <summary>
    /// Maps the three scanner item types to the matching investigation clue type. Any other item
    /// type throws.
    /// </summary>
    public static InvestigationClueType ToClueType(this ItemType itemType)
    {
        switch (itemType)
        {
            case ItemType.Parabolic:
                return InvestigationClueType.ParabolicMic;
                
            case ItemType.Thermal:
                return InvestigationClueType.ThermalScanner;
                
            case ItemType.Emf:
                return InvestigationClueType.Emf;
                
            default:
                throw new UnityException("无法转换" + itemType + "至线索类型");
        }
    }
		
    /// <summary>
    /// Gives the body slot an equippable item type occupies; a medkit goes to the left hand. Item
    /// types without a slot throw, so this must not be called for guns, ammo or gadgets.
    /// </summary>
    public static TorsoPosition ToTorsoPosition(this ItemType itemType)
    {
        switch (itemType)
        {
            case ItemType.Medkit:
                return TorsoPosition.LeftHand;

            case ItemType.Armour:
                return TorsoPosition.Chest;

            case ItemType.Headgear:
                return TorsoPosition.Head;

            case ItemType.Boots:
                return TorsoPosition.Feet;

            default:
                throw new UnityException("无法转换" + itemType + "至区域部位");
        }
    }

    /// <summary>
    /// Returns the direction 180 degrees away. Any value that is not one of the four cardinals
    /// throws a UnityException naming it.
    /// </summary>
    public static CardinalDirection Opposite(this CardinalDirection direction)
    {
        if (direction == CardinalDirection.North) {
            return CardinalDirection.South;
        }
        else if (direction == CardinalDirection.South) {
            return CardinalDirection.North;
        }
        else if (direction == CardinalDirection.East) {
            return CardinalDirection.West;
        }
        else if (direction == CardinalDirection.West) {
            return CardinalDirection.East;
        }
        else {
            throw new UnityException("No opposite of direction: " + direction);
        }
    }

    /// <summary>
    /// Turns 90 degrees clockwise: North → East → South → West → North. Two calls give the same
    /// result as Opposite, and four calls return the input. Any other value throws.
    /// </summary>
    public static CardinalDirection NextClockwise(this CardinalDirection direction)
    {
        if (direction == CardinalDirection.North) {
            return CardinalDirection.East;
        }
        else if (direction == CardinalDirection.South) {
            return CardinalDirection.West;
        }
        else if (direction == CardinalDirection.East) {
            return CardinalDirection.South;
        }
        else if (direction == CardinalDirection.West) {
            return CardinalDirection.North;
        }
        else {
            throw new UnityException("No next direction of: " + direction);
        }
    }

    /// <summary>
    /// True when the blackboard has a variable with exactly this name; string == is case-sensitive.
    /// The names are copied into a new list on each call, so the cost grows with the number of
    /// variables.
    /// </summary>
    public static bool HasValue(this Blackboard blackboard, string valueName)
    {
        return blackboard.GetVariableNames().ToList().Exists(x => x == valueName);
    }

    /// <summary>
    /// Classifies a scene object for interaction. The tests run in a fixed order and the first
    /// match wins. Utility boxes are tested before clues: a box that also carries a ClueMono counts
    /// as a clue only while the player uses a scanner or the blacklight, otherwise as a utility
    /// box. An object with a TriggerMono whose type is not BlacklightClueHint returns Unknown,
    /// because the door and NPC branches below belong to the same else-if chain and are not tried.
    /// </summary>
    public static ObjectType GetObjectType(this GameObject go)
    {
        // The component results are used through UnityEngine.Object's implicit bool conversion,
        // which is false for a missing or destroyed component.
        if (go.GetComponent<ElectricalBox>() || go.GetComponent<GasBox>() || go.GetComponent<StorageBox>()) {
            // GetClueMono also searches parents and children, so a clue placed anywhere in the
            // box's hierarchy counts.
            if (go.GetClueMono() != null) {
                // Reads the PlayerController singleton, so it must exist whenever a box with a
                // clue is classified.
                if (Singleton<PlayerController>.instance.IsUsingScanner() || Singleton<PlayerController>.instance.IsUsingBlacklight()) {
                    return ObjectType.Clue;
                }
            }
            return ObjectType.UtilityBox;
        }
        else if (go.GetClueMono() != null) {
            return ObjectType.Clue;
        }
        else if (go.CompareTag(Tags.CarInventory)) {
            return ObjectType.CarInventory;
        }
        else if (go.GetComponent<TrapItemMono>()) {
            return ObjectType.TrapItem;
        }
        else if (go.GetComponent<TriggerMono>()) {
            var triggerMono = go.GetComponent<TriggerMono>();
            if (triggerMono.triggerType == TriggerType.BlacklightClueHint) {
                return ObjectType.BlacklightClueHint;
            }
        }
        else if (go.GetComponentInParent<DoorObject>()) {
            return ObjectType.Door;
        }
        else if (go.GetComponentInParent<NpcEnvironmentController>()) {
            return ObjectType.NPC;
        }
				
        return ObjectType.Unknown;
    }

    public static Color ToColor(this EnemyType enemyType)
    {
        // Reads from the static enemy config, which must already be set up before this call.
        return ConfigData.enemyConfig.GetBossEnemyStats(enemyType).color;
    }

    /// <summary>
    /// Replaces the shared ConfigData.enemyConfig with a fresh EnemyConfig on every call and then
    /// reads the colour. It therefore needs no prior setup, but afterwards every other reader,
    /// ToColor included, sees the new instance.
    /// </summary>
    public static Color ToEditorColor(this EnemyType enemyType)
    {
        ConfigData.enemyConfig = new EnemyConfig();
        return ConfigData.enemyConfig.GetBossEnemyStats(enemyType).color;
    }

    /// <summary>
    /// Key label for the UI. It starts from the upper-cased enum name, cuts the number-row keys
    /// down to their digit and gives the three mouse buttons localized names. Examples: Alpha7
    /// becomes "7", Space becomes "SPACE".
    /// </summary>
    public static string ToPrettyString(this KeyCode keyCode)
    {
        var keyString = keyCode.ToString().ToUpper();

        switch (keyCode)
        {
            case KeyCode.Alpha0:
            case KeyCode.Alpha1:
            case KeyCode.Alpha2:
            case KeyCode.Alpha3:
            case KeyCode.Alpha4:
            case KeyCode.Alpha5:
            case KeyCode.Alpha6:
            case KeyCode.Alpha7:
            case KeyCode.Alpha8:
            case KeyCode.Alpha9:
                // Remove(0, 5) drops the five letters of "Alpha". It works on the raw enum name,
                // which is the same as the upper-cased one for the digit left over.
                keyString = keyCode.ToString().Remove(0, 5);
                break;

            case KeyCode.Mouse0:
                keyString = "鼠标左击";
                break;

            case KeyCode.Mouse1:
                keyString = "鼠标右击";
                break;

            case KeyCode.Mouse2:
                keyString = "鼠标中键";
                break;
        }

        return keyString;
    }

    /// <summary>
    /// Finds the IHighlightableObject for an object. It tests the object, then each ancestor up to
    /// the root, then all descendants including inactive ones, and returns null if none has one.
    /// The ancestor walk comes first, so an owner above the object wins over anything nested below
    /// it.
    /// </summary>
    public static IHighlightableObject GetHighlightableObject(this GameObject go)
    {
        var t = go.transform;
        var highlightableObject = go.GetComponent<IHighlightableObject>();
        // Each pass steps up one level before testing, so the root is tested too. The loop stops
        // at the first hit or when no parent is left.
        while (highlightableObject == null && t.parent != null) {
            t = t.parent;
            highlightableObject = t.GetComponent<IHighlightableObject>();
        }

        if (highlightableObject == null) {
            // GetComponentsInChildren<Transform>(true) includes inactive children and lists the
            // object's own transform first. That transform was already tested, so in effect the
            // search starts with the descendants in Unity's depth-first order.
            foreach (var child in go.GetComponentsInChildren<Transform>(true)) {
                if (child.GetComponent<IHighlightableObject>() != null) {
                    highlightableObject = child.GetComponent<IHighlightableObject>();
                    break;
                }
            }
        }

        return highlightableObject;
    }

    /// <summary>
    /// Uses the same self, then ancestors, then descendants search as GetHighlightableObject, but
    /// for ClueMono. GetObjectType relies on it, so a clue anywhere in an object's hierarchy
    /// changes how that object is classified.
    /// </summary>
    public static ClueMono GetClueMono(this GameObject go)
    {
        var t = go.transform;
        var clueMono = go.GetComponent<ClueMono>();
        // The loop runs only while nothing is found and a parent exists. Each pass steps up one
        // level and then tests that transform, so the root ancestor is tested too.
        while (clueMono == null && t.parent != null) {
            t = t.parent;
            clueMono = t.GetComponent<ClueMono>();
        }

        if (clueMono == null) {
            // The first descendant found is returned. With several clues below the object, which
            // one wins depends on hierarchy order.
            foreach (var child in go.GetComponentsInChildren<Transform>(true)) {
                if (child.GetComponent<ClueMono>() != null) {
                    clueMono = child.GetComponent<ClueMono>();
                    break;
                }
            }
        }

        return clueMono;
    }

    /// <summary>
    /// Uses the same three-step search for any Collider type, trigger or solid. A collider on an
    /// ancestor is preferred over one on a child.
    /// </summary>
    public static Collider GetCollider(this GameObject go)
    {
        var t = go.transform;
        var collider = go.GetComponent<Collider>();
        while (collider == null && t.parent != null) {
            t = t.parent;
            collider = t.GetComponent<Collider>();
        }

        if (collider == null) {
            // Inactive children are included, so the collider returned may belong to a disabled
            // object.
            foreach (var child in go.GetComponentsInChildren<Transform>(true)) {
                if (child.GetComponent<Collider>() != null) {
                    collider = child.GetComponent<Collider>();
                    break;
                }
            }
        }

        return collider;
    }

}
