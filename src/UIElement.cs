using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI object that UIController.GetElement&lt;T&gt; finds by a key from one of the element enums
/// (for example RadarElementEnum.GameObject.GhostHouse). Subclasses cache their own component in
/// Setup.
/// </summary>
public class UIElement : MonoBehaviour
{
    /// <summary>
    /// The element's key as KeyOf writes it ("RadarElementEnum+GameObject.GhostHouse"); set it with
    /// SetElement.
    /// </summary>
    public string elementKey;

    public bool isSetup { get; private set; }

    /// <summary>
    /// The key string of an enum value: its enum type's full name and its name.
    /// </summary>
    public static string KeyOf(Enum element)
    {
        return element.GetType().FullName + "." + element.ToString();
    }

    public void SetElement(Enum element)
    {
        elementKey = KeyOf(element);
    }

    public bool IsElement(Enum element)
    {
        return elementKey == KeyOf(element);
    }

    /// <summary>
    /// Colours the graphic (text or image) on this object.
    /// </summary>
    public virtual void SetColor(Color color)
    {
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            graphic.color = color;
        }
    }

    /// <summary>
    /// Marks the element ready and registers it with the UIController when one exists (the
    /// controller also sets up every element under it).
    /// </summary>
    public virtual void Setup()
    {
        isSetup = true;
        if (Singleton<UIController>.HasInstance())
        {
            Singleton<UIController>.instance.RegisterElement(this);
        }
    }
}
