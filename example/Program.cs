// The host's part: Unity would load the first scene and run its loop. Scenes are not written, so this builds
// in code the objects that scene holds, runs the engine loop until the splash screen completes, then opens the
// settings screen, changes one option through its control, saves, and prints what the screen shows and what
// was saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Makes an empty named object under parent; passing false keeps its zero local position and unit
// scale, so it sits right at the parent.
GameObject Child(string name, Transform parent)
{
    var go = new GameObject(name);
    go.transform.SetParent(parent, false);
    return go;
}

// Like Child, but returns the added component so a field can be filled in one expression.
T Make<T>(string name, Transform parent) where T : Component
{
    return Child(name, parent).AddComponent<T>();
}

// The game's singletons these screens use.
new GameObject("EventSystem").AddComponent<EventSystem>();
new GameObject("LocalSettings").AddComponent<LocalSettings>();
new GameObject("SoundController").AddComponent<SoundController>();
new GameObject("AudioEventData").AddComponent<AudioEventData>();
var mainMenu = new GameObject("MainMenu").AddComponent<MainMenuController>();
mainMenu.popupController = Make<PopupController>("Popup", mainMenu.transform);
mainMenu.popupController.windowGo = mainMenu.popupController.gameObject;
mainMenu.popupController.titleText = Make<Text>("Title", mainMenu.popupController.transform);
mainMenu.popupController.bodyText = Make<Text>("Body", mainMenu.popupController.transform);
mainMenu.popupController.actionButtonTemplate = Make<Button>("Action", mainMenu.popupController.transform);
// The Text child is added before the template is hidden, so anything copied from the template
// carries a label.
Make<Text>("Text", mainMenu.popupController.actionButtonTemplate.transform);
mainMenu.popupController.actionButtonTemplate.gameObject.SetActive(false);

// The splash screen with two splash entries.
var splash = new GameObject("SplashScreen").AddComponent<SplashScreenController>();
splash.splashImage = Make<Image>("Splash", splash.transform);
splash.blackImageCanvasGroup = Make<CanvasGroup>("Black", splash.transform);
splash.blackImageFadeDuration = 0.5f;
splash.splashScreens = new List<SplashScreenContainer>();
// Each entry lasts 0.5 + 1 + 0.5 = 2 seconds of fade in, hold and fade out.
foreach (var name in new[] { "Studio", "Publisher" })
{
    // The sprite covers the whole 256 by 128 texture, with its pivot at the bottom-left corner.
    var sprite = Sprite.Create(new Texture2D(256, 128), new Rect(0, 0, 256, 128), Vector2.zero);
    sprite.name = name;
    splash.splashScreens.Add(new SplashScreenContainer { sprite = sprite, fadeInDuration = 0.5f, remainDuration = 1f, fadeOutDuration = 0.5f });
}

// The settings screen, inactive until opened, with its tabs and controls.
var settingsRoot = new GameObject("SettingsMenu");
// The root is inactive before the controller is added, so Unity holds back its Awake and OnEnable
// until every field is wired.
settingsRoot.SetActive(false);
var settings = settingsRoot.AddComponent<SettingsMenuController>();
settings.screenGo = new GameObject("Screen");
settings.screenGo.transform.SetParent(settingsRoot.transform, false);
var screen = settings.screenGo.transform;
settings.tabs = new List<SettingsTabContainer>();
// One tab per SettingsTabTypes value. Each tab's selected marker sits under its button, and each
// page sits under the screen.
foreach (SettingsTabTypes tabType in Enum.GetValues(typeof(SettingsTabTypes)))
{
    var tab = new SettingsTabContainer { tabType = tabType, tabButton = Make<Button>(tabType + "Tab", screen) };
    tab.tabButton.gameObject.AddComponent<Image>();
    tab.tabButtonSelectedGo = Child(tabType + "Selected", tab.tabButton.transform);
    tab.tabGo = Child(tabType + "Page", screen);
    settings.tabs.Add(tab);
}
// Every control field of the screen gets its control, named after the field.
foreach (var field in typeof(SettingsMenuController).GetFields().Where(f => typeof(Selectable).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(CanvasGroup) || f.FieldType == typeof(Text)))
{
    field.SetValue(settings, Child(field.Name, screen).AddComponent(field.FieldType));
}
// This CanvasGroup's interactable flag is what gets printed after the toggle click.
settings.saveChangesButton.gameObject.AddComponent<CanvasGroup>();
settings.changeKeyBindingGo = Child("ChangeKeyBinding", screen);
Make<Text>("Title", settings.changeKeyBindingGo.transform);
// The row template sits under its own parent and is hidden; the final row count subtracts it.
settings.keyBindingItemPrefab = Child("KeyBindingRow", Child("KeyBindings", screen).transform);
Make<Text>("Name", settings.keyBindingItemPrefab.transform);
Make<Text>("ChangeButtonKey", settings.keyBindingItemPrefab.transform);
Make<Button>("ChangeButton", settings.keyBindingItemPrefab.transform);
settings.keyBindingItemPrefab.SetActive(false);
settings.graphicsQualityPresets = new List<SettingsMenuController.GraphicsQualityPreset>();
foreach (var preset in new[] { "Low", "Medium", "High", "Custom" })
{
    // Count is read before Add, so dropdownIndex matches each preset's position: Low 0, Medium 1,
    // High 2, Custom 3.
    settings.graphicsQualityPresets.Add(new SettingsMenuController.GraphicsQualityPreset { dropdownIndex = settings.graphicsQualityPresets.Count, name = preset });
}
// Activating the root now runs the controller's Awake and OnEnable with everything wired.
settingsRoot.SetActive(true);

