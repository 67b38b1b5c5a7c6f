using System;
using System.Collections.Generic;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's general helpers: lists, components, enums, UI texts and fades, screen scale.
/// </summary>
public static class MyExtensions
{
    /// <summary>
    /// The resolution the UI was laid out for; GetResolutionScaleMulti measures against it.
    /// </summary>
    public static readonly Vector2 referenceResolution = new Vector2(1920f, 1080f);

    /// <summary>
    /// A random element of the list (Unity's Random, so InitState makes it repeatable). Throws on an
    /// empty list.
    /// </summary>
    public static T RandomElement<T>(this List<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// A random element, taken out of the list. Throws on an empty list.
    /// </summary>
    public static T RandomElementAndRemove<T>(this List<T> list)
    {
        int index = UnityEngine.Random.Range(0, list.Count);
        T element = list[index];
        list.RemoveAt(index);
        return element;
    }

    /// <summary>
    /// The first element that matches, or null when none does.
    /// </summary>
    public static T FirstOrNull<T>(this IEnumerable<T> source, Func<T, bool> predicate) where T : class
    {
        foreach (T item in source)
        {
            if (predicate(item))
            {
                return item;
            }
        }
        return null;
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// Walks up the hierarchy, parent by parent, and returns the first T found (inactive objects
    /// included). The object itself is tested first unless includeSelf is false. Null if none.
    /// </summary>
    public static T GetComponentInParentRecursive<T>(this GameObject go, bool includeSelf = true) where T : Component
    {
        Transform current = includeSelf ? go.transform : go.transform.parent;
        while (current != null)
        {
            T component = current.GetComponent<T>();
            if (component != null)
            {
                return component;
            }
            current = current.parent;
        }
        return null;
    }

    /// <summary>
    /// Every T below the object (inactive ones included), leaving out those on the object itself.
    /// </summary>
    public static List<T> GetComponentsInChildrenWithoutSelf<T>(this GameObject go) where T : Component
    {
        List<T> result = new List<T>();
        foreach (T component in go.GetComponentsInChildren<T>(true))
        {
            if (component.gameObject != go)
            {
                result.Add(component);
            }
        }
        return result;
    }

    /// <summary>
    /// The text of the value's [Description] attribute, or its name when it has none.
    /// </summary>
    public static string ToDescription(this Enum value)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        if (field != null)
        {
            DescriptionAttribute attribute = field.GetCustomAttribute<DescriptionAttribute>();
            if (attribute != null)
            {
                return attribute.Description;
            }
        }
        return value.ToString();
    }

    public static void SetText(this Text text, string value)
    {
        text.text = value;
    }

    /// <summary>
    /// Keeps the text's colour and changes only its alpha.
    /// </summary>
    public static void SetAlpha(this Text text, float alpha)
    {
        Color color = text.color;
        color.a = alpha;
        text.color = color;
    }

    /// <summary>
    /// Starts fading the group's alpha from one value to the other over duration seconds and
    /// returns at once; the fade runs on a UiFadeOld on the group's object (added if missing).
    /// Wait duration seconds to see it end.
    /// </summary>
    public static Coroutine Fade(this CanvasGroup canvasGroup, float from, float to, float duration)
    {
        UiFadeOld fader = canvasGroup.gameObject.GetOrAddComponent<UiFadeOld>();
        return fader.Fade(from, to, duration);
    }

    /// <summary>
    /// Searches the whole hierarchy under parent (inactive objects included), level by level, for
    /// an object of that name. Null if there is none.
    /// </summary>
    public static Transform FindByName(this Transform parent, string name)
    {
        Queue<Transform> queue = new Queue<Transform>();
        foreach (Transform child in parent)
        {
            queue.Enqueue(child);
        }
        while (queue.Count > 0)
        {
            Transform current = queue.Dequeue();
            if (current.name == name)
            {
                return current;
            }
            foreach (Transform child in current)
            {
                queue.Enqueue(child);
            }
        }
        return null;
    }

    /// <summary>
    /// The screen size over the reference resolution, per axis (1 at 1920 x 1080, 2 at 3840 x 2160).
    /// </summary>
    public static Vector2 GetResolutionScaleMulti()
    {
        return new Vector2(Screen.width / referenceResolution.x, Screen.height / referenceResolution.y);
    }

    /// <summary>
    /// The step to add on each fixed update so that value is covered in duration seconds
    /// (1 over 0.5 s at 0.02 s steps gives 0.04). A duration of zero or less covers it in one step.
    /// </summary>
    public static float GetSpeedBasedOnFixedUpdate(float value, float duration)
    {
        if (duration <= 0f)
        {
            return value;
        }
        return value * Time.fixedDeltaTime / duration;
    }
}
