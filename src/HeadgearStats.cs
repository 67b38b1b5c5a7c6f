/*
 * Item stats for headgear, adding one field naming its type.
 */
using UnityEngine;

public class HeadgearStats : ItemStats
{
    public HeadgearType headgearType;
}