// Unity's loop: the splash screen plays until it completes.
bool splashDone = false;
// The handler is attached before Show, so an early completion cannot be missed.
splash.OnComplete += () => splashDone = true;
splash.Show();
Engine.RunUntil(() => splashDone);
// Unity's overloaded == is true for a destroyed object, so this shows whether the splash removed
// itself.
Console.WriteLine($"Splash screen complete at {Time.time:0.00} s; splash object gone: {splash == null}");

settings.Show();
Engine.Step();
var click = new PointerEventData(EventSystem.current);
// The starting value is kept because the final check requires the click to have flipped it.
bool musicWasOn = settings.musicToggle.isOn;
// A pointer click flips an interactable Toggle's isOn; this is the only change made through the
// screen.
settings.musicToggle.OnPointerClick(click);
Engine.Step();
Console.WriteLine($"Music toggle clicked: music on = {settings.musicToggle.isOn}; save enabled = {settings.saveChangesButton.GetComponent<CanvasGroup>().interactable}");
settings.saveChangesButton.OnPointerClick(click);
Engine.Step();

// The screen is opened again after saving, and the printout shows its state at that point.
settings.Show();
Engine.Step();
Console.WriteLine("Settings screen:");
Console.WriteLine($"  selected tab: {settings.tabs.First(t => t.tabGo.activeSelf).tabType}");
foreach (var field in typeof(SettingsMenuController).GetFields().Where(f => f.FieldType == typeof(Dropdown) || f.FieldType == typeof(Toggle) || f.FieldType == typeof(Slider)))
{
    var control = field.GetValue(settings);
    // The filter lets only Dropdown, Toggle and Slider through, so the Slider cast meets nothing
    // else. An empty dropdown prints (empty), and a slider at 0.7 prints 0.7.
    string shown = control is Dropdown d ? (d.options.Count > 0 ? d.options[d.value].text : "(empty)") : control is Toggle t ? t.isOn.ToString() : ((Slider)control).value.ToString("0.##");
    Console.WriteLine($"  {field.Name}: {shown}");
}
// The hidden template is also a child of that parent, hence minus one.
Console.WriteLine($"  key bindings: {settings.keyBindingItemPrefab.transform.parent.childCount - 1} rows");
// The check reads the file back so that it tests what was written, not what is held in memory.
string saved = File.ReadAllText(LocalSettings.LocalSettingsFilePath);
var savedData = JsonUtility.FromJson<LocalSettingsData>(saved);
Console.WriteLine($"Saved in {LocalSettings.LocalSettingsFilePath}: musicOn = {savedData.musicOn}");
// Exit code 1 on any script exception, an unfinished splash, or music not flipped on the toggle or
// in the saved data; otherwise 0.
if (Engine.exceptions.Count > 0 || !splashDone || savedData.musicOn == musicWasOn || settings.musicToggle.isOn == musicWasOn)
{
    Console.WriteLine($"FAILED ({Engine.exceptions.Count} script exceptions)");
    return 1;
}
return 0;
