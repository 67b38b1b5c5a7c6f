using System;

/// <summary>
/// Marks a [Flags] enum field whose inspector lets several members be picked at once.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class EnumMultiSelectFlagsAttribute : Attribute
{
}
