/*
 * Item stats for armour, adding its weight: Light or Heavy.
 */
using UnityEngine;

public class ArmorStats : ItemStats
{
    public ArmorType armorType;
}
