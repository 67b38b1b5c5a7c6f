/*
 * A singleton that, after base setup in Awake, loads the journal marker and marker-remove sprites
 * from Resources.
 */
using UnityEngine;

public class Textures : Singleton<Textures>
{
    [HideInInspector]
    public Sprite Marker;

    [HideInInspector]
    public Sprite MarkerRemove;

    protected override void Awake()
    {
        base.Awake();

        this.Marker = Resources.Load<Sprite>("Textures/Journal/Marker");
        this.MarkerRemove = Resources.Load<Sprite>("Textures/Journal/MarkerRemove");
    }
}
