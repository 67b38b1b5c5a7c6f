/*
 * Kitchen structure theme asset that adds a reference to the kitchen material presets.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Procedural/Procedural Kitchen Theme")]
public class ProceduralKitchenStats : ProceduralStructureStats
{
    public ProceduralKitchenPresetsStats proceduralKitchenPresetsStats;
}
