/*
 * Asset that defines kitchen material swaps. The source materials are matched by name against the
 * materials already on the kitchen meshes. Each preset supplies a cabinet material, door/drawer
 * material pairs and counter materials to use in their place. A selector picks one random preset,
 * then one random door/drawer pair and one random counter material from it. SwitchRendererMaterial
 * then replaces each matching material slot on a renderer with the chosen material.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Procedural/Procedural Kitchen Presets")]
public class ProceduralKitchenPresetsStats : ScriptableObject
{
    [Serializable]
    public class ProceduralKitchenPresetsSelector
    {
        public KitchenPresetSource source;
        public Material chosenCabinetsMat;
        public Material chosenDoorsMat;
        public Material chosenDrawersMat;
        public Material chosenCounterMat;

        public ProceduralKitchenPresetsSelector(ProceduralKitchenPresetsStats kitchenPresetStats)
        {
            // The object initializer copies Material references into a new holder. The materials
            // themselves are shared with the asset, not cloned.
            source = new KitchenPresetSource
            {
                cabinetsMat = kitchenPresetStats.source.cabinetsMat,
                doorsMats = kitchenPresetStats.source.doorsMats,
                drawersMats = kitchenPresetStats.source.drawersMats,
                counterMat = kitchenPresetStats.source.counterMat
            };

            KitchenPreset randomKitchenPreset = kitchenPresetStats.presets.RandomElement();

            chosenCabinetsMat = randomKitchenPreset.cabinetsMat;

            // Doors and drawers are drawn as one pair, so the two always come from the same entry.
            DoorsDrawersMats randomDoorsDrawers = randomKitchenPreset.doorsDrawersMats.RandomElement();
            chosenDoorsMat = randomDoorsDrawers.doorsMat;
            chosenDrawersMat = randomDoorsDrawers.drawersMat;

            chosenCounterMat = randomKitchenPreset.counterMats.RandomElement();
        }

        public void SwitchRendererMaterial(Renderer renderer)
        {
            // Unity's Renderer.materials returns instanced copies whose names end in "
            // (Instance)". That is why the checks below use Contains rather than equality. Because
            // the getter hands back a new array, the edited array has to be assigned back at the
            // end.
            Material[] tempMaterials = renderer.materials;
            for (int i = 0; i < renderer.materials.Length; i++)
            {
                // The branches are checked in order, cabinets first, and the first name match
                // wins. Example: if the source names were "Door" and "DoorFrame", a slot named
                // "DoorFrame (Instance)" would match the earlier branch. Slots that match none of
                // the names are left unchanged.
                if (renderer.materials[i].name.Contains(source.cabinetsMat.name))
                {
                    tempMaterials[i] = chosenCabinetsMat;
                }
                else if (renderer.materials[i].name.Contains(source.doorsMats.name))
                {
                    tempMaterials[i] = chosenDoorsMat;
                }
                else if (renderer.materials[i].name.Contains(source.drawersMats.name))
                {
                    tempMaterials[i] = chosenDrawersMat;
                }
                else if (renderer.materials[i].name.Contains(source.counterMat.name))
                {
                    tempMaterials[i] = chosenCounterMat;
                }
            }
            renderer.materials = tempMaterials;
        }
    }

    /// <summary>
    /// Materials whose names mark which slot a renderer material fills.
    /// </summary>
    [Serializable]
    public class KitchenPresetSource
    {
        public Material cabinetsMat;
        public Material doorsMats;
        public Material drawersMats;
        public Material counterMat;
    }

    /// <summary>
    /// One kitchen look: a fixed cabinet material plus alternative door/drawer pairs and counter
    /// materials to pick from.
    /// </summary>
    [Serializable]
    public class KitchenPreset
    {
        public Material cabinetsMat;
        public List<DoorsDrawersMats> doorsDrawersMats;
        public List<Material> counterMats;
    }

    /// <summary>
    /// Doors and drawers are kept together so a matched pair is chosen as one.
    /// </summary>
    [Serializable]
    public class DoorsDrawersMats
    {
        public Material doorsMat;
        public Material drawersMat;
    }

    public KitchenPresetSource source;
    public List<KitchenPreset> presets;
}
