/*
 * House level layouts as bit flags whose Description text matches each name; DoubleStory takes 2
 * implicitly.
 */
using System;
using System.ComponentModel;

[Flags]
public enum HouseLevelType
{
	[Description("SingleStory")]
	SingleStory = 1,
	[Description("DoubleStory")]
	DoubleStory,
	[Description("DoubleStoryWithBasement")]
	DoubleStoryWithBasement = 4
}
