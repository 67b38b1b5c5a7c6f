/*
 * Names enemy minion kinds as single-bit values, so several can be combined in one integer with
 * bitwise OR and tested with HasFlag.
 */
using System;

[Serializable]
[Flags]
public enum EnemyMinionType
{
	None = 1,
	/// <summary>
	/// Ghoul has no explicit value and takes 2, the value after None.
	/// </summary>
	Ghoul,
	Tentacle = 4,
	WallPainting = 8,
	Spider = 16,
	BloodCrawler = 32,
	GroundHand = 64,
	FurnitureThrower = 128,
	DoorMimic = 256,
	CursedClock = 512,
	CreakingDoor = 1024,
	CursedTv = 2048,
	InfestedCorpse = 4096,
	ParasiticCorpse = 8192,
	Spiderling = 16384,
	Spirit = 32768,
	ShadowBeast = 65536,
	FurnitureThrowerx1 = 131072,
	ParasiticCorpsex1 = 262144,
	FurnitureThrowerx2 = 524288,
	Tentaclex2 = 1048576,
	CursedLightsShadowBeast = 2097152,
	_SpiderlingPackSpawner = 4194304
}
