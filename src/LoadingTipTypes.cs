/*
 * Lists the gameplay tips shown to players, and each member carries its full sentence in a
 * System.ComponentModel Description attribute that code can read back through reflection. These
 * are not flags, and members take the values 0 to 13 in declared order, so inserting one shifts
 * every later value.
 */
using System;
using System.ComponentModel;
using UnityEngine;

[Serializable]
public enum LoadingTipTypes
{
	[Description("Hold right mouse button down to precision aim and target ground enemies.")]
	PrecisionAim,
	/// <summary>
	/// The 'V' key is written into the string itself, so the text does not follow a change to the
	/// Stimpack binding in KeyBindingType.
	/// </summary>
	[Description("Press 'V' to use your stim for an instant heal, note your total health will be reduced for the remainder of the job.")]
	UseStimpack,
	[Description("Use spacebar to dodge attacks, it will be the difference between life and death.")]
	Dodge,
	[Description("Always be ready to retreat, you will keep all gained signs from the job.")]
	RetreatAndKeepSigns,
	/// <summary>
	/// The 66.6% is plain text here, so it has to be edited by hand if the death penalty changes.
	/// </summary>
	[Description("If you die, you will lose 66.6% of signs & rewards gains in that job.")]
	DyingLosePortionOfReward,
	[Description("Equipment marked as orange (such as the sawed-off shotgun) can still be use without a skill, albeit with penalties.")]
	OrangeItemsInInventory,
	[Description("Struggling against a specific enemy? Be sure to check Redback's store for relevant journal entries depicting their weaknesses.")]
	JournalEntries,
	[Description("To breach jammed doors, use precision mode (r-click) on the lock and shoot it open.")]
	BreachingJammedDoors,
	[Description("Establish your reputation by completing contracts for NPCs, in turn unlocking new jobs and possible store items.")]
	Reputation,
	[Description("Hunting sites have increased paranormal interference levels, be sure to upgrade your gadgets for better reliability.")]
	Interference,
	[Description("Use your cryptonomicon to deduct signs during jobs and get an edge on your enemies.")]
	Cryptonomicon,
	/// <summary>
	/// The backslash escapes put literal double quotes around Unleash in the displayed tip.
	/// </summary>
	[Description("Click \"Unleash\" in your cryptonomicon, to fight the poltergeist boss for a chance to earn that high vanquish reward.")]
	UnleashHighReward,
	[Description("To interact with household utilities (such as electrical boxes) unequip your current item.")]
	Utilities,
	[Description("Use the cryptonomicon to learn about the poltergeist haunting the area, and its weaknesses.")]
	CryptonomiconUnleash
}
