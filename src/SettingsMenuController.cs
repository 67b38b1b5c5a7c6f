/*
 * Drives a settings screen whose controls preview each edit at once and keep a snapshot of the
 * last accepted state. Show fills every dropdown, toggle and slider from the shared LocalSettings
 * data, builds one row per key binding, and then copies the live settings and bindings as that
 * snapshot. Each control's handler writes its change straight into LocalSettings and applies it to
 * the screen, QualitySettings, cursor or sound mixer. Update captures keys for rebinding and
 * enables the save button only while the live data differs from the snapshot. Saving makes the
 * live data the new snapshot and stores it; backing out after confirming, or quitting while shown,
 * stores the snapshot instead.
 */
using Pathfinding;
using Pathfinding.RVO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsMenuController : MonoBehaviour
{
    /// <summary>
    /// One resolution choice. Its id is its row in resolutionDropdown and its key in
    /// resolutionOptions, and width and height are parsed from the enum member's name in
    /// CreateResolutionOptions.
    /// </summary>
    [Serializable]
	public class ResolutionOption
	{
        public int id;
        public ResolutionType resolutionType;
        public int width;
        public int height;
    }

    [Serializable]
    public class SupportedLanguageOption
    {
        public int id;
        public SupportedLanguageType languageType;
    }

    /// <summary>
    /// A named quality preset set up in the inspector. dropdownIndex is both its key in
    /// graphicsQualityPresetOptions and the number stored as qualitySettingIndex, and the Get
    /// helpers turn each enum field into an engine value and a dropdown row when
    /// UpdateQualitySettings applies it.
    /// </summary>
    [Serializable]
    public class GraphicsQualityPreset
    {
        public int dropdownIndex;
        public string name;
        public TextureResolutionQualityType textureResolutionQualityType;
        public AntiAliasingQualityType antiAliasingQualityType;
        public ShadowResolutionQualityType shadowResolutionQualityType;
        public AnisotropicFilteringQualityType anisotropicFilteringQualityType;
        public PostEffectAAQualityType postEffectAAQualityType;
        public PostEffectResolutionQualityType postEffectResolutionQualityType;
    }

    /// <summary>
    /// Links a dropdown row to a stored setting number. id is the row index, assigned 0, 1, 2 in
    /// the order options are added, and value is what LocalSettings keeps; for example the
    /// FourTimes anti-aliasing row has id 2 and value 4.
    /// </summary>
    [Serializable]
    public class GenericDropdownOption
    {
        public int id;
        public int value;
    }

    /// <summary>
    /// The member order of each of these enums is the row order of its dropdown, because the Create
    /// methods walk Enum.GetValues, which yields members sorted by value.
    /// </summary>
    [Serializable]
    public enum TextureResolutionQualityType
    {
        HalfRes,
        FullRes
    }

    /// <summary>
    /// Rows 0 to 3 map to the MSAA sample counts 0, 2, 4 and 8 through GetAntiAliasingValue, and
    /// the sample count is what gets stored.
    /// </summary>
    [Serializable]
    public enum AntiAliasingQualityType
    {
        Off,
        TwoTimes,
        FourTimes,
        EightTimes
    }

    /// <summary>
    /// Mapped to Unity's ShadowResolution Medium, High and VeryHigh; the stored number is that
    /// Unity enum cast to int.
    /// </summary>
    [Serializable]
    public enum ShadowResolutionQualityType
    {
        MediumResolution,
        HighResolution,
        VeryHighResolution
    }

    /// <summary>
    /// Off and On become AnisotropicFiltering.Disable and ForceEnable; the stored number is the
    /// Unity enum cast to int.
    /// </summary>
    [Serializable]
    public enum AnisotropicFilteringQualityType
    {
        Off,
        On
    }

    /// <summary>
    /// Stored as 1 to 4, so a stored 0 can only mean unset, which
    /// CreatePostEffectAAQualityTypeOptions replaces with 4.
    /// </summary>
    [Serializable]
    public enum PostEffectAAQualityType
    {
        OneTimes,
        TwoTimes,
        ThreeTimes,
        FourTimes
    }

    /// <summary>
    /// Stored in reverse of member order: QuarterResolution 2, HalfResolution 1, FullResolution 0.
    /// </summary>
    [Serializable]
    public enum PostEffectResolutionQualityType
    {
        QuarterResolution,
        HalfResolution,
        FullResolution
    }

    /// <summary>
    /// Static, so IsShowing answers without a reference to the instance. Show sets it, Hide and
    /// OnDestroy clear it, and OnApplicationQuit only saves while it is true.
    /// </summary>
    static bool isShowing = false;
    
    /// <summary>
    /// Inspector list of presets. Rows are added in list order but looked up by dropdownIndex, so
    /// each preset's dropdownIndex must equal its position in this list.
    /// </summary>
    public List<GraphicsQualityPreset> graphicsQualityPresets;

    /// <summary>
    /// Each of these maps is keyed by dropdown row index and rebuilt from scratch every time Show
    /// runs; the matching handler looks up the selected row here.
    /// </summary>
    Dictionary<int, ResolutionOption> resolutionOptions = new Dictionary<int, ResolutionOption>();
    Dictionary<int, GraphicsQualityPreset> graphicsQualityPresetOptions = new Dictionary<int, GraphicsQualityPreset>();
    Dictionary<int, GenericDropdownOption> textureResolutionQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> antiAliasingQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> anisotropicFilteringQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> shadowResolutionQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> postEffectAAQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> postEffectResolutionQualityOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> cursorSizeOptions = new Dictionary<int, GenericDropdownOption>();
    Dictionary<int, GenericDropdownOption> cursorModeOptions = new Dictionary<int, GenericDropdownOption>();

    /// <summary>
    /// When true, pressing a key another binding already uses moves that key to the binding being
    /// edited and clears it from the other one, instead of rejecting it.
    /// </summary>
    public bool canOverrideKeyBindings;
    public GameObject screenGo;
    public List<SettingsTabContainer> tabs;
    public Button backButton;
    public Button saveChangesButton;
    public Button resetLocalSettingsButton;

    public Dropdown resolutionDropdown;
    public CanvasGroup advancedQualitySettingsCanvasGroup;
    public Dropdown qualitySettingsDropdown;
    public Dropdown textureResolutionQualityDropdown;
    public Dropdown antialiasingQualityDropdown;
    public Dropdown shadowResolutionQualityDropdown;
    public Dropdown anisotropicFilteringQualityDropdown;
    public Dropdown postEffectAAQualityDropdown;
    public Dropdown postEffectResolutionQualityDropdown;
    public Toggle fullscreenToggle;
    /// <summary>
    /// Template row already placed in the hierarchy. Clones go under its parent and are switched
    /// on, and each needs children named Name, ChangeButtonKey and ChangeButton, which this class
    /// finds by name.
    /// </summary>
    public GameObject keyBindingItemPrefab;
    /// <summary>
    /// Prompt shown while a key is being captured; its Title child receives the action's
    /// description.
    /// </summary>
    public GameObject changeKeyBindingGo;
    public Text keycodeAlreadyExistsText;
    
    public Toggle sfxToggle;
    public Toggle musicToggle;
    public Slider sfxSlider;
    public Slider musicSlider;
    /// <summary>
    /// Row object per binding type, so Update can rewrite a row's key label after a rebind without
    /// rebuilding the list.
    /// </summary>
    Dictionary<KeyBindingType, GameObject> keybindingGos = new Dictionary<KeyBindingType, GameObject>();
    public Toggle tutorialsToggle;
    public Toggle confirmSellToggle;
    public Toggle displayDamageNumbersToggle;
    public Toggle displayHealthBarsToggle;
    public Toggle useMatureLanguageFilterToggle;
    public Slider cursorSpeedSlider;
    public Dropdown cursorSizeDropdown;
    public Dropdown cursorModeDropdown;

    SettingsTabTypes currentSelectedTabType;
    /// <summary>
    /// Both sprites are read from the first tab in Awake and then used for every tab.
    /// </summary>
    Sprite tabNormalStateSprite;
    Sprite tabSelectedStateSprite;

    /// <summary>
    /// True from a row's change button click until a key is accepted or capture is cancelled;
    /// Update polls the keyboard only while it is set.
    /// </summary>
    bool isChangingKeyBinding;
    PlayerKeyBinding currentChangingKeyBinding;

    /// <summary>
    /// Game time until which the duplicate-key warning stays visible. Starting at -1000 keeps the
    /// warning hidden from the first frame, since Time.time is never negative.
    /// </summary>
    float keycodeAlreadyExistsTimer = -1000f;
    /// <summary>
    /// Game time before which music slider moves stay silent; -1000 lets the very first move play a
    /// click.
    /// </summary>
    float musicSliderSoundEventTimer = -1000f;

    /// <summary>
    /// Snapshots copied in Show and OnSaveChangesClicked. Live edits go to LocalSettings, while
    /// these hold the last accepted state for comparing, reverting and saving on quit. Both are
    /// null until Show first runs.
    /// </summary>
    LocalSettingsData currentLocalSettingsData;
    PlayerKeyBindings currentPlayerKeyBindings;

    /// <summary>
    /// The save button's group, which Update dims and disables while nothing differs from the
    /// snapshot.
    /// </summary>
    CanvasGroup saveChangesCanvasGroup;

	public static bool IsShowing()
	{
		return SettingsMenuController.isShowing;
	}

    /// <summary>
    /// Clears the static flag so a destroyed screen never reports itself as showing.
    /// </summary>
    void OnDestroy()
    {
        isShowing = false;
    }
	
	public bool IsChangingKeyBinding()
	{
		return isChangingKeyBinding;
	}
	
	/// <summary>
	/// Leaves capture mode and hides the prompt without changing any binding.
	/// </summary>
	public void CancelChangingKeyBinding()
	{
		isChangingKeyBinding = false;
        changeKeyBindingGo.SetActive(false);
	}
	
	/// <summary>
	/// Rebuilds every control on each call, which is also how the screen refreshes after
	/// ResetLocalSettings.
	/// </summary>
	public void Show()
	{
		isShowing = true;
        // Every Show opens on the Game tab, whatever tab was last selected.
        currentSelectedTabType = SettingsTabTypes.Game;
        SelectTab(currentSelectedTabType);

        screenGo.SetActive(true);

        // Setting a dropdown's or toggle's value fires its listener when the value actually
        // changes, so these fills can also write into LocalSettings and apply settings.
        CreateResolutionOptions();
        CreateQualitySettingsOptions();
        CreateTextureResolutionQualityTypeOptions();
		CreateAntiAliasingQualityTypeOptions();
		CreateAnisotropicFilteringQualityTypeOptions();
		CreateShadowResolutionQualityTypeOptions();
		CreatePostEffectAAQualityTypeOptions();
		CreatePostEffectResolutionQualityTypeOptions();

		// Mode options come first because they may store the Hardware default, and the stored mode
		// then decides which cursor sizes are offered.
		CreateCursorModeOptions();
        CreateCursorSizeOptions((ForcedCursorMode)Singleton<LocalSettings>.instance.localSettingsData.cursorMode);
        
		CreateKeyBindingItems();

		fullscreenToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.isFullscreen;
		sfxToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.soundOn;
		musicToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.musicOn;
		sfxSlider.value = Singleton<LocalSettings>.instance.localSettingsData.soundVolume;
		musicSlider.value = Singleton<LocalSettings>.instance.localSettingsData.musicVolume;
        tutorialsToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.tutorialsOn;
        confirmSellToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.confirmSellOn;
        displayHealthBarsToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.displayHealthBarsOn;
        displayDamageNumbersToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.displayDamageNumbersOn;
        useMatureLanguageFilterToggle.isOn = Singleton<LocalSettings>.instance.localSettingsData.useMatureLanguageFilter;

        // The snapshot is taken last so that defaults stored by the Create calls, and writes from
        // listeners fired while filling, count as the starting state rather than as unsaved
        // changes.
        currentLocalSettingsData = new LocalSettingsData(Singleton<LocalSettings>.instance.localSettingsData);
        currentPlayerKeyBindings = new PlayerKeyBindings(Singleton<LocalSettings>.instance.playerKeyBindings);
	}

    /// <summary>
    /// Hides without saving or reverting; callers handle that before calling it.
    /// </summary>
    public void Hide()
    {
		isShowing = false;
        screenGo.SetActive(false);
    }

    void OnTabButtonClicked(SettingsTabTypes tabType)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        SelectTab(tabType);
    }

    /// <summary>
    /// Resets every tab to the normal sprite, then marks the tab of the given type. First throws if
    /// no tab in the list has that type.
    /// </summary>
    void SelectTab(SettingsTabTypes tabType)
    {
        tabs.ForEach(x => x.Deselect(tabNormalStateSprite));
        tabs.First(x => x.tabType == tabType).Select(tabSelectedStateSprite);
    }

    /// <summary>
    /// Wires every listener once for the object's life; Show only refills the values.
    /// </summary>
    void Awake()
    {
        // The first tab's current image becomes the normal look and its highlighted sprite the
        // selected look, so the tabs list must not be empty.
        tabNormalStateSprite = tabs[0].tabButton.GetComponent<Image>().sprite;
        tabSelectedStateSprite = tabs[0].tabButton.spriteState.highlightedSprite;

        // ForEach gives each lambda its own x, so each button reports its own tab type.
        tabs.ForEach(x => x.tabButton.onClick.AddListener(() => OnTabButtonClicked(x.tabType)));

        saveChangesCanvasGroup = saveChangesButton.GetComponent<CanvasGroup>();
       
        resolutionDropdown.onValueChanged.AddListener(OnResolutionChanged);
        qualitySettingsDropdown.onValueChanged.AddListener(OnQualitySettingChanged);
        textureResolutionQualityDropdown.onValueChanged.AddListener(OnTextureResolutionQualityChanged);
        antialiasingQualityDropdown.onValueChanged.AddListener(OnAntiAliasingQualityChanged);
		anisotropicFilteringQualityDropdown.onValueChanged.AddListener(OnAnisotropicFilteringQualityChanged);
		shadowResolutionQualityDropdown.onValueChanged.AddListener(OnShadowResolutionQualityChanged);
		postEffectAAQualityDropdown.onValueChanged.AddListener(OnPostEffectAAQualityChanged);
        postEffectResolutionQualityDropdown.onValueChanged.AddListener(OnPostEffectResolutionQualityChanged);
		fullscreenToggle.onValueChanged.AddListener(OnFullscreenChanged);
		sfxToggle.onValueChanged.AddListener(OnSfxToggleChanged);
		musicToggle.onValueChanged.AddListener(OnMusicToggleChanged);
		sfxSlider.onValueChanged.AddListener(OnSfxSliderChanged);
		musicSlider.onValueChanged.AddListener(OnMusicSliderChanged);
        
		backButton.onClick.AddListener(OnBackClicked);
		saveChangesButton.onClick.AddListener(OnSaveChangesClicked);
        resetLocalSettingsButton.onClick.AddListener(OnResetLocalSettingsClicked);
		tutorialsToggle.onValueChanged.AddListener(OnTutorialsToggleChanged);
        confirmSellToggle.onValueChanged.AddListener(OnConfirmSellToggleChanged);
        displayHealthBarsToggle.onValueChanged.AddListener(OnDisplayHealthBarsToggleChanged);
        displayDamageNumbersToggle.onValueChanged.AddListener(OnDisplayDamageNumbersToggleChanged);
        useMatureLanguageFilterToggle.onValueChanged.AddListener(OnUseMatureLanguageFilterToggleChanged);
		cursorSizeDropdown.onValueChanged.AddListener(OnCursorSizeChanged);
		cursorModeDropdown.onValueChanged.AddListener(OnCursorModeChanged);
	}

	/// <summary>
	/// Each frame while visible, it handles a pending key capture, then shows or hides the
	/// duplicate warning, then sets the save button from a comparison with the snapshot.
	/// </summary>
	void Update()
	{
		// Nothing is polled while the screen is hidden, key capture included.
		if (!screenGo.activeSelf)
		{
			return;
		}

		if (isChangingKeyBinding)
		{
			// Every KeyCode is tested each frame while capturing, so whichever listed key goes
			// down that frame is taken.
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode)))
			{
				// Escape is never captured as a binding.
				if (Input.GetKeyDown(keyCode) && keyCode != KeyCode.Escape)
				{
					bool keycodeAlreadyExists = false;
					PlayerKeyBinding duplicateKeyBinding = null;

					// A forbidden key shows the warning for two seconds and capture continues,
					// waiting for another key; pressed at Time.time 10, the warning stays until
					// 12.
					if (Singleton<LocalSettings>.instance.playerKeyBindings.IsForbiddenKeyCode(keyCode))
					{
						keycodeAlreadyExists = true;
						keycodeAlreadyExistsTimer = Time.time + 2f;
						keycodeAlreadyExistsText.text = string.Format("{0} 已保存", keyCode);
					}
					else
					{
						// Duplicates are searched in the live bindings in LocalSettings, not the
						// snapshot, so a key moved earlier in the same session is already seen at
						// its new place.
						foreach (PlayerKeyBinding playerKeyBinding in Singleton<LocalSettings>.instance.playerKeyBindings.GetAllKeyBindings())
						{
							if (playerKeyBinding.keyCode == keyCode)
							{
								duplicateKeyBinding = playerKeyBinding;
								keycodeAlreadyExists = true;
								break;
							}
						}

						// In override mode the new key always wins. Any other binding that already
						// held it is cleared to KeyCode.None, so one key never drives two actions.
						if (canOverrideKeyBindings)
						{
							MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
							Singleton<LocalSettings>.instance.AddCustomKeyBinding(currentChangingKeyBinding.bindingType, keyCode);
							isChangingKeyBinding = false;
							changeKeyBindingGo.SetActive(false);
							// Only this row's label is rewritten; the rows are not rebuilt.
							keybindingGos[currentChangingKeyBinding.bindingType].transform.FindChild("ChangeButtonKey").GetComponent<Text>().text = keyCode.ToPrettyString();

							// Rebinding an action to the key it already holds clears nothing,
							// because the duplicate found is that same binding.
							if (keycodeAlreadyExists && duplicateKeyBinding.bindingType != currentChangingKeyBinding.bindingType)
							{
								// The in-memory binding is cleared as well as the stored one, so
								// the row label and later duplicate checks see KeyCode.None.
								duplicateKeyBinding.keyCode = KeyCode.None;
								Singleton<LocalSettings>.instance.AddCustomKeyBinding(duplicateKeyBinding.bindingType, KeyCode.None);
								keybindingGos[duplicateKeyBinding.bindingType].transform.FindChild("ChangeButtonKey").GetComponent<Text>().text = duplicateKeyBinding.keyCode.ToPrettyString();
							}
						}
						else if (!keycodeAlreadyExists)
						{
							// Without override and with a free key, the key is stored, the prompt
							// closes and the row label is updated.
							MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
							Singleton<LocalSettings>.instance.AddCustomKeyBinding(currentChangingKeyBinding.bindingType, keyCode);
							isChangingKeyBinding = false;
							changeKeyBindingGo.SetActive(false);
							keybindingGos[currentChangingKeyBinding.bindingType].transform.FindChild("ChangeButtonKey").GetComponent<Text>().text = keyCode.ToPrettyString();
						}
                        else
                        {
							// A key held by another binding is rejected with a two-second warning
							// while capture goes on; pressing the binding's own current key just
							// closes the prompt, with nothing stored.
							if (currentChangingKeyBinding.keyCode != keyCode)
							{
								MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
								keycodeAlreadyExistsTimer = Time.time + 2f;
								keycodeAlreadyExistsText.text = string.Format("{0} 已在使用中", keyCode);
							}
							else
							{
								isChangingKeyBinding = false;
								changeKeyBindingGo.SetActive(false);
							}
						}
					}
				}
			}
		}

		// Runs every visible frame, so the warning hides by itself once the timer passes.
		keycodeAlreadyExistsText.gameObject.SetActive(keycodeAlreadyExistsTimer > Time.time);

		// Skipped until Show has taken the snapshot. The comparison runs every frame, so the
		// button reacts both to edits and to edits being undone by hand.
		if (currentLocalSettingsData != null)
		{
			if (currentLocalSettingsData.HasChangesTo(Singleton<LocalSettings>.instance.localSettingsData) ||
			currentPlayerKeyBindings.HasChangesTo(Singleton<LocalSettings>.instance.playerKeyBindings))
			{
				saveChangesCanvasGroup.alpha = 1;
				saveChangesCanvasGroup.interactable = true;
			}
			else
			{
				saveChangesCanvasGroup.alpha = 0.5f;
				saveChangesCanvasGroup.interactable = false;
			}
		}
	}

    /// <summary>
    /// value is the dropdown row, which is the id key into resolutionOptions; the stored fullscreen
    /// flag is kept as it is.
    /// </summary>
    void OnResolutionChanged(int value)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

        ResolutionOption resolutionOption = resolutionOptions[value];
        Singleton<LocalSettings>.instance.SetResolutionType(resolutionOption.resolutionType);
        Screen.SetResolution(resolutionOption.width, resolutionOption.height, Singleton<LocalSettings>.instance.localSettingsData.isFullscreen);

        // The main menu is told about the new size only when a MainMenuController instance exists.
        if (Singleton<MainMenuController>.HasInstance())
        {
			Singleton<MainMenuController>.instance.OnResolutionChanged(resolutionOption.width, resolutionOption.height);
		}
	}

	/// <summary>
	/// The preset is stored by its dropdownIndex before anything is applied.
	/// </summary>
	void OnQualitySettingChanged(int value)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GraphicsQualityPreset selectedQualityPreset = graphicsQualityPresetOptions[value];
		Singleton<LocalSettings>.instance.SetQualitySettingType(selectedQualityPreset.dropdownIndex);

		// Row 3 unlocks the advanced dropdowns and leaves their current values alone. Any other
		// row greys them out and pushes its preset, so choosing row 0 writes that preset's
		// texture, MSAA, anisotropic and shadow values and moves each advanced dropdown to match.
		if (value == 3)
		{
			advancedQualitySettingsCanvasGroup.alpha = 1f;
            advancedQualitySettingsCanvasGroup.interactable = true;
        }
		else
		{
			advancedQualitySettingsCanvasGroup.alpha = 0.5f;
            advancedQualitySettingsCanvasGroup.interactable = false;
            UpdateQualitySettings(selectedQualityPreset);
        }
	}

    /// <summary>
    /// Applies a preset in three passes: engine settings, then advanced dropdowns, then stored
    /// values. Moving a dropdown to a new row also fires its handler, which stores and applies that
    /// row, so the final Set calls repeat those writes. Post-effect values only go to the dropdowns
    /// and LocalSettings.
    /// </summary>
    void UpdateQualitySettings(GraphicsQualityPreset preset)
    {
		// masterTextureLimit 0 keeps full-size textures and 1 drops one mip level, which is why
		// HalfRes maps to 1.
		QualitySettings.masterTextureLimit = GetTextureResolutionValue(preset.textureResolutionQualityType);
		QualitySettings.antiAliasing = GetAntiAliasingValue(preset.antiAliasingQualityType);
		QualitySettings.anisotropicFiltering = GetAnisotropicFilteringValue(preset.anisotropicFilteringQualityType);
		QualitySettings.shadowResolution = GetShadowResolutionValue(preset.shadowResolutionQualityType);
		textureResolutionQualityDropdown.value = GetDropdownIndexFromTextureQuality(preset.textureResolutionQualityType);
		antialiasingQualityDropdown.value = GetDropdownIndexFromAntiAliasingQuality(preset.antiAliasingQualityType);
		anisotropicFilteringQualityDropdown.value = GetDropdownIndexFromAnisotropicFilteringQuality(preset.anisotropicFilteringQualityType);
		shadowResolutionQualityDropdown.value = GetDropdownIndexFromShadowQuality(preset.shadowResolutionQualityType);
		postEffectAAQualityDropdown.value = GetDropdownIndexFromPostEffectAAQuality(preset.postEffectAAQualityType);
		postEffectResolutionQualityDropdown.value = GetDropdownIndexFromPostEffectResolutionQuality(preset.postEffectResolutionQualityType);
        Singleton<LocalSettings>.instance.SetTextureQualityType(GetTextureResolutionValue(preset.textureResolutionQualityType));
        Singleton<LocalSettings>.instance.SetAntiAliasingQualityType(GetAntiAliasingValue(preset.antiAliasingQualityType));
        // Anisotropic and shadow values are stored as the Unity enums cast to int, matching the
        // casts back in their handlers and in RevertAnyVideoSettings.
        Singleton<LocalSettings>.instance.SetAnisotropicFilteringQualityType((int)GetAnisotropicFilteringValue(preset.anisotropicFilteringQualityType));
        Singleton<LocalSettings>.instance.SetShadowResolutionQualityType((int)GetShadowResolutionValue(preset.shadowResolutionQualityType));
        Singleton<LocalSettings>.instance.SetPostEffectAAQualityType(GetPostEffectAAValue(preset.postEffectAAQualityType));
        Singleton<LocalSettings>.instance.SetPostEffectResolutionQualityType(GetPostEffectResolutionValue(preset.postEffectResolutionQualityType));
    }

    /// <summary>
    /// Row index of a texture type, equal to its enum position as listed by
    /// CreateTextureResolutionQualityTypeOptions; unknown values go to row 1.
    /// </summary>
    int GetDropdownIndexFromTextureQuality(TextureResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case TextureResolutionQualityType.HalfRes:
				return 0;
			case TextureResolutionQualityType.FullRes:
				return 1;
			default:
				return 1;
		}
	}

	/// <summary>
	/// Number for QualitySettings.masterTextureLimit and for the stored textureQualityType: full 0,
	/// half 1, unknown treated as full.
	/// </summary>
	int GetTextureResolutionValue(TextureResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case TextureResolutionQualityType.HalfRes:
				return 1;
			case TextureResolutionQualityType.FullRes:
				return 0;
			default:
				return 0;
		}
	}

    /// <summary>
    /// Unknown values fall to row 3, the 8x row.
    /// </summary>
    int GetDropdownIndexFromAntiAliasingQuality(AntiAliasingQualityType qualityType)
	{
		switch (qualityType)
		{
			case AntiAliasingQualityType.Off:
				return 0;
			case AntiAliasingQualityType.TwoTimes:
				return 1;
			case AntiAliasingQualityType.FourTimes:
				return 2;
			case AntiAliasingQualityType.EightTimes:
				return 3;
			default:
				return 3;
		}
	}

	/// <summary>
	/// Sample count for QualitySettings.antiAliasing and also the stored number.
	/// CreateAntiAliasingQualityTypeOptions selects the row whose value equals the stored count, so
	/// a stored 4 selects row 2.
	/// </summary>
	int GetAntiAliasingValue(AntiAliasingQualityType qualityType)
	{
		switch (qualityType)
		{
			case AntiAliasingQualityType.Off:
				return 0;
			case AntiAliasingQualityType.TwoTimes:
				return 2;
			case AntiAliasingQualityType.FourTimes:
				return 4;
			case AntiAliasingQualityType.EightTimes:
				return 8;
			default:
				return 8;
		}
	}

    /// <summary>
    /// Unknown values fall to row 1, the On row.
    /// </summary>
    int GetDropdownIndexFromAnisotropicFilteringQuality(AnisotropicFilteringQualityType qualityType)
	{
		switch (qualityType)
		{
			case AnisotropicFilteringQualityType.Off:
				return 0;
			case AnisotropicFilteringQualityType.On:
				return 1;
			default:
				return 1;
		}
	}

	/// <summary>
	/// The Unity value applied to QualitySettings.anisotropicFiltering; cast to int it is also the
	/// stored number.
	/// </summary>
	AnisotropicFiltering GetAnisotropicFilteringValue(AnisotropicFilteringQualityType qualityType)
	{
		switch (qualityType)
		{
			case AnisotropicFilteringQualityType.Off:
				return AnisotropicFiltering.Disable;
			case AnisotropicFilteringQualityType.On:
				return AnisotropicFiltering.ForceEnable;
			default:
				return AnisotropicFiltering.ForceEnable;
		}
	}

    /// <summary>
    /// Unknown values fall to row 2, the VeryHighResolution row.
    /// </summary>
    int GetDropdownIndexFromShadowQuality(ShadowResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case ShadowResolutionQualityType.MediumResolution:
				return 0;
			case ShadowResolutionQualityType.HighResolution:
				return 1;
			case ShadowResolutionQualityType.VeryHighResolution:
				return 2;
			default:
				return 2;
		}
	}

	/// <summary>
	/// Unity ShadowResolution for each type; unknown values give High.
	/// </summary>
	ShadowResolution GetShadowResolutionValue(ShadowResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case ShadowResolutionQualityType.MediumResolution:
				return ShadowResolution.Medium;
			case ShadowResolutionQualityType.HighResolution:
				return ShadowResolution.High;
			case ShadowResolutionQualityType.VeryHighResolution:
				return ShadowResolution.VeryHigh;
			default:
				return ShadowResolution.High;
		}
	}

    /// <summary>
    /// Unknown values fall to row 0.
    /// </summary>
    int GetDropdownIndexFromPostEffectAAQuality(PostEffectAAQualityType qualityType)
	{
		switch (qualityType)
		{
			case PostEffectAAQualityType.OneTimes:
				return 0;
			case PostEffectAAQualityType.TwoTimes:
				return 1;
			case PostEffectAAQualityType.ThreeTimes:
				return 2;
			case PostEffectAAQualityType.FourTimes:
				return 3;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Stored post-effect AA factor, 1 to 4; unknown values give 4.
	/// </summary>
	int GetPostEffectAAValue(PostEffectAAQualityType qualityType)
	{
		switch (qualityType)
		{
			case PostEffectAAQualityType.OneTimes:
				return 1;
			case PostEffectAAQualityType.TwoTimes:
				return 2;
			case PostEffectAAQualityType.ThreeTimes:
				return 3;
			case PostEffectAAQualityType.FourTimes:
				return 4;
			default:
				return 4;
		}
	}

    /// <summary>
    /// Unknown values fall to row 2, the FullResolution row.
    /// </summary>
    int GetDropdownIndexFromPostEffectResolutionQuality(PostEffectResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case PostEffectResolutionQualityType.QuarterResolution:
				return 0;
			case PostEffectResolutionQualityType.HalfResolution:
				return 1;
			case PostEffectResolutionQualityType.FullResolution:
				return 2;
			default:
				return 2;
		}
	}

	/// <summary>
	/// Stored post-effect resolution number, falling as quality rises: Quarter 2, Half 1, Full 0;
	/// unknown values give 0.
	/// </summary>
	int GetPostEffectResolutionValue(PostEffectResolutionQualityType qualityType)
	{
		switch (qualityType)
		{
			case PostEffectResolutionQualityType.QuarterResolution:
				return 2;
			case PostEffectResolutionQualityType.HalfResolution:
				return 1;
			case PostEffectResolutionQualityType.FullResolution:
				return 0;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Stored cursor sizes run from 1 to 6, with Medium as 3. 0 is left free to mean unset, as
	/// CreateCursorSizeOptions checks.
	/// </summary>
	int GetCursorSizeValue(CursorSize cursorSize)
	{
		switch (cursorSize)
		{
			case CursorSize.Tiny:
				return 1;
			case CursorSize.Small:
				return 2;
			case CursorSize.Medium:
				return 3;
			case CursorSize.Large:
				return 4;
			case CursorSize.ExtraLarge:
				return 5;
			case CursorSize.Gigantic:
				return 6;
			default:
				return 3;
		}
	}

	/// <summary>
	/// Stored cursor mode: Hardware 1, Software 2, unknown 1, which leaves 0 free to mean unset, as
	/// CreateCursorModeOptions checks.
	/// </summary>
	int GetCursorModeValue(ForcedCursorMode forcedCursorMode)
	{
		switch (forcedCursorMode)
		{
			case ForcedCursorMode.Hardware:
				return 1;
			case ForcedCursorMode.Software:
				return 2;
			default:
				return 1;
		}
	}

	/// <summary>
	/// Each advanced handler looks up the chosen row, writes the same row back to its dropdown,
	/// since the id equals the row just chosen, stores the option's value and, for engine-backed
	/// settings, applies it at once.
	/// </summary>
	void OnTextureResolutionQualityChanged(int value)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		// The row must exist in the map; the blank last row each Create method adds has no entry.
		GenericDropdownOption genericOption = textureResolutionQualityOptions[value];
        textureResolutionQualityDropdown.value = genericOption.id;
		Singleton<LocalSettings>.instance.SetTextureQualityType(genericOption.value);
        QualitySettings.masterTextureLimit = genericOption.value;
	}

	void OnAntiAliasingQualityChanged(int value)
    {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GenericDropdownOption genericOption = antiAliasingQualityOptions[value];
        antialiasingQualityDropdown.value = genericOption.id;
		Singleton<LocalSettings>.instance.SetAntiAliasingQualityType(genericOption.value);
		QualitySettings.antiAliasing = genericOption.value;
	}

	void OnAnisotropicFilteringQualityChanged(int value)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GenericDropdownOption genericOption = anisotropicFilteringQualityOptions[value];
		anisotropicFilteringQualityDropdown.value = genericOption.id;
		Singleton<LocalSettings>.instance.SetAnisotropicFilteringQualityType(genericOption.value);
		// The stored int is cast back to Unity's AnisotropicFiltering, the reverse of the cast in
		// CreateAnisotropicFilteringQualityTypeOptions.
		QualitySettings.anisotropicFiltering = (AnisotropicFiltering)genericOption.value;
	}

    void OnShadowResolutionQualityChanged(int value)
    {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GenericDropdownOption genericOption = shadowResolutionQualityOptions[value];
        shadowResolutionQualityDropdown.value = genericOption.id;
        Singleton<LocalSettings>.instance.SetShadowResolutionQualityType(genericOption.value);
        QualitySettings.shadowResolution = (ShadowResolution)genericOption.value;
    }

    /// <summary>
    /// The post-effect handlers only store the value; nothing in this class applies it to the
    /// engine.
    /// </summary>
    void OnPostEffectAAQualityChanged(int value)
    {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GenericDropdownOption genericOption = postEffectAAQualityOptions[value];
        postEffectAAQualityDropdown.value = genericOption.id;
        Singleton<LocalSettings>.instance.SetPostEffectAAQualityType(genericOption.value);
	}

	void OnPostEffectResolutionQualityChanged(int value)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		GenericDropdownOption genericOption = postEffectResolutionQualityOptions[value];
        postEffectResolutionQualityDropdown.value = genericOption.id;
		Singleton<LocalSettings>.instance.SetPostEffectResolutionQualityType(genericOption.value);
	}

    /// <summary>
    /// Fullscreen is stored first because Screen.SetResolution then reads it back from
    /// LocalSettings. The size comes from the stored resolution type, and First throws if that type
    /// has no row.
    /// </summary>
    void OnFullscreenChanged(bool state)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        Singleton<LocalSettings>.instance.SetFullscreenMode(state);
        ResolutionOption selectedOption = resolutionOptions.Values.First(x => x.resolutionType == Singleton<LocalSettings>.instance.localSettingsData.resolutionType);
        Screen.SetResolution(selectedOption.width, selectedOption.height, Singleton<LocalSettings>.instance.localSettingsData.isFullscreen);

        if (Singleton<MainMenuController>.HasInstance())
        {
			Singleton<MainMenuController>.instance.OnResolutionChanged(selectedOption.width, selectedOption.height);
		}
	}

	/// <summary>
	/// The mixer rebuilds its volumes from LocalSettings, so the state must be stored before this
	/// call.
	/// </summary>
	void OnSfxToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetSoundState(state);

        Singleton<SoundController>.instance.SetMixerVolumesFromSettings();
    }

	void OnMusicToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetMusicState(state);

        Singleton<SoundController>.instance.SetMixerVolumesFromSettings();
    }
	
	/// <summary>
	/// The slider writes the data field directly instead of going through a setter, then lets the
	/// mixer re-read it; a click plays on every change.
	/// </summary>
	void OnSfxSliderChanged(float value)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.localSettingsData.soundVolume = value;

        Singleton<SoundController>.instance.SetMixerVolumesFromSettings();
    }
	
	/// <summary>
	/// Dragging fires many changes, so the click sound is limited to one per 0.25 seconds: moves at
	/// 1.00, 1.10 and 1.30 play a click at 1.00 and 1.30 only.
	/// </summary>
	void OnMusicSliderChanged(float value)
	{
		if (musicSliderSoundEventTimer < Time.time)
		{
			musicSliderSoundEventTimer = Time.time + 0.25f;
			MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		}

		Singleton<LocalSettings>.instance.localSettingsData.musicVolume = value;

        Singleton<SoundController>.instance.SetMixerVolumesFromSettings();
    }

    /// <summary>
    /// Asks first. On Yes the settings are reset and Show runs again, which refills every control
    /// from the reset data and takes a new snapshot, so the reset values become the baseline.
    /// </summary>
    void OnResetLocalSettingsClicked()
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        List<PopupWindowAction> actionList = new List<PopupWindowAction>();
        var yesAction = new PopupWindowAction("Yes");
        yesAction.action = () =>
        {
            Singleton<LocalSettings>.instance.ResetLocalSettings();
            Show();
        };
        actionList.Add(yesAction);

        // The popup comes from the in-mission UI or from the main menu, as IsInMission decides.
        if (MainMenuController.IsInMission())
        {
            Singleton<UIController>.instance.popupController.Show("Are you sure?", "这将重置所有设定并且自动保存，确定继续？", actionList, false);
        }
        else
        {
            Singleton<MainMenuController>.instance.popupController.Show("Are you sure?", "这将重置所有设定并且自动保存，确定继续？", actionList, false);
        }
    }

	/// <summary>
	/// Turning tutorials off also resets tutorial progress; turning them on leaves progress as it
	/// is.
	/// </summary>
	void OnTutorialsToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetTutorialsState(state);
        
        if (!state)
        {
			Singleton<TutorialPromptController>.instance.ResetTutorialProgress();
        }
	}

	void OnConfirmSellToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetConfirmSellState(state);
	}

	void OnDisplayHealthBarsToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetDisplayHealthBarsState(state);
	}

	void OnDisplayDamageNumbersToggleChanged(bool state)
	{
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		Singleton<LocalSettings>.instance.SetDisplayDamageNumbersState(state);
	}

    void OnUseMatureLanguageFilterToggleChanged(bool state)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        Singleton<LocalSettings>.instance.SetUseMatureLanguageFilter(state);
    }

    /// <summary>
    /// Stores the size, redraws the generic cursor with it and, where a UIController exists, lets
    /// the game panel refresh.
    /// </summary>
    void OnCursorSizeChanged(int value)
    {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);

		var selectedOption = cursorSizeOptions[value];
        cursorSizeDropdown.value = selectedOption.id;
        Singleton<LocalSettings>.instance.SetCursorSize(selectedOption.value);
        MouseCursors.UpdateMouseIcon(CursorType.Generic);

        if (Singleton<UIController>.HasInstance())
        {
			Singleton<UIController>.instance.GetPanel<GameUIPanel>().OnCursorSizeOrModeUpdated();
		}
    }

    /// <summary>
    /// The mode is stored before the size list is rebuilt for it, which can clamp a size above
    /// Medium back to Medium when switching to Hardware; the cursor mode itself is applied after
    /// that.
    /// </summary>
    void OnCursorModeChanged(int value)
    {
		MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
		var selectedOption = cursorModeOptions[value];
        cursorModeDropdown.value = selectedOption.id;
        Singleton<LocalSettings>.instance.SetCursorMode(selectedOption.value);
        CreateCursorSizeOptions((ForcedCursorMode)selectedOption.value);
        MouseCursors.SetCursorMode((ForcedCursorMode)selectedOption.value);

        if (Singleton<UIController>.HasInstance())
        {
			Singleton<UIController>.instance.GetPanel<GameUIPanel>().OnCursorSizeOrModeUpdated();
		}

    }

    /// <summary>
    /// With no differences from the snapshot, Back just hides. Otherwise it asks, and only a Yes
    /// action is supplied: it stores the snapshot over the live edits, reapplies its video and
    /// audio values and hides.
    /// </summary>
    public void OnBackClicked()
	{
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        if (currentLocalSettingsData.HasChangesTo(Singleton<LocalSettings>.instance.localSettingsData) ||
            currentPlayerKeyBindings.HasChangesTo(Singleton<LocalSettings>.instance.playerKeyBindings))
		{
			List<PopupWindowAction> actionList = new List<PopupWindowAction>();
			var yesAction = new PopupWindowAction("Yes");
			yesAction.action = () =>
			{
				Singleton<LocalSettings>.instance.SaveLocalSettingsData(currentLocalSettingsData);
				Singleton<LocalSettings>.instance.SaveKeyBindings(currentPlayerKeyBindings);
				RevertAnyVideoSettings(currentLocalSettingsData);
				RevertAnyAudioSettings(currentLocalSettingsData);
				Hide();
			};
			actionList.Add(yesAction);

			if (MainMenuController.IsInMission())
            {
				Singleton<UIController>.instance.popupController.Show("取消更改？", "想要取消所有更改？", actionList, false);
			}
			else
			{
				Singleton<MainMenuController>.instance.popupController.Show("取消更改？", "想要取消所有更改？", actionList, false);
			}
		}
		else
		{
			Hide();
		}
	}

    void OnApplicationQuit()
    {
        // lol this is checking if the current settings is
        // the same as the settings when the menu is opened.
        if (isShowing &&
            Singleton<LocalSettings>.HasInstance() && 
            currentLocalSettingsData != null &&
            currentPlayerKeyBindings != null)
            
        {
            // Quitting with unsaved edits stores the snapshot, so edits never confirmed with Save
            // are not kept; the checks above cover a quit before Show has ever run.
            if (currentLocalSettingsData.HasChangesTo(Singleton<LocalSettings>.instance.localSettingsData) ||
            currentPlayerKeyBindings.HasChangesTo(Singleton<LocalSettings>.instance.playerKeyBindings))
            {
                Singleton<LocalSettings>.instance.SaveLocalSettingsData(currentLocalSettingsData);
                Singleton<LocalSettings>.instance.SaveKeyBindings(currentPlayerKeyBindings);
            }
        }
    }

    /// <summary>
    /// Reapplies the snapshot's resolution, fullscreen state, cursor icon and engine quality
    /// values; post-effect values are not touched here.
    /// </summary>
    void RevertAnyVideoSettings(LocalSettingsData snapshot)
    {
		Screen.SetResolution(snapshot.resolutionWidth, snapshot.resolutionHeight, snapshot.isFullscreen);

		if (Singleton<MainMenuController>.HasInstance())
        {
			Singleton<MainMenuController>.instance.OnResolutionChanged(snapshot.resolutionWidth, snapshot.resolutionHeight);
		}

		MouseCursors.UpdateMouseIcon(CursorType.Generic);
		
        // These casts mirror how the values were stored: texture as a mip limit, MSAA as a sample
        // count, anisotropic and shadow as Unity enum ints.
        QualitySettings.masterTextureLimit = snapshot.textureQualityType;
		QualitySettings.antiAliasing = snapshot.antiAliasingQualityType;
		QualitySettings.anisotropicFiltering = (AnisotropicFiltering)snapshot.anisotropicFilteringQualityType;
		QualitySettings.shadowResolution = (ShadowResolution)snapshot.shadowQualityType;
	}

    /// <summary>
    /// Mixer volumes are rebuilt from whatever LocalSettings holds at the time of the call.
    /// </summary>
    void RevertAnyAudioSettings(LocalSettingsData snapshot)
    {
        Singleton<SoundController>.instance.SetMixerVolumesFromSettings();
    }

    /// <summary>
    /// The live data becomes the new snapshot and is stored, so Update then sees no difference and
    /// Back hides without asking.
    /// </summary>
    void OnSaveChangesClicked()
	{
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        currentLocalSettingsData = new LocalSettingsData(Singleton<LocalSettings>.instance.localSettingsData);
		Singleton<LocalSettings>.instance.SaveLocalSettingsData(currentLocalSettingsData);
        
        currentPlayerKeyBindings = new PlayerKeyBindings(Singleton<LocalSettings>.instance.playerKeyBindings);
        Singleton<LocalSettings>.instance.SaveKeyBindings(currentPlayerKeyBindings);
        Hide();
	}

    /// <summary>
    /// Every ResolutionType member becomes a row in enum order; the text after the member name's
    /// first character serves both as the label and as the size.
    /// </summary>
    void CreateResolutionOptions()
    {
        resolutionOptions.Clear();
        resolutionDropdown.ClearOptions();

        var id = 0;
        var options = new List<string>();

        foreach (ResolutionType resolutionType in Enum.GetValues(typeof(ResolutionType)))
        {
            var resolutionOption = new ResolutionOption();
            resolutionOption.id = id++;
            resolutionOption.resolutionType = resolutionType;

            // Each member name must be one character followed by WIDTHxHEIGHT: a name like
            // R1280x720 gives width 1280 and height 720, and any other shape throws from int.Parse
            // or the index.
            var width = int.Parse(resolutionType.ToString().Substring(1).Split('x')[0]);
            var height = int.Parse(resolutionType.ToString().Substring(1).Split('x')[1]);

            resolutionOption.width = width;
            resolutionOption.height = height;

            resolutionOptions.Add(resolutionOption.id, resolutionOption);
            options.Add(resolutionType.ToString().Substring(1));
        }
        // A blank row follows the real ones, as in every Create method here; it has no entry in
        // resolutionOptions.
        options.Add(string.Empty);
        resolutionDropdown.AddOptions(options);

        // First throws if the stored resolution type matches no row.
        resolutionDropdown.value = resolutionOptions.First(x => x.Value.resolutionType == Singleton<LocalSettings>.instance.localSettingsData.resolutionType).Key;
	}
    
	/// <summary>
	/// Rows are added in list order but keyed by dropdownIndex, so the two must agree; a repeated
	/// dropdownIndex makes Add throw.
	/// </summary>
	void CreateQualitySettingsOptions()
	{
		graphicsQualityPresetOptions.Clear();
		qualitySettingsDropdown.ClearOptions();
		
		var options = new List<string>();

		foreach (var graphicsQualityPreset in graphicsQualityPresets)
		{
			graphicsQualityPresetOptions.Add(graphicsQualityPreset.dropdownIndex, graphicsQualityPreset);
			options.Add(graphicsQualityPreset.name);
        }

        options.Add(string.Empty);
        qualitySettingsDropdown.AddOptions(options);

		// Row 3 is the one that unlocks the advanced group, matching OnQualitySettingChanged.
		qualitySettingsDropdown.value = graphicsQualityPresetOptions.First(x => x.Value.dropdownIndex == Singleton<LocalSettings>.instance.localSettingsData.qualitySettingIndex).Key;
        advancedQualitySettingsCanvasGroup.alpha = Singleton<LocalSettings>.instance.localSettingsData.qualitySettingIndex != 3 ? 0.5f : 1f;
        advancedQualitySettingsCanvasGroup.interactable = Singleton<LocalSettings>.instance.localSettingsData.qualitySettingIndex == 3;
    }

    /// <summary>
    /// Each row's value is its masterTextureLimit number, and the stored number picks the row: a
    /// stored 1 selects row 0, HalfRes.
    /// </summary>
    void CreateTextureResolutionQualityTypeOptions()
	{
		textureResolutionQualityOptions.Clear();
		textureResolutionQualityDropdown.ClearOptions();
		var id = 0;
        var options = new List<string>();

        foreach (TextureResolutionQualityType qualityType in Enum.GetValues(typeof(TextureResolutionQualityType)))
        {
			var genericOption = new GenericDropdownOption();
			genericOption.id = id++;
			genericOption.value = GetTextureResolutionValue(qualityType);
			textureResolutionQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        textureResolutionQualityDropdown.AddOptions(options);
		
        textureResolutionQualityDropdown.value = textureResolutionQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.textureQualityType).Key;
    }

    void CreateAntiAliasingQualityTypeOptions()
    {
        antiAliasingQualityOptions.Clear();
        antialiasingQualityDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (AntiAliasingQualityType qualityType in Enum.GetValues(typeof(AntiAliasingQualityType)))
        {
			var genericOption = new GenericDropdownOption();
			genericOption.id = id++;
			genericOption.value = GetAntiAliasingValue(qualityType);
			antiAliasingQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        antialiasingQualityDropdown.AddOptions(options);

        antialiasingQualityDropdown.value = antiAliasingQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.antiAliasingQualityType).Key;
    }

	void CreateAnisotropicFilteringQualityTypeOptions()
	{
		anisotropicFilteringQualityOptions.Clear();
		anisotropicFilteringQualityDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (AnisotropicFilteringQualityType qualityType in Enum.GetValues(typeof(AnisotropicFilteringQualityType)))
        {
            var genericOption = new GenericDropdownOption();
            genericOption.id = id++;
            genericOption.value = (int)GetAnisotropicFilteringValue(qualityType);
            anisotropicFilteringQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        anisotropicFilteringQualityDropdown.AddOptions(options);

		// The stored number is compared with the Unity enum cast to int, so it must have been
		// stored in that form.
		anisotropicFilteringQualityDropdown.value = anisotropicFilteringQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.anisotropicFilteringQualityType).Key;
	}

	void CreateShadowResolutionQualityTypeOptions()
	{
		shadowResolutionQualityOptions.Clear();
		shadowResolutionQualityDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (ShadowResolutionQualityType qualityType in Enum.GetValues(typeof(ShadowResolutionQualityType)))
		{
			var genericOption = new GenericDropdownOption();
			genericOption.id = id++;
			genericOption.value = (int)GetShadowResolutionValue(qualityType);
			shadowResolutionQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        shadowResolutionQualityDropdown.AddOptions(options);

        shadowResolutionQualityDropdown.value = shadowResolutionQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.shadowQualityType).Key;
    }

	void CreatePostEffectAAQualityTypeOptions()
	{
		postEffectAAQualityOptions.Clear();
		postEffectAAQualityDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (PostEffectAAQualityType qualityType in Enum.GetValues(typeof(PostEffectAAQualityType)))
        {
            var genericOption = new GenericDropdownOption();
            genericOption.id = id++;
            genericOption.value = GetPostEffectAAValue(qualityType);
            postEffectAAQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        postEffectAAQualityDropdown.AddOptions(options);

        // A stored 0 is treated as unset and becomes 4, FourTimes, before the lookup, since 0
        // matches no row.
        if (Singleton<LocalSettings>.instance.localSettingsData.postEffectAAQualityType == 0)
        {
            Singleton<LocalSettings>.instance.SetPostEffectAAQualityType(GetPostEffectAAValue(PostEffectAAQualityType.FourTimes));
        }

        postEffectAAQualityDropdown.value = postEffectAAQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.postEffectAAQualityType).Key;
    }

    void CreatePostEffectResolutionQualityTypeOptions()
	{
		postEffectResolutionQualityOptions.Clear();
		postEffectResolutionQualityDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (PostEffectResolutionQualityType qualityType in Enum.GetValues(typeof(PostEffectResolutionQualityType)))
        {
            var genericOption = new GenericDropdownOption();
            genericOption.id = id++;
            genericOption.value = GetPostEffectResolutionValue(qualityType);
            postEffectResolutionQualityOptions.Add(genericOption.id, genericOption);
            options.Add(GetPrettyString(qualityType));
        }

        options.Add(string.Empty);
        postEffectResolutionQualityDropdown.AddOptions(options);

        postEffectResolutionQualityDropdown.value = postEffectResolutionQualityOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.postEffectResolutionQualityType).Key;
    }

    /// <summary>
    /// Hardware mode offers only sizes up to Medium. Ids are assigned after skipping, so they stay
    /// contiguous and match the dropdown rows.
    /// </summary>
    void CreateCursorSizeOptions(ForcedCursorMode forcedCursorMode)
    {
        cursorSizeOptions.Clear();
        cursorSizeDropdown.ClearOptions();
        var id = 0;

        var options = new List<string>();

        foreach (CursorSize cursorSize in Enum.GetValues(typeof(CursorSize)))
        {
            if (forcedCursorMode == ForcedCursorMode.Hardware && (cursorSize == CursorSize.Large || cursorSize == CursorSize.ExtraLarge || cursorSize == CursorSize.Gigantic))
            {
                continue;
            }

            var genericOption = new GenericDropdownOption();
            genericOption.id = id++;
            genericOption.value = GetCursorSizeValue(cursorSize);
            cursorSizeOptions.Add(genericOption.id, genericOption);
            options.Add(cursorSize.ToString());
        }

        options.Add(string.Empty);
        cursorSizeDropdown.AddOptions(options);

        // An unset size, or one above Medium in Hardware mode, is reset to Medium so the lookup
        // below finds a row.
        if (Singleton<LocalSettings>.instance.localSettingsData.cursorSize == 0 ||
            (forcedCursorMode == ForcedCursorMode.Hardware && Singleton<LocalSettings>.instance.localSettingsData.cursorSize > (int)CursorSize.Medium))
        {
            Singleton<LocalSettings>.instance.SetCursorSize((int)CursorSize.Medium);
        }

        cursorSizeDropdown.value = cursorSizeOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.cursorSize).Key;
    }

    /// <summary>
    /// Hardware gets a fixed label and the other modes show their enum names.
    /// </summary>
    void CreateCursorModeOptions()
    {
        cursorModeOptions.Clear();
        cursorModeDropdown.ClearOptions();
        var id = 0;
        var options = new List<string>();

        foreach (ForcedCursorMode forcedCursorMode in Enum.GetValues(typeof(ForcedCursorMode)))
        {
            var genericOption = new GenericDropdownOption();
            genericOption.id = id++;
            genericOption.value = GetCursorModeValue(forcedCursorMode);
            cursorModeOptions.Add(genericOption.id, genericOption);
            if (forcedCursorMode == ForcedCursorMode.Hardware)
            {
                options.Add("硬件（如果支持）");
            }
            else
            {
                options.Add(forcedCursorMode.ToString());
            }
        }

        options.Add(string.Empty);
        cursorModeDropdown.AddOptions(options);

        // A stored 0 means unset and becomes the Hardware mode before the lookup.
        if (Singleton<LocalSettings>.instance.localSettingsData.cursorMode == 0)
        {
            Singleton<LocalSettings>.instance.SetCursorMode((int)ForcedCursorMode.Hardware);
        }

        cursorModeDropdown.value = cursorModeOptions.First(x => x.Value.value == Singleton<LocalSettings>.instance.localSettingsData.cursorMode).Key;
    }

    /// <summary>
    /// Display labels for the dropdown rows; an unknown texture type gets the HalfRes label.
    /// </summary>
    string GetPrettyString(TextureResolutionQualityType textureQualityType)
	{
		switch(textureQualityType)
		{
			case TextureResolutionQualityType.HalfRes:
				return "半清晰度";
			case TextureResolutionQualityType.FullRes:
				return "全清晰度";
			default:
				return "半清晰度";
		}
	}

	string GetPrettyString(AntiAliasingQualityType antiAliasingQualityType)
	{
		switch(antiAliasingQualityType)
		{
			case AntiAliasingQualityType.Off:
				return "关闭";
			case AntiAliasingQualityType.TwoTimes:
				return "2x";
			case AntiAliasingQualityType.FourTimes:
				return "4x";
			case AntiAliasingQualityType.EightTimes:
				return "8x";
			default:
				return "关闭";
		}
	}

    string GetPrettyString(ShadowResolutionQualityType shadowResolutionQualityType)
    {
        switch (shadowResolutionQualityType)
        {
            case ShadowResolutionQualityType.MediumResolution:
                return "中等分辨率";
            case ShadowResolutionQualityType.HighResolution:
                return "高分辨率";
            case ShadowResolutionQualityType.VeryHighResolution:
                return "极高分辨率";
        }

        return "中等分辨率";
    }

	string GetPrettyString(AnisotropicFilteringQualityType anisotropicFilteringQualityType)
	{
		switch (anisotropicFilteringQualityType)
		{
			case AnisotropicFilteringQualityType.Off:
				return "关闭";
			case AnisotropicFilteringQualityType.On:
				return "On";
			default:
				return "关闭";
		}
	}

    string GetPrettyString(PostEffectAAQualityType postEffectAAQualityType)
    {
        switch (postEffectAAQualityType)
        {
            case PostEffectAAQualityType.OneTimes:
                return "1x";
            case PostEffectAAQualityType.TwoTimes:
                return "2x";
            case PostEffectAAQualityType.ThreeTimes:
                return "3x";
            case PostEffectAAQualityType.FourTimes:
                return "4x";
            default:
                return "1x";
        }
    }

    /// <summary>
    /// Unlike the other label helpers, this one gives an unknown value the FullResolution label
    /// rather than the first member's.
    /// </summary>
    string GetPrettyString(PostEffectResolutionQualityType postEffectResolutionQualityType)
    {
        switch (postEffectResolutionQualityType)
        {
            case PostEffectResolutionQualityType.QuarterResolution:
                return "四分之一分辨率";
            case PostEffectResolutionQualityType.HalfResolution:
                return "半清晰度";
            case PostEffectResolutionQualityType.FullResolution:
                return "全清晰度";
        }

        return "全清晰度";
    }

    /// <summary>
    /// Destroys the rows from a previous Show and builds one row per binding from the live
    /// bindings. Destroy takes effect at the end of the frame, so old rows linger until then.
    /// </summary>
    void CreateKeyBindingItems()
    {
        foreach (var keyBindingGo in keybindingGos)
        {
			UnityEngine.Object.Destroy(keyBindingGo.Value);
		}

        keybindingGos.Clear();
        foreach (PlayerKeyBinding keyBinding in Singleton<LocalSettings>.instance.playerKeyBindings.GetAllKeyBindings())
        {
            // Clones are placed under the template's parent and set active.
            var createdKeyBindingGo = UnityEngine.Object.Instantiate(keyBindingItemPrefab, keyBindingItemPrefab.transform.parent);
            createdKeyBindingGo.SetActive(true);
            createdKeyBindingGo.transform.FindChild("Name").GetComponent<Text>().text = keyBinding.bindingType.ToDescription();
            createdKeyBindingGo.transform.FindChild("ChangeButtonKey").GetComponent<Text>().text = keyBinding.keyCode.ToPrettyString();

            // Bindings marked unchangeable get a disabled button and so can never enter capture
            // mode.
            if (!Singleton<LocalSettings>.instance.playerKeyBindings.IsUnchangableKeyBinding(keyBinding.bindingType))
            {
                // Each button passes its own binding object, which Update later reads through
                // currentChangingKeyBinding.
                createdKeyBindingGo.transform.FindChild("ChangeButton").GetComponent<Button>().onClick.AddListener(() => OnKeyBindingButtonClicked(keyBinding));
            }
            else
            {
                createdKeyBindingGo.transform.FindChild("ChangeButton").GetComponent<Button>().interactable = false;
            }
            // Keyed by binding type, so two bindings of the same type would make Add throw.
            keybindingGos.Add(keyBinding.bindingType, createdKeyBindingGo);
        }
    }

    /// <summary>
    /// Capture starts on the next Update; the prompt's Title child shows the action's description.
    /// </summary>
    void OnKeyBindingButtonClicked(PlayerKeyBinding keyBinding)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked);
        isChangingKeyBinding = true;
        currentChangingKeyBinding = keyBinding;
        changeKeyBindingGo.SetActive(true);
        changeKeyBindingGo.transform.FindChild("Title").GetComponent<Text>().text = string.Format("输入新按键给\n{0}", keyBinding.bindingType.ToDescription());
    }
}
