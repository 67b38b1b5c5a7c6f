/*
 * Level kinds as bit flags whose Description text matches each name; Asylum takes 2 implicitly.
 */
using System;
using System.ComponentModel;

[Flags]
public enum LevelType
{
	[Description("House")]
	House = 1,
	[Description("Asylum")]
	Asylum,
	[Description("Mansion")]
	Mansion = 4
}
