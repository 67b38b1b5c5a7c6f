/*
 * Serializable condition that holds only a house generation bound type.
 */
using UnityEngine;

[System.Serializable]
public class ProceduralRemoveWallCondition
{
    public HouseGenerationBoundType houseGenerationBoundType;

}
