/*
 * Eleven gun kinds, numbered 0 (Pistol) to 10 (FlameThrower).
 */
using System;

[Serializable]
public enum GunType
{
    Pistol,
    Revolver,
    NailGun,
    Smg,
    Shotgun,
    CombatShotgun,
    Carbine,
    GrenadeLauncher,
    HighCaliberRifle,
    Minigun,
    FlameThrower
}
