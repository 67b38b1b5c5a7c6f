using System;
using UnityEngine;

/// <summary>
/// One target of ProceduralBlacklightGraphObjectToggler: the object, the pair of actions applied
/// to it, and the scale factor the Scale action uses.
/// </summary>
[Serializable]
public class ProceduralBlacklightGraphObject
{
    public GameObject target;
    public ProceduralObjectTogglerState state;
    public Vector3 scaleMulti = Vector3.one;
}
