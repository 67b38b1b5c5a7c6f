/*
 * Cabinet sizes from Tiny to Huge as bit flags; Small takes 2 implicitly.
 */
using System;

[Flags]
public enum FurnitureCabinetType
{
	Tiny = 1,
	Small,
	Medium = 4,
	Large = 8,
	Huge = 16
}
