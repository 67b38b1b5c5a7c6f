using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The one shared helper of the tests: a fresh scene, objects and controls built in code, clicks.
/// </summary>
static class Kit
{
    static Kit()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
    }

    /// <summary>Destroys every object, resets the clock and input, and empties the save folder.</summary>
    public static void Reset()
    {
        Engine.Reset();
        MainMenuController.isInMission = false;
        foreach (var file in Directory.GetFiles(Application.persistentDataPath))
        {
            File.Delete(file);
        }
    }

    public static GameObject Go(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Gives every empty public or [SerializeField] field of an engine type (Text, Button, GameObject, ...) a new
    /// child object of the field's name holding that component, as a scene would have it wired.
    /// </summary>
    public static T Wire<T>(T component) where T : Component
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
            if (!serialized || field.FieldType.Namespace == null || !field.FieldType.Namespace.StartsWith("UnityEngine") || field.GetValue(component) as UnityEngine.Object != null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(component, Go(field.Name, component.transform));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
            {
                field.SetValue(component, Go(field.Name, component.transform).AddComponent(field.FieldType));
            }
        }
        return component;
    }

    public static void Click(Component target)
    {
        ((IPointerClickHandler)target).OnPointerClick(new PointerEventData(EventSystem.current));
    }
}
