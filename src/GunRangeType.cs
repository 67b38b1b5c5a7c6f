/*
 * Range bands from PointBlank to Long, with the values 0 to 5 in that order.
 */
using System;
using UnityEngine;

[Serializable]
public enum GunRangeType
{
	PointBlank,
	Short,
	MediumMinus,
	Medium,
	MediumPlus,
	Long
}
