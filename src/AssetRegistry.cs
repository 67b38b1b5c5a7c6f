using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds a data asset (an item, clue, quest, skill or recipe) again from its id. Saved data keeps
/// only the id of the asset it refers to, and looks the asset up here after loading. An asset is
/// registered when its id is set.
/// </summary>
public static class AssetRegistry<T> where T : Object
{
    private static readonly Dictionary<string, T> assetsById = new Dictionary<string, T>();

    public static void Register(string id, T asset)
    {
        if (!string.IsNullOrEmpty(id))
        {
            assetsById[id] = asset;
        }
    }

    /// <summary>
    /// Null when no live asset has this id.
    /// </summary>
    public static T Find(string id)
    {
        T asset;
        if (string.IsNullOrEmpty(id) || !assetsById.TryGetValue(id, out asset) || asset == null)
        {
            return null;
        }
        return asset;
    }
}
