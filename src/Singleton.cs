using UnityEngine;

/// <summary>
/// Base of the game's one-per-scene behaviours. instance returns the live one: the registered one,
/// else one found in the scene, else a new one made on its own GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();

                if (_instance == null)
                {
                    // AddComponent wakes the new component, whose Awake registers it.
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Whether a live one exists; never makes one.
    /// </summary>
    public static bool HasInstance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType<T>();
        }

        return _instance != null;
    }

    /// <summary>
    /// Registers this one unless another is already alive.
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
