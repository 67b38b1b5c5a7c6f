/*
 * Names kinds of grid graph; members take the values 0 to 4 in declared order.
 */
using System;
using UnityEngine;

[Flags]
public enum GridGraphTypes
{
	BigPhysical,
	SmallPhysical,
	Ethereal,
	ShadowRoom,
	Blacklight
}
