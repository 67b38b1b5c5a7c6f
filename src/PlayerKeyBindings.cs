using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The key bound to each KeyBindingType: a default for every type, changed by the settings screen.
/// </summary>
public class PlayerKeyBindings
{
    /// <summary>
    /// The saved form (PlayerKeyBinding itself is not serializable): parallel lists of binding
    /// types and key codes.
    /// </summary>
    [Serializable]
    private class SavedKeyBindings
    {
        public List<int> bindingTypes = new List<int>();
        public List<int> keyCodes = new List<int>();
    }

    private static readonly KeyCode[] forbiddenKeyCodes = new KeyCode[]
    {
        KeyCode.Escape,
        KeyCode.Return,
        KeyCode.Mouse0,
        KeyCode.Mouse1
    };

    private static readonly KeyBindingType[] unchangableKeyBindings = new KeyBindingType[]
    {
        KeyBindingType.MainFire,
        KeyBindingType.SecondaryFire,
        KeyBindingType.Escape
    };

    private List<PlayerKeyBinding> keyBindings = new List<PlayerKeyBinding>();

    public PlayerKeyBindings()
    {
        foreach (KeyBindingType bindingType in Enum.GetValues(typeof(KeyBindingType)))
        {
            keyBindings.Add(new PlayerKeyBinding(bindingType, GetDefaultKeyCode(bindingType)));
        }
    }

    /// <summary>
    /// A deep copy: changing a binding of one leaves the other as it was.
    /// </summary>
    public PlayerKeyBindings(PlayerKeyBindings other)
    {
        foreach (PlayerKeyBinding keyBinding in other.keyBindings)
        {
            keyBindings.Add(new PlayerKeyBinding(keyBinding.bindingType, keyBinding.keyCode));
        }
    }

    public static KeyCode GetDefaultKeyCode(KeyBindingType bindingType)
    {
        switch (bindingType)
        {
            case KeyBindingType.Forward: return KeyCode.W;
            case KeyBindingType.Backward: return KeyCode.S;
            case KeyBindingType.Left: return KeyCode.A;
            case KeyBindingType.Right: return KeyCode.D;
            case KeyBindingType.Dodge: return KeyCode.Space;
            case KeyBindingType.Sprint: return KeyCode.LeftShift;
            case KeyBindingType.Reload: return KeyCode.R;
            case KeyBindingType.Torch: return KeyCode.F;
            case KeyBindingType.MainFire: return KeyCode.Mouse0;
            case KeyBindingType.SecondaryFire: return KeyCode.Mouse1;
            case KeyBindingType.ThirdFire: return KeyCode.Mouse2;
            case KeyBindingType.Gun: return KeyCode.Alpha1;
            case KeyBindingType.Sidearm: return KeyCode.Alpha2;
            case KeyBindingType.Emf: return KeyCode.Alpha3;
            case KeyBindingType.ParabolicMic: return KeyCode.Alpha4;
            case KeyBindingType.ThermalScanner: return KeyCode.Alpha5;
            case KeyBindingType.BossTrap: return KeyCode.Alpha6;
            case KeyBindingType.ExtraGear1: return KeyCode.Alpha7;
            case KeyBindingType.ExtraGear2: return KeyCode.Alpha8;
            case KeyBindingType.Medkit: return KeyCode.Alpha9;
            case KeyBindingType.Journal: return KeyCode.J;
            case KeyBindingType.Inventory: return KeyCode.Tab;
            case KeyBindingType.Escape: return KeyCode.Escape;
            case KeyBindingType.RemoteTrapDetonator: return KeyCode.T;
            case KeyBindingType.ToggleHeadgearItem: return KeyCode.N;
            case KeyBindingType.ThrowExtraGearItem: return KeyCode.G;
            case KeyBindingType.Skills: return KeyCode.K;
            case KeyBindingType.Stimpack: return KeyCode.Q;
            case KeyBindingType.Coutermeasure: return KeyCode.C;
            case KeyBindingType.UnequipAllItems: return KeyCode.X;
            default: return KeyCode.None;
        }
    }

    /// <summary>
    /// The live bindings, one per type in KeyBindingType order.
    /// </summary>
    public List<PlayerKeyBinding> GetAllKeyBindings()
    {
        return keyBindings;
    }

    public KeyCode GetKeycodeFromBinding(KeyBindingType bindingType)
    {
        return keyBindings.Find(x => x.bindingType == bindingType).keyCode;
    }

    public void SetKeycodeForBinding(KeyBindingType bindingType, KeyCode keyCode)
    {
        keyBindings.Find(x => x.bindingType == bindingType).keyCode = keyCode;
    }

    /// <summary>
    /// Keys no binding may take: Escape, Return and the two mouse buttons that drive the menus.
    /// </summary>
    public bool IsForbiddenKeyCode(KeyCode keyCode)
    {
        return Array.IndexOf(forbiddenKeyCodes, keyCode) >= 0;
    }

    /// <summary>
    /// Bindings the player cannot change: the two main fire buttons and Escape.
    /// </summary>
    public bool IsUnchangableKeyBinding(KeyBindingType bindingType)
    {
        return Array.IndexOf(unchangableKeyBindings, bindingType) >= 0;
    }

    /// <summary>
    /// True when any type is bound to a different key in the other.
    /// </summary>
    public bool HasChangesTo(PlayerKeyBindings other)
    {
        for (int i = 0; i < keyBindings.Count; i++)
        {
            if (other.keyBindings[i].keyCode != keyBindings[i].keyCode)
            {
                return true;
            }
        }

        return false;
    }

    public string ToJson()
    {
        SavedKeyBindings savedKeyBindings = new SavedKeyBindings();
        foreach (PlayerKeyBinding keyBinding in keyBindings)
        {
            savedKeyBindings.bindingTypes.Add((int)keyBinding.bindingType);
            savedKeyBindings.keyCodes.Add((int)keyBinding.keyCode);
        }

        return JsonUtility.ToJson(savedKeyBindings, true);
    }

    /// <summary>
    /// The defaults with the saved keys laid over them, so a type missing from the file keeps its
    /// default.
    /// </summary>
    public static PlayerKeyBindings FromJson(string json)
    {
        PlayerKeyBindings playerKeyBindings = new PlayerKeyBindings();
        SavedKeyBindings savedKeyBindings = JsonUtility.FromJson<SavedKeyBindings>(json);

        if (savedKeyBindings != null && savedKeyBindings.bindingTypes != null && savedKeyBindings.keyCodes != null)
        {
            for (int i = 0; i < savedKeyBindings.bindingTypes.Count && i < savedKeyBindings.keyCodes.Count; i++)
            {
                if (Enum.IsDefined(typeof(KeyBindingType), savedKeyBindings.bindingTypes[i]))
                {
                    playerKeyBindings.SetKeycodeForBinding((KeyBindingType)savedKeyBindings.bindingTypes[i], (KeyCode)savedKeyBindings.keyCodes[i]);
                }
            }
        }

        return playerKeyBindings;
    }
}
