using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A quest's loading tips: important ones are preferred over misc ones.
/// </summary>
[Serializable]
public class LoadingTipsContainer
{
    /// <summary>
    /// The quest the tips belong to; the loading screen fills it in from QuestStats.id.
    /// </summary>
    public string questId;

    public List<LoadingTipsLogicContainer> important = new List<LoadingTipsLogicContainer>();

    public List<LoadingTipsLogicContainer> misc = new List<LoadingTipsLogicContainer>();
}
