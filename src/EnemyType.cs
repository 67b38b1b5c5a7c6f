/*
 * Names enemy kinds as bit flags; Kelpie takes 2 implicitly.
 */
using System;

[Serializable]
[Flags]
public enum EnemyType
{
	Banshee = 1,
	Kelpie,
	Shadow = 4,
	Nightmare = 8,
	Werewolf = 16,
	Changling = 32,
	Nosferatu = 64,
	Wendigo = 128,
	Lamia = 256,
	Leviathan = 512,
	Gargoyles = 1024,
	Itzanma = 2048,
	Ghast = 4096
}
