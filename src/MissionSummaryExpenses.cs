using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment used up on a job, per category: item id (ItemStats.id) to the count used.
/// </summary>
public class MissionSummaryExpenses
{
    public Dictionary<string, int> ammoUsed = new Dictionary<string, int>();

    public Dictionary<string, int> countermeasuresUsed = new Dictionary<string, int>();

    public Dictionary<string, int> grenadesUsed = new Dictionary<string, int>();

    public Dictionary<string, int> trapsUsed = new Dictionary<string, int>();

    public Dictionary<string, int> baitsUsed = new Dictionary<string, int>();
}
