/// <summary>
/// Lists the player actions that can be bound to keys; values count up from Forward as 0, so
/// inserting a member shifts every later value.
/// </summary>
public enum KeyBindingType
{
	Forward,
	Backward,
	Left,
	Right,
	Dodge,
	Sprint,
	Reload,
	Torch,
	MainFire,
	SecondaryFire,
	ThirdFire,
	Gun,
	Sidearm,
	Emf,
	ParabolicMic,
	ThermalScanner,
	BossTrap,
	ExtraGear1,
	ExtraGear2,
	Medkit,
	Journal,
	Inventory,
	Escape,
	RemoteTrapDetonator,
	ToggleHeadgearItem,
	ThrowExtraGearItem,
	Skills,
	Stimpack,
	Coutermeasure,
	UnequipAllItems
}
