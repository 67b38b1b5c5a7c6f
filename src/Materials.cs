/*
 * A singleton that, after base setup in Awake, loads two shared materials from Resources into
 * fields hidden from the Inspector.
 */
using UnityEngine;

public class Materials : Singleton<Materials>
{
    [HideInInspector]
    public Material ItemSilhoutte;

    [HideInInspector]
    public Material ThermalClue;

    protected override void Awake()
    {
        base.Awake();

        this.ItemSilhoutte = Resources.Load<Material>("Materials/ItemSilhouette");
        this.ThermalClue = Resources.Load<Material>("Materials/ThermalClue");
    }
}
