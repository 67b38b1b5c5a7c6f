using System;
using UnityEngine;

/// <summary>
/// One loading tip of a quest; the tip's text is the Description of its type.
/// </summary>
[Serializable]
public class LoadingTipsLogicContainer
{
    public string questId;

    public LoadingTipTypes loadingTipType;
}
