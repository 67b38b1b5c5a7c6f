/*
 * Exercises the HUD and menu widgets by building small scene graphs with Kit, driving them with
 * pointer events, mouse positions and simulated time from Engine, and then asserting on the
 * resulting transforms, colours and alpha values. The radar tests share BuildRadar, which
 * registers three trigger rooms with the RoomController singleton and lets RadarUIPanel clone a
 * room template once per room. Every test starts with Kit.Reset so that singletons and objects
 * from earlier tests do not leak in. Most tests end by asserting that Engine.exceptions is empty,
 * so an exception thrown inside any simulated frame also fails the test.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    /// <summary>
    /// A test-only key enum; UIController.GetElement is looked up with it as well as with
    /// RadarElementEnum values, so element keys are not limited to one enum type.
    /// </summary>
    enum HudText { Score }

    /// <summary>
    /// Writes a private instance field through reflection so the radar's serialized scales can be
    /// set without a public setter; a misspelt name makes GetField return null and the SetValue
    /// call throws.
    /// </summary>
    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static PointerEventData Pointer()
    {
        return new PointerEventData(EventSystem.current);
    }

    /// <summary>
    /// Builds a radar with a house, a player icon and a room template under a map, plus three rooms
    /// 10 units apart on x. It returns the per-room clones that SetupRadars made under the map as
    /// walls, indexed in room order.
    /// </summary>
    static RadarUIPanel BuildRadar(out PlayerController player, out List<Transform> walls)
    {
        var ui = Kit.Add<UIController>("UI");
        Kit.Add<UIElement>("house", ui.transform).SetElement(RadarElementEnum.GameObject.GhostHouse);
        Kit.Add<UIElement>("icon", ui.transform).SetElement(RadarElementEnum.GameObject.GhostPlayerIcon);
        var map = Kit.Go("map", ui.transform);
        // The template lives under the map, so it is skipped when collecting the clones below; its
        // RectTransform is what the clones' anchoredPosition and sizeDelta are read from.
        var template = Kit.Add<UIElement>("room", map.transform);
        template.gameObject.AddComponent<RectTransform>();
        template.SetElement(RadarElementEnum.GameObject.Room);
        // Each clone keeps a "walls" child, which the tests use as the per-room visibility switch
        // and as the icon's parent.
        Kit.Go("walls", template.transform);
        var radar = Kit.Add<RadarUIPanel>("radar", ui.transform);
        radar.gameObject.AddComponent<UiFadeOld>();
        // Both scales feed the worked numbers in the first radar test: world x and z are
        // multiplied by 2 for the position and the box size by 3 for the size.
        SetField(radar, "positionScale", 2f);
        SetField(radar, "sizeScale", 3f);
        for (int i = 0; i < 3; i++)
        {
            var room = Kit.Add<RoomInfo>("room" + i);
            var box = room.gameObject.AddComponent<BoxCollider>();
            // The rooms are triggers, so the player's collider with its Rigidbody can enter them
            // without being pushed.
            box.isTrigger = true;
            box.size = new Vector3(4, 3, 5);
            room.transform.position = new Vector3(i * 10, 0, 1);
            Singleton<RoomController>.instance.RegisterRoom(room);
        }
        player = Kit.Add<PlayerController>("player");
        player.gameObject.AddComponent<BoxCollider>();
        player.gameObject.AddComponent<Rigidbody>();
        // z = 50 is outside every room (each spans z from -1.5 to 3.5), so the player starts in no
        // room.
        player.transform.position = new Vector3(0, 0, 50);

        // Must run after the rooms are registered, because it creates one map clone per registered
        // room.
        radar.SetupRadars();
        walls = new List<Transform>();
        foreach (Transform child in map.transform)
        {
            if (child != template.transform)
            {
                walls.Add(child);
            }
        }
        return radar;
    }

    [Fact]
    public void RadarPlacesThreeRoomsAndShowsTheRoomThePlayerEntered()
    {
        Kit.Reset();
        var radar = BuildRadar(out var player, out var walls);
        var ui = radar.transform.parent;
        var fade = radar.GetComponent<UiFadeOld>();
        var icon = ui.FindChild("icon").gameObject;
        Assert.Equal(3, walls.Count);
        // Room 1 sits at x = 10, z = 1, giving (10 × 2, 1 × 2) = (20, 2); its box of 4 by 5 on x
        // and z gives (4 × 3, 5 × 3) = (12, 15).
        Assert.Equal(new Vector2(20, 2), ((RectTransform)walls[1]).anchoredPosition);
        Assert.Equal(new Vector2(12, 15), ((RectTransform)walls[1]).sizeDelta);

        // Moving into room 1's trigger volume (x from 8 to 12) and running a frame lets the
        // trigger fire before the radar is shown.
        player.transform.position = new Vector3(10, 0, 1);
        Engine.Run(0.1f);
        radar.ShowRadar(RadarType.GhostRadar);
        Engine.Run(0.5f);
        Assert.Equal(1f, fade.GetCanvasGroup().alpha);
        Assert.True(ui.FindChild("house").gameObject.activeSelf);
        Assert.True(icon.activeSelf);
        // The icon is reparented under the current room's walls, and only that room's walls are
        // active.
        Assert.Equal(walls[1].FindChild("walls"), icon.transform.parent);
        Assert.True(walls[1].FindChild("walls").gameObject.activeSelf);
        Assert.False(walls[0].FindChild("walls").gameObject.activeSelf);
        Assert.False(walls[2].FindChild("walls").gameObject.activeSelf);

        // Hiding fades the canvas group back to zero and turns the house off again.
        radar.HideRadar(RadarType.GhostRadar);
        Engine.Run(0.5f);
        Assert.Equal(0f, fade.GetCanvasGroup().alpha);
        Assert.False(ui.FindChild("house").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void RadarHidesTheIconOutsideRoomsAndShowOutrunsAPendingHide()
    {
        Kit.Reset();
        var radar = BuildRadar(out var player, out var walls);
        var house = radar.transform.parent.FindChild("house").gameObject;
        var icon = radar.transform.parent.FindChild("icon").gameObject;
        // The player enters room 2 and then leaves all rooms; room 2's walls stay the visible ones
        // afterwards, but the icon is hidden because the player is in no room.
        player.transform.position = new Vector3(20, 0, 1);
        Engine.Run(0.1f);
        player.transform.position = new Vector3(0, 0, 50);
        Engine.Run(0.1f);

        // A hide issued right after a show, followed by a second show, must end fully shown: the
        // later show wins over the pending fade-out.
        radar.ShowRadar(RadarType.GhostRadar);
        radar.HideRadar(RadarType.GhostRadar);
        Engine.Run(0.1f);
        radar.ShowRadar(RadarType.GhostRadar);
        Engine.Run(0.5f);
        Assert.True(house.activeSelf);
        Assert.Equal(1f, radar.GetComponent<CanvasGroup>().alpha);
        Assert.False(icon.activeSelf);
        Assert.True(walls[2].FindChild("walls").gameObject.activeSelf);
        Assert.False(walls[0].FindChild("walls").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ImageAndTextElementsFoundByKeyTakeColourTextAndFade()
    {
        Kit.Reset();
        var ui = Kit.Add<UIController>("UI");
        var label = Kit.Add<Text>("label", ui.transform);
        // The text element sits on the same object as the Text it drives and registers under
        // HudText.Score.
        label.gameObject.AddComponent<UITextElement>().SetElement(HudText.Score);
        var fill = Kit.Add<Image>("fill", ui.transform);
        fill.gameObject.AddComponent<UIImageElement>().SetElement(RadarElementEnum.Image.GhastAttackIndicatorFill);

        var text = ui.GetElement<UITextElement>(HudText.Score);
        text.SetText("12");
        text.SetColor(Color.red);
        Assert.Equal("12", label.text);
        Assert.Equal("12", text.GetText());
        Assert.Equal(Color.red, label.color);
        text.ClearText();
        Assert.Equal("", label.text);

        var image = ui.GetElement<UIImageElement>(RadarElementEnum.Image.GhastAttackIndicatorFill);
        // A lookup with the right key but the wrong component type returns null instead of the
        // image element.
        Assert.Null(ui.GetElement<UITextElement>(RadarElementEnum.Image.GhastAttackIndicatorFill));
        image.SetColor(Color.white);
        image.FadeToColor(Color.red, 0.1f);
        // RunUntil steps simulated time until the predicate holds or 10 seconds pass, and returns
        // whether it held; the 0.1 s fade should finish well inside that.
        Assert.True(Engine.RunUntil(() => fill.color == Color.red, 10f));
        // Paused: no fixed steps run, and the default fade ignores the time scale.
        Time.timeScale = 0f;
        image.FadeToColor(Color.white, 0.1f);
        Assert.True(Engine.RunUntil(() => fill.color == Color.white, 10f));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void MainMenuHoverFadesTheQuickMenuInAndSwapsObjects()
    {
        Kit.Reset();
        var menu = Kit.Add<MainMenuController>("MainMenu");
        menu.quickMenuController = Kit.Add<QuickMenuController>("quickMenu", menu.transform);
        var group = menu.quickMenuController.GetComponent<CanvasGroup>();
        group.alpha = 0;
        var on = Kit.Go("on");
        on.SetActive(false);
        var off = Kit.Go("off");
        var toggler = Kit.Add<QuickMenuHoverToggler>("toggler");
        // With willShow set, entering the toggler fades the quick menu's canvas group in over
        // fadeDuration.
        toggler.willShow = true;
        toggler.fadeDuration = 0.2f;
        toggler.onEnterToggleOn = new List<GameObject> { on };
        toggler.onEnterToggleOff = new List<GameObject> { off };

        // Entering deactivates the toggler itself, turns on every object in onEnterToggleOn and
        // turns off every object in onEnterToggleOff, all before any frame runs.
        toggler.OnPointerEnter(Pointer());
        Assert.False(toggler.gameObject.activeSelf);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        Engine.Run(0.1f);
        // Halfway through the 0.2 s fade the alpha must be strictly between its ends, so the fade
        // is gradual rather than a jump.
        Assert.InRange(group.alpha, 0.1f, 0.9f);
        Engine.Run(0.3f);
        Assert.Equal(1f, group.alpha);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void InGameHoverFadesTheQuickMenuWhileThePointerIsOverTheToggler()
    {
        Kit.Reset();
        var canvas = Kit.Go("Canvas");
        // The in-game toggler finds the canvas and the event system by these tags, and raycasts
        // through the GraphicRaycaster to see whether the pointer is over the image named
        // "InGameHoverToggler".
        canvas.tag = Tags.Canvas;
        canvas.AddComponent<GraphicRaycaster>();
        var events = Kit.Go("EventSystem");
        events.tag = Tags.EventSystem;
        events.AddComponent<EventSystem>();
        Kit.Add<Image>("InGameHoverToggler", canvas.transform);
        var ui = Kit.Add<UIController>("UI");
        ui.quickMenuController = Kit.Add<QuickMenuController>("quickMenu", ui.transform);
        var group = ui.quickMenuController.GetComponent<CanvasGroup>();
        group.alpha = 0;
        var toggler = Kit.Add<QuickMenuInGameHoverToggler>("toggler");
        toggler.updateInterval = 0.1f;
        toggler.fadeDuration = 0.2f;

        // (10, 10) is expected to hit that image and (500, 500) to miss it; checks run every
        // updateInterval of 0.1 s, so 0.5 s covers several checks plus the 0.2 s fade.
        Input.SetMousePosition(new Vector3(10, 10, 0));
        Engine.Run(0.5f);
        Assert.Equal(1f, group.alpha);
        Input.SetMousePosition(new Vector3(500, 500, 0));
        Engine.Run(0.5f);
        Assert.Equal(0f, group.alpha);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ArrowsScrollOnlyWhilePointedAtAndStayWithinZeroToOne()
    {
        Kit.Reset();
        var view = Kit.Go("view");
        // The view starts inactive so the controller is fully configured before it is enabled; the
        // arrows' EventTrigger components are read only after activation and one frame.
        view.SetActive(false);
        var scrollRect = view.AddComponent<ScrollRect>();
        var controller = view.AddComponent<ScrollviewController>();
        controller.upArrowImage = Kit.Add<Image>("up", view.transform);
        controller.downArrowImage = Kit.Add<Image>("down", view.transform);
        controller.arrowScrollSpeed = 30f;
        view.SetActive(true);
        Engine.Run(0.1f);
        var up = controller.upArrowImage.GetComponent<EventTrigger>();
        var down = controller.downArrowImage.GetComponent<EventTrigger>();

        // Pressing without a prior pointer-enter does nothing: scrolling needs the pointer to be
        // over the arrow.
        down.OnPointerDown(Pointer());
        Assert.Equal(1f, scrollRect.verticalNormalizedPosition);
        down.OnPointerEnter(Pointer());
        down.OnPointerDown(Pointer());
        // One press while hovered moves from 1 to 0.4, so each press steps 0.6 downward.
        Assert.Equal(0.4f, scrollRect.verticalNormalizedPosition, 4);
        down.OnPointerDown(Pointer());
        // A second press would reach -0.2 and is clamped to 0.
        Assert.Equal(0f, scrollRect.verticalNormalizedPosition);
        down.OnPointerExit(Pointer());
        up.OnPointerEnter(Pointer());
        // From 0, two presses give 0.6 and then 1.2, which is clamped to 1; the down arrow was
        // exited first, so only the up arrow reacts.
        up.OnPointerDown(Pointer());
        up.OnPointerDown(Pointer());
        Assert.Equal(1f, scrollRect.verticalNormalizedPosition);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ChildColourFollowsTheButtonsInteractable()
    {
        Kit.Reset();
        var button = Kit.Add<Button>("button");
        var label = Kit.Add<Text>("label", button.transform);
        var control = label.gameObject.AddComponent<UIButtonChildInteractionControl>();
        control.interactableColor = Color.white;
        control.disabledColor = Color.grey;

        // One frame lets the control read the parent button's interactable flag and recolour the
        // label; it is checked again each frame, as the second step shows.
        Engine.Step();
        Assert.Equal(Color.white, label.color);
        button.interactable = false;
        Engine.Step();
        Assert.Equal(Color.grey, label.color);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SizerCopiesTheTargetsWidthPlusOffsets()
    {
        Kit.Reset();
        var target = Kit.Go("target").AddComponent<RectTransform>();
        target.sizeDelta = new Vector2(100, 30);
        var rect = Kit.Go("sized").AddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(10, 10);
        var sizer = rect.gameObject.AddComponent<UIRectTransformSizerBasedOnElement>();
        sizer.targetRectTransform = target;
        sizer.copyWidth = true;
        sizer.widthOffset = 20;
        sizer.heightOffset = 5;

        // Only the width is copied: 100 + 20 = 120, while the height stays 10 because copyWidth is
        // the only flag set.
        sizer.Execute();
        Assert.Equal(new Vector2(120, 10), rect.sizeDelta);
        // The expected offset equals the sized rect minus the target in each axis: 120 − 100 = 20
        // and 10 − 30 = −20.
        Assert.Equal(new Vector2(20, -20), sizer.GetCurrentOffset());
    }

    [Fact]
    public void CountersShowFiveOfEightRoundsAndAnEmptyGun()
    {
        Kit.Reset();
        var panel = Kit.Go("gunStats");
        var gun = new GunStatsContainer
        {
            go = panel,
            quantity = Kit.Add<Text>("quantity", panel.transform),
            quantityLeft = Kit.Add<Text>("quantityLeft", panel.transform),
            ammoTypeText = Kit.Add<Text>("ammoType", panel.transform),
            ammoCountRectTransform = Kit.Go("fill", panel.transform).AddComponent<RectTransform>(),
            ammoBgCountRectTransform = Kit.Go("bg", panel.transform).AddComponent<RectTransform>(),
            normalColor = Color.white,
            zeroColor = Color.red
        };
        // The bars start at zero width; UpdateAmmo sets the widths and keeps these heights.
        gun.ammoCountRectTransform.sizeDelta = new Vector2(0, 10);
        gun.ammoBgCountRectTransform.sizeDelta = new Vector2(0, 16);
        var gunStats = ScriptableObject.CreateInstance<GunStats>();
        gunStats.clipSize = 8;
        var bullets = ScriptableObject.CreateInstance<BulletStats>();
        bullets.bulletType = BulletType.UltraViolet;
        // Five rounds are loaded into an eight-round clip with no reserve ammo, and the bullet
        // item carries the ultraviolet type used for the ammo label.
        var stats = new GunItemRuntimeStats { gunStats = gunStats, clipAmmo = 5, ammo = 0, bulletInventoryItem = new ItemData { itemStats = bullets } };

        gun.UpdateAmmo(stats);
        Assert.Equal("5", gun.quantity.text);
        Assert.Equal("/ 0", gun.quantityLeft.text);
        Assert.Equal("UV", gun.ammoTypeText.text);
        Assert.Equal(Color.white, gun.quantity.color);
        Assert.Equal(Color.red, gun.quantityLeft.color);
        // The widths scale at 14 per round: 5 × 14 = 70 for the loaded bar and a clip of 8 × 14 =
        // 112 for the background.
        Assert.Equal(new Vector2(70, 10), gun.ammoCountRectTransform.sizeDelta);
        Assert.Equal(new Vector2(112, 16), gun.ammoBgCountRectTransform.sizeDelta);
        Assert.True(gun.quantity.gameObject.activeSelf);

        // Stats with an empty clip and no bullet item hide the count, the type label and the fill
        // bar but keep the background bar visible.
        gun.UpdateAmmo(new GunItemRuntimeStats { gunStats = gunStats });
        Assert.Equal("0", gun.quantity.text);
        Assert.False(gun.quantity.gameObject.activeSelf);
        Assert.False(gun.ammoTypeText.gameObject.activeSelf);
        Assert.False(gun.ammoCountRectTransform.gameObject.activeSelf);
        Assert.True(gun.ammoBgCountRectTransform.gameObject.activeSelf);
        gun.Hide();
        Assert.False(panel.activeSelf);

        var misc = new MiscStatsContainer { go = panel, quantity = Kit.Add<Text>("count", panel.transform), normalColor = Color.white, zeroColor = Color.red };
        // A second argument is appended after a slash, and a nonzero first value keeps the normal
        // colour.
        misc.SetQuantity(5, 3);
        Assert.Equal("5/3", misc.quantity.text);
        Assert.Equal(Color.white, misc.quantity.color);
        // A negative second argument drops the slash part, and a zero first value switches to
        // zeroColor.
        misc.SetQuantity(0, -1);
        Assert.Equal("0", misc.quantity.text);
        Assert.Equal(Color.red, misc.quantity.color);
        misc.SetQuantity(7);
        Assert.Equal("7", misc.quantity.text);
        misc.Show();
        Assert.True(panel.activeSelf);
    }
}
