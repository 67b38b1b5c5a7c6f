using UnityEngine;

/// <summary>
/// A gun attachment. What it adds is in its buffs; a WeaponryAttachment buff carries a weapon of its
/// own (BonusStat.gunStats).
/// </summary>
public class GunAttachmentStats : ItemStats
{
}
