using System;

/// <summary>
/// Generic headgear is switched on and off with its own key.
/// </summary>
[Serializable]
public enum HeadgearType
{
    Generic
}
