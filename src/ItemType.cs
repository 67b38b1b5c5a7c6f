using System;

/// <summary>
/// Every kind of item. Misc names the misc storage slots. Values are numbered by position, so new
/// members go at the end.
/// </summary>
[Serializable]
public enum ItemType
{
    Gun,
    Sidearm,
    GunAttachment,
    GunSight,
    Headgear,
    Lense,
    Armour,
    ArmourAttachment,
    Boots,
    BootsAttachment,
    Medkit,
    Stimpack,
    Torch,
    Emf,
    Parabolic,
    Thermal,
    UtilityItem,
    BossTrap,
    Countermeasure,
    ExtraGear,
    FakeItem,
    Misc,
    NailGunAmmo,
    PocketHandgunAmmo,
    PistolAmmo,
    RevolverAmmo,
    SmgAmmo,
    ShotgunAmmo,
    CarbineAmmo,
    FlameThrowerAmmo,
    GrenadeLauncherAmmo,
    RocketLauncherAmmo,
    HighCaliberRifleAmmo,
    MinigunAmmo
}
