/*
 * Two armour weights, serializable; Light is 0 and Heavy is 1.
 */
using System;

[Serializable]
public enum ArmorType
{
    Light,
    Heavy
}
