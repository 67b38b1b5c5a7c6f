/*
 * Level theme asset holding prefab lists for each shared furniture kind: chairs, tables,
 * armchairs, double couches, cabinets and bedside tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Procedural/Procedural Level Shared Theme")]
public class ProceduralLevelSharedStats : ScriptableObject
{
    public List<GameObject> chairThemePrefabs;
    public List<GameObject> tableThemePrefabs;
    public List<GameObject> armChairThemePrefabs;
    public List<GameObject> doubleCouchThemePrefabs;
    public List<GameObject> cabinetThemePrefabs;
    public List<GameObject> bedsideTableThemePrefabs;
}
