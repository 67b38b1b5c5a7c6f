using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The settings and key bindings of this machine. The Set* methods change the live data; the
/// Save* methods make the given data live and write it as JSON under
/// Application.persistentDataPath (localSettings.json, keyBindings.json), which Awake reads back.
/// </summary>
public class LocalSettings : Singleton<LocalSettings>
{
    public const string LocalSettingsFileName = "localSettings.json";
    public const string KeyBindingsFileName = "keyBindings.json";

    public LocalSettingsData localSettingsData = new LocalSettingsData();

    public PlayerKeyBindings playerKeyBindings = new PlayerKeyBindings();

    /// <summary>
    /// Holds objects spawned at run time (ambient insects...) so they are kept together under this
    /// object.
    /// </summary>
    private Transform garbageTransform;

    public static string LocalSettingsFilePath
    {
        get { return Path.Combine(Application.persistentDataPath, LocalSettingsFileName); }
    }

    public static string KeyBindingsFilePath
    {
        get { return Path.Combine(Application.persistentDataPath, KeyBindingsFileName); }
    }

    protected override void Awake()
    {
        base.Awake();

        localSettingsData = ReadFile(LocalSettingsFilePath, JsonUtility.FromJson<LocalSettingsData>, localSettingsData);
        playerKeyBindings = ReadFile(KeyBindingsFilePath, PlayerKeyBindings.FromJson, playerKeyBindings);
    }

    /// <summary>
    /// Makes a copy of the given data live and writes it.
    /// </summary>
    public void SaveLocalSettingsData(LocalSettingsData data)
    {
        localSettingsData = new LocalSettingsData(data);
        WriteFile(LocalSettingsFilePath, JsonUtility.ToJson(localSettingsData, true));
    }

    /// <summary>
    /// Makes a copy of the given bindings live and writes them.
    /// </summary>
    public void SaveKeyBindings(PlayerKeyBindings keyBindings)
    {
        playerKeyBindings = new PlayerKeyBindings(keyBindings);
        WriteFile(KeyBindingsFilePath, playerKeyBindings.ToJson());
    }

    /// <summary>
    /// Back to the default settings and bindings, saved at once.
    /// </summary>
    public void ResetLocalSettings()
    {
        SaveLocalSettingsData(new LocalSettingsData());
        SaveKeyBindings(new PlayerKeyBindings());
    }

    /// <summary>
    /// What fromJson makes of the file; the given data when the file is missing or unreadable (with
    /// a warning), or reads as null.
    /// </summary>
    public static T ReadFile<T>(string path, Func<string, T> fromJson, T data) where T : class
    {
        if (File.Exists(path))
        {
            try
            {
                return fromJson(File.ReadAllText(path)) ?? data;
            }
            catch (Exception exception)
            {
                Debug.LogWarning("Could not read " + path + ": " + exception.Message);
            }
        }

        return data;
    }

    public static void WriteFile(string path, string json)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, json);
    }

    public void AddCustomKeyBinding(KeyBindingType bindingType, KeyCode keyCode)
    {
        playerKeyBindings.SetKeycodeForBinding(bindingType, keyCode);
    }

    /// <summary>
    /// Stores the resolution type with the width and height its name gives (R1920x1080: 1920, 1080).
    /// </summary>
    public void SetResolutionType(ResolutionType resolutionType)
    {
        string[] size = resolutionType.ToString().Substring(1).Split('x');
        localSettingsData.resolutionType = resolutionType;
        localSettingsData.resolutionWidth = int.Parse(size[0]);
        localSettingsData.resolutionHeight = int.Parse(size[1]);
    }

    public void SetFullscreenMode(bool state)
    {
        localSettingsData.isFullscreen = state;
    }

    public void SetQualitySettingType(int qualitySettingIndex)
    {
        localSettingsData.qualitySettingIndex = qualitySettingIndex;
    }

    public void SetTextureQualityType(int value)
    {
        localSettingsData.textureQualityType = value;
    }

    public void SetAntiAliasingQualityType(int value)
    {
        localSettingsData.antiAliasingQualityType = value;
    }

    public void SetAnisotropicFilteringQualityType(int value)
    {
        localSettingsData.anisotropicFilteringQualityType = value;
    }

    public void SetShadowResolutionQualityType(int value)
    {
        localSettingsData.shadowQualityType = value;
    }

    public void SetPostEffectAAQualityType(int value)
    {
        localSettingsData.postEffectAAQualityType = value;
    }

    public void SetPostEffectResolutionQualityType(int value)
    {
        localSettingsData.postEffectResolutionQualityType = value;
    }

    public void SetSoundState(bool state)
    {
        localSettingsData.soundOn = state;
    }

    public void SetMusicState(bool state)
    {
        localSettingsData.musicOn = state;
    }

    public void SetTutorialsState(bool state)
    {
        localSettingsData.tutorialsOn = state;
    }

    public void SetConfirmSellState(bool state)
    {
        localSettingsData.confirmSellOn = state;
    }

    public void SetDisplayHealthBarsState(bool state)
    {
        localSettingsData.displayHealthBarsOn = state;
    }

    public void SetDisplayDamageNumbersState(bool state)
    {
        localSettingsData.displayDamageNumbersOn = state;
    }

    public void SetUseMatureLanguageFilter(bool state)
    {
        localSettingsData.useMatureLanguageFilter = state;
    }

    public void SetCursorSize(int cursorSize)
    {
        localSettingsData.cursorSize = cursorSize;
    }

    public void SetCursorMode(int cursorMode)
    {
        localSettingsData.cursorMode = cursorMode;
    }

    /// <summary>
    /// Moves the object under this one's garbage holder, keeping its world position.
    /// </summary>
    public void PutObjectInGarbage(Transform objectTransform)
    {
        if (garbageTransform == null)
        {
            garbageTransform = new GameObject("Garbage").transform;
            garbageTransform.SetParent(transform, false);
        }

        objectTransform.SetParent(garbageTransform, true);
    }
}
