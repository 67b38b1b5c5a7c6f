/*
 * Languages the game can select; each Description holds a dotted key rather than a display name,
 * and English is value 0.
 */
using System;
using System.ComponentModel;
using UnityEngine;

[Serializable]
public enum SupportedLanguageType
{
	[Description("language.english")]
	English,
	[Description("language.chinesesimplified")]
	ChineseSimplified,
	[Description("language.german")]
	German,
	[Description("language.russian")]
	Russian
}
