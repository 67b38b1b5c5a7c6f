using UnityEngine;

/// <summary>
/// The loading screen. The loading tips run their loop as coroutines on it, so the loop lasts while
/// the loading screen is up, whatever happens to the tip text's own object.
/// </summary>
public class LoadingScreenController : Singleton<LoadingScreenController>
{
}
