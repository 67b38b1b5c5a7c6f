/*
 * Builds the settings menu with its tabs, a key binding row prefab, quality presets and the main
 * menu's popup, then drives it as a player would through clicks, dropdown values and key presses.
 * One walkthrough covers tabs, display, sound, cursor, rebinding, saving, Back and reset. Shorter
 * tests cover rebinding with overriding allowed, the save button measured against the snapshot
 * taken on Show, and the size limit of the hardware cursor. Each step is checked by reading back
 * the Live settings object, the settings files and the popup's action buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SettingsScreenTests
{
    // The screen as a scene holds it, with the menu's popup; Awake runs on activation.
    static SettingsMenuController Build(bool canOverride = false)
    {
        // Clicks need an EventSystem, and the popup is reached through the popupController of the
        // MainMenuController singleton, which is also what Yes clicks.
        Kit.Add<EventSystem>("EventSystem");
        var popup = Kit.Wire(Kit.Add<PopupController>("Popup", Kit.Add<MainMenuController>("MainMenu").transform));
        Singleton<MainMenuController>.instance.popupController = popup;
        // The label gives the action button template a Text child for the buttons made from it.
        Kit.Add<Text>("Label", popup.actionButtonTemplate.transform);
        popup.actionButtonTemplate.gameObject.SetActive(false);
        var root = Kit.Go("Settings");
        root.SetActive(false);
        var s = Kit.Wire(root.AddComponent<SettingsMenuController>());
        s.canOverrideKeyBindings = canOverride;
        s.tabs = new List<SettingsTabContainer>();
        // There is one tab per SettingsTabTypes value, each with an Image sprite, its own
        // highlighted sprite, a selected marker and a page.
        foreach (SettingsTabTypes type in Enum.GetValues(typeof(SettingsTabTypes)))
        {
            var tab = new SettingsTabContainer { tabType = type, tabButton = Kit.Add<Button>(type + "Tab", s.screenGo.transform) };
            tab.tabButton.gameObject.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            tab.tabButton.spriteState = new SpriteState { highlightedSprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero) };
            tab.tabButtonSelectedGo = Kit.Go("Selected", tab.tabButton.transform);
            tab.tabGo = Kit.Go(type + "Page", s.screenGo.transform);
            s.tabs.Add(tab);
        }
        // SaveEnabled reads the interactable flag of this CanvasGroup.
        s.saveChangesButton.gameObject.AddComponent<CanvasGroup>();
        Kit.Add<Text>("Title", s.changeKeyBindingGo.transform);
        Kit.Add<Text>("Name", s.keyBindingItemPrefab.transform);
        Kit.Add<Text>("ChangeButtonKey", s.keyBindingItemPrefab.transform);
        Kit.Add<Button>("ChangeButton", s.keyBindingItemPrefab.transform);
        // The prefab is hidden so that only rows cloned from it are active, and Row and the row
        // count skip inactive objects.
        s.keyBindingItemPrefab.SetActive(false);
        s.graphicsQualityPresets = new List<SettingsMenuController.GraphicsQualityPreset>();
        foreach (var name in new[] { "Low", "Medium", "High", "Custom" })
        {
            int i = s.graphicsQualityPresets.Count;
            // Preset i sits at dropdown index i in the order Low, Medium, High, Custom, with
            // anti-aliasing type i, texture type 0 for Low and 1 for the rest.
            s.graphicsQualityPresets.Add(new SettingsMenuController.GraphicsQualityPreset { dropdownIndex = i, name = name, antiAliasingQualityType = (SettingsMenuController.AntiAliasingQualityType)i, textureResolutionQualityType = (SettingsMenuController.TextureResolutionQualityType)Math.Min(i, 1) });
        }
        root.SetActive(true);
        return s;
    }

    static LocalSettingsData Live => Singleton<LocalSettings>.instance.localSettingsData;

    /// <summary>
    /// Rows are picked by being active and by a Name text equal to the binding's description, since
    /// the clones all share the prefab's name prefix.
    /// </summary>
    static Transform Row(SettingsMenuController s, KeyBindingType type) =>
        s.transform.Cast<Transform>().First(t => t.gameObject.activeSelf && t.FindChild("Name") != null && t.FindChild("Name").GetComponent<Text>().text == type.ToDescription());

    static Button Change(SettingsMenuController s, KeyBindingType type) => Row(s, type).FindChild("ChangeButton").GetComponent<Button>();

    static string RowKey(SettingsMenuController s, KeyBindingType type) => Row(s, type).FindChild("ChangeButtonKey").GetComponent<Text>().text;

    static void Press(KeyCode key)
    {
        // The key stays down for one engine step so the menu can see it, then it is released.
        Input.PressKey(key);
        Engine.Step();
        Input.ReleaseKey(key);
    }

    static bool SaveEnabled(SettingsMenuController s) => s.saveChangesButton.GetComponent<CanvasGroup>().interactable;

    static string Shown(Dropdown d) => d.options[d.value].text;

    static void Yes() => Kit.Click(Singleton<MainMenuController>.instance.popupController.GetActionButtons()[0]);

    [Fact]
    public void NewUserWalksThroughTheScreen()
    {
        Kit.Reset();
        var s = Build();
        Live.cursorMode = (int)ForcedCursorMode.Software;
        Live.cursorSize = (int)CursorSize.Gigantic;
        s.Show();
        Engine.Step();
        Assert.True(s.tabs[0].tabGo.activeSelf);
        // There is one active row per KeyBindingType value.
        Assert.Equal(Enum.GetValues(typeof(KeyBindingType)).Length, s.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf && t.name.StartsWith("keyBindingItemPrefab")));
        Assert.False(Change(s, KeyBindingType.MainFire).interactable);
        Assert.Equal("Gigantic", Shown(s.cursorSizeDropdown));

        // Tabs.
        foreach (var tab in s.tabs)
        {
            Kit.Click(tab.tabButton);
            Assert.All(s.tabs, t => Assert.Equal(t == tab, t.tabGo.activeSelf && t.tabButtonSelectedGo.activeSelf));
            Assert.Same(s.tabs[0].tabButton.spriteState.highlightedSprite, tab.tabButton.GetComponent<Image>().sprite);
        }

        // Resolution and quality presets.
        s.resolutionDropdown.value = (int)ResolutionType.R1280x720;
        // Setting the dropdown value changes the screen size at once, before any save.
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        // Custom, index 3, opens the advanced group, and any other preset closes it and applies
        // that preset's own values.
        s.qualitySettingsDropdown.value = 3;
        Assert.True(s.advancedQualitySettingsCanvasGroup.interactable);
        s.qualitySettingsDropdown.value = 2;
        Assert.False(s.advancedQualitySettingsCanvasGroup.interactable);
        Assert.Equal((4, 2, 0), (QualitySettings.antiAliasing, s.antialiasingQualityDropdown.value, Live.textureQualityType));
        s.qualitySettingsDropdown.value = 0;
        Assert.Equal((0, 0, 1), (QualitySettings.antiAliasing, s.antialiasingQualityDropdown.value, Live.textureQualityType));

        // Music toggle and slider.
        Kit.Click(s.musicToggle);
        // Turning music off sets its volume to zero, and turning it on again uses the slider's
        // 0.3.
        Assert.Equal(0f, Singleton<SoundController>.instance.musicVolume);
        s.musicSlider.value = 0.3f;
        Kit.Click(s.musicToggle);
        Assert.Equal(0.3f, Singleton<SoundController>.instance.musicVolume, 3);

        // Hardware cursor with Gigantic stored: the size is clamped to Medium.
        s.cursorModeDropdown.value = 0;
        Assert.Equal((1, 3, "Medium"), (Live.cursorMode, Live.cursorSize, Shown(s.cursorSizeDropdown)));

        // Rebinding: a free key, a key in use, a forbidden key.
        Kit.Click(Change(s, KeyBindingType.Reload));
        // P is free, so Reload takes it and the change panel closes.
        Press(KeyCode.P);
        Assert.Equal(("P", false), (RowKey(s, KeyBindingType.Reload), s.changeKeyBindingGo.activeSelf));
        Kit.Click(Change(s, KeyBindingType.Torch));
        // W already belongs to Forward, so the panel stays open with a message and Torch keeps F.
        // Return is refused as well, and the message clears within 2.1 seconds.
        Press(KeyCode.W);
        Assert.Equal(("W 已在使用中", true), (s.keycodeAlreadyExistsText.text, s.keycodeAlreadyExistsText.gameObject.activeSelf));
        Press(KeyCode.Return);
        Assert.Equal("Return 已保存", s.keycodeAlreadyExistsText.text);
        Assert.Equal(KeyCode.F, Singleton<LocalSettings>.instance.playerKeyBindings.GetKeycodeFromBinding(KeyBindingType.Torch));
        Engine.Run(2.1f);
        Assert.False(s.keycodeAlreadyExistsText.gameObject.activeSelf);
        s.CancelChangingKeyBinding();

        // Save, then open again with the settings read back from the files.
        Assert.True(SaveEnabled(s));
        // Saving closes the screen and writes the settings file.
        Kit.Click(s.saveChangesButton);
        Assert.False(s.screenGo.activeSelf);
        Assert.Contains("\"resolutionWidth\": 1280", File.ReadAllText(LocalSettings.LocalSettingsFilePath));
        // Destroy takes effect at the end of a frame, so a step is needed before the next Show
        // finds the settings gone.
        UnityEngine.Object.Destroy(Singleton<LocalSettings>.instance.gameObject);
        Engine.Step();
        s.Show();
        Engine.Step();
        Assert.Equal(("1280x720", "P", true), (Shown(s.resolutionDropdown), RowKey(s, KeyBindingType.Reload), s.musicToggle.isOn));
        Assert.Equal(0.3f, s.musicSlider.value, 3);

        // Changes, then Back: the popup, Yes restores them, the cursor drawn in the restored mode.
        Kit.Click(s.sfxToggle);
        // Sound and cursor mode are changed here, then Yes in the Back popup puts back the
        // snapshot: sound on, sfx at 1, cursor Auto.
        s.cursorModeDropdown.value = 1;
        Kit.Click(s.backButton);
        Assert.Equal("取消更改？", Singleton<MainMenuController>.instance.popupController.titleText.text);
        Yes();
        Assert.Equal((true, CursorMode.Auto), (Live.soundOn, Cursor.cursorMode));
        Assert.Equal(1f, Singleton<SoundController>.instance.sfxVolume);
        Assert.False(s.screenGo.activeSelf);

        // Reset.
        s.Show();
        // Reset confirms through the popup, restores the defaults of 1920 by 1080 with Reload on
        // R, writes them, and leaves the screen open.
        Kit.Click(s.resetLocalSettingsButton);
        Yes();
        Engine.Step();
        Assert.True(s.screenGo.activeSelf);
        Assert.Equal(("1920x1080", "R"), (Shown(s.resolutionDropdown), RowKey(s, KeyBindingType.Reload)));
        Assert.Contains("\"resolutionWidth\": 1920", File.ReadAllText(LocalSettings.LocalSettingsFilePath));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RebindingBranches()
    {
        Kit.Reset();
        var s = Build(canOverride: true);
        s.Show();
        var keys = Singleton<LocalSettings>.instance.playerKeyBindings;
        Kit.Click(Change(s, KeyBindingType.Reload));
        // With overriding on, Escape doesn't end the rebind, and W is taken from Forward, leaving
        // it with None shown as NONE.
        Press(KeyCode.Escape);
        Assert.True(s.IsChangingKeyBinding());
        Press(KeyCode.W);
        Assert.Equal((KeyCode.W, KeyCode.None, "NONE"), (keys.GetKeycodeFromBinding(KeyBindingType.Reload), keys.GetKeycodeFromBinding(KeyBindingType.Forward), RowKey(s, KeyBindingType.Forward)));
        // Rebinding Reload to W, which it already holds, completes normally.
        Kit.Click(Change(s, KeyBindingType.Reload));
        Press(KeyCode.W);
        Assert.Equal((KeyCode.W, "W", false), (keys.GetKeycodeFromBinding(KeyBindingType.Reload), RowKey(s, KeyBindingType.Reload), s.IsChangingKeyBinding()));
        Kit.Click(Change(s, KeyBindingType.Torch));
        // Mouse0 is refused even with overriding on: Torch keeps F and the rebind stays open.
        Press(KeyCode.Mouse0);
        Assert.Equal(("Mouse0 已保存", KeyCode.F, true), (s.keycodeAlreadyExistsText.text, keys.GetKeycodeFromBinding(KeyBindingType.Torch), s.IsChangingKeyBinding()));
        // With overriding off, pressing F, which is Torch's own key, finishes the rebind and
        // closes the panel.
        s.canOverrideKeyBindings = false;
        Press(KeyCode.F);
        Assert.False(s.changeKeyBindingGo.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SaveButtonFollowsTheSnapshot()
    {
        Kit.Reset();
        var s = Build();
        (Live.cursorSize, Live.cursorMode, Live.postEffectAAQualityType, Live.qualitySettingIndex) = (0, 0, 0, 3);
        // On Show, stored values are normalised to cursor size 3, mode 1 and anti-aliasing 4. That
        // normalised state is the snapshot, so the save button starts disabled.
        s.Show();
        Engine.Step();
        Assert.Equal((3, 1, 4, false), (Live.cursorSize, Live.cursorMode, Live.postEffectAAQualityType, SaveEnabled(s)));
        // Clicking the disabled save button neither closes the screen nor writes a file.
        Kit.Click(s.saveChangesButton);
        Assert.True(s.screenGo.activeSelf);
        Assert.False(File.Exists(LocalSettings.LocalSettingsFilePath));
        // Turning fullscreen on and then off again disables save once more, so save follows the
        // difference from the snapshot and not whether anything was touched.
        Kit.Click(s.fullscreenToggle);
        Engine.Step();
        Assert.True(SaveEnabled(s));
        Kit.Click(s.fullscreenToggle);
        Engine.Step();
        Assert.False(SaveEnabled(s));
        Kit.Click(Change(s, KeyBindingType.Reload));
        Press(KeyCode.P);
        Assert.True(SaveEnabled(s));
        // Quitting while open saves the snapshot over the unsaved binding; Back then hides at once.
        Engine.Quit();
        Assert.Equal(KeyCode.R, PlayerKeyBindings.FromJson(File.ReadAllText(LocalSettings.KeyBindingsFilePath)).GetKeycodeFromBinding(KeyBindingType.Reload));
        Kit.Click(s.backButton);
        Assert.False(s.screenGo.activeSelf);
        // No popup opens, because nothing differs from what was just written.
        Assert.False(Singleton<MainMenuController>.instance.popupController.IsShowing());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void HardwareCursorIsAtMostMedium()
    {
        Kit.Reset();
        var s = Build();
        // A size of 6 is out of range for the hardware cursor, so Show stores 3.
        Live.cursorSize = 6;
        s.Show();
        Assert.Equal(3, Live.cursorSize);
        Assert.Equal(new[] { "Tiny", "Small", "Medium", "" }, s.cursorSizeDropdown.options.Select(o => o.text));
        s.cursorModeDropdown.value = 1;
        // The stored size is one more than the dropdown index, so index 5 in software mode stores
        // 6 with a hotspot of (30, 30). Going back to hardware cuts the size to 3 and the hotspot
        // to (15, 15).
        s.cursorSizeDropdown.value = 5;
        Assert.Equal((6, CursorMode.ForceSoftware, new Vector2(30f, 30f)), (Live.cursorSize, Cursor.cursorMode, Cursor.hotspot));
        s.cursorModeDropdown.value = 0;
        Assert.Equal((3, CursorMode.Auto, new Vector2(15f, 15f)), (Live.cursorSize, Cursor.cursorMode, Cursor.hotspot));
        Assert.Empty(Engine.exceptions);
    }
}
