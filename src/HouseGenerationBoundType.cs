/*
 * Parts of the house that generation can target, as bit flags; UpperFloor takes 2 implicitly.
 */
using System;
using UnityEngine;

[Flags]
public enum HouseGenerationBoundType
{
	GroundFloor = 1,
	UpperFloor,
	Basement = 4,
	OutsideGroundFloor = 8
}
