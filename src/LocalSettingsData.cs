/*
 * Keeps every player setting in one serializable record with the game's defaults. It has a copy
 * constructor and a field-by-field comparison, and both list every field by hand. A field added to
 * the class must be added to both, or copies will drop it and HasChangesTo will ignore it.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's settings on this machine. The int quality fields hold the engine values the
/// settings screen maps to (texture limit, MSAA samples, AnisotropicFiltering, ShadowResolution,
/// post-effect levels); cursorSize runs 1 to 6 and cursorMode is a ForcedCursorMode.
/// </summary>
[Serializable]
public class LocalSettingsData
{
    /// <summary>
    /// The three resolution fields are stored separately and only start out consistent at 1920 by
    /// 1080; nothing here keeps them in step.
    /// </summary>
    public ResolutionType resolutionType = ResolutionType.R1920x1080;
    public int resolutionWidth = 1920;
    public int resolutionHeight = 1080;
    public bool isFullscreen = true;

    public int qualitySettingIndex = 2;
    public int textureQualityType = 0;
    public int antiAliasingQualityType = 4;
    /// <summary>
    /// Engine enums are cast to int for storage, so the saved JSON holds plain numbers that read
    /// back into int fields.
    /// </summary>
    public int anisotropicFilteringQualityType = (int)AnisotropicFiltering.ForceEnable;
    public int shadowQualityType = (int)ShadowResolution.High;
    public int postEffectAAQualityType = 4;
    public int postEffectResolutionQualityType = 0;

    public bool soundOn = true;
    public bool musicOn = true;
    public float soundVolume = 1f;
    public float musicVolume = 0.7f;

    public bool tutorialsOn = true;
    public bool confirmSellOn = true;
    public bool displayDamageNumbersOn = true;
    public bool displayHealthBarsOn = true;
    public bool useMatureLanguageFilter = false;

    /// <summary>
    /// Because cursor size and mode are stored as ints, a saved number outside either enum's range
    /// still loads without error.
    /// </summary>
    public int cursorSize = (int)CursorSize.Medium;
    public int cursorMode = (int)ForcedCursorMode.Hardware;

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so it is written out.
    /// JsonUtility.FromJson creates the object through it and then sets only the keys present in
    /// the text, so missing keys keep these defaults.
    /// </summary>
    public LocalSettingsData()
    {
    }

    /// <summary>
    /// Every field is a value type, so the copy shares nothing with other; a null other throws
    /// NullReferenceException.
    /// </summary>
    public LocalSettingsData(LocalSettingsData other)
    {
        resolutionType = other.resolutionType;
        resolutionWidth = other.resolutionWidth;
        resolutionHeight = other.resolutionHeight;
        isFullscreen = other.isFullscreen;

        qualitySettingIndex = other.qualitySettingIndex;
        textureQualityType = other.textureQualityType;
        antiAliasingQualityType = other.antiAliasingQualityType;
        anisotropicFilteringQualityType = other.anisotropicFilteringQualityType;
        shadowQualityType = other.shadowQualityType;
        postEffectAAQualityType = other.postEffectAAQualityType;
        postEffectResolutionQualityType = other.postEffectResolutionQualityType;

        soundOn = other.soundOn;
        musicOn = other.musicOn;
        soundVolume = other.soundVolume;
        musicVolume = other.musicVolume;

        tutorialsOn = other.tutorialsOn;
        confirmSellOn = other.confirmSellOn;
        displayDamageNumbersOn = other.displayDamageNumbersOn;
        displayHealthBarsOn = other.displayHealthBarsOn;
        useMatureLanguageFilter = other.useMatureLanguageFilter;

        cursorSize = other.cursorSize;
        cursorMode = other.cursorMode;
    }

    /// <summary>
    /// True when any field differs from the other's.
    /// </summary>
    public bool HasChangesTo(LocalSettingsData other)
    {
        // The first differing field ends the check. Floats are compared exactly, so a volume that
        // differs by the smallest amount still counts as a change; for example, musicVolume 0.7
        // against 0.70001 returns true.
        return resolutionType != other.resolutionType
            || resolutionWidth != other.resolutionWidth
            || resolutionHeight != other.resolutionHeight
            || isFullscreen != other.isFullscreen
            || qualitySettingIndex != other.qualitySettingIndex
            || textureQualityType != other.textureQualityType
            || antiAliasingQualityType != other.antiAliasingQualityType
            || anisotropicFilteringQualityType != other.anisotropicFilteringQualityType
            || shadowQualityType != other.shadowQualityType
            || postEffectAAQualityType != other.postEffectAAQualityType
            || postEffectResolutionQualityType != other.postEffectResolutionQualityType
            || soundOn != other.soundOn
            || musicOn != other.musicOn
            || soundVolume != other.soundVolume
            || musicVolume != other.musicVolume
            || tutorialsOn != other.tutorialsOn
            || confirmSellOn != other.confirmSellOn
            || displayDamageNumbersOn != other.displayDamageNumbersOn
            || displayHealthBarsOn != other.displayHealthBarsOn
            || useMatureLanguageFilter != other.useMatureLanguageFilter
            || cursorSize != other.cursorSize
            || cursorMode != other.cursorMode;
    }
}
