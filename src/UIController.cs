using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-mission UI root: finds the UI elements by key and the panels by type, and holds the
/// in-game popup, quick menu and skill table. Coroutines that must outlive a UI element run on it.
/// </summary>
public class UIController : Singleton<UIController>
{
    public PopupController popupController;
    public QuickMenuController quickMenuController;
    public SkillUpgradeTable skillUpgradeTable;

    private List<UIElement> elements = new List<UIElement>();

    protected override void Awake()
    {
        base.Awake();
        SetupElements();
    }

    /// <summary>
    /// Sets up every element under the controller, inactive ones included.
    /// </summary>
    public void SetupElements()
    {
        foreach (UIElement element in GetComponentsInChildren<UIElement>(true))
        {
            if (!element.isSetup)
            {
                element.Setup();
            }
            RegisterElement(element);
        }
    }

    public void RegisterElement(UIElement element)
    {
        if (!elements.Contains(element))
        {
            elements.Add(element);
        }
    }

    /// <summary>
    /// The element of type T registered under that key, looking again under the controller for
    /// elements added since; null when there is none.
    /// </summary>
    public T GetElement<T>(Enum element) where T : UIElement
    {
        T found = FindElement<T>(element);
        if (found == null)
        {
            SetupElements();
            found = FindElement<T>(element);
        }
        return found;
    }

    private T FindElement<T>(Enum element) where T : UIElement
    {
        // Destroyed elements drop out of the list.
        elements.RemoveAll(x => x == null);
        foreach (UIElement item in elements)
        {
            if (item is T typed && item.IsElement(element))
            {
                return typed;
            }
        }
        return null;
    }

    /// <summary>
    /// The panel of type T under the controller (inactive ones included); null when there is none.
    /// </summary>
    public T GetPanel<T>() where T : UIPanel
    {
        return GetComponentInChildren<T>(true);
    }
}
