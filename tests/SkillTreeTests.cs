/*
 * Tests for the skill upgrade tree, built as a small scene with the Kit and Engine helpers. Scene
 * must run first, because it fills every field the tests use: the menu and its popup, the hover
 * info popup, the unlearn button prefab, the player's level, points and gold, and a two-item tree.
 * Each test clicks items or their unlearn buttons and picks a popup button with Choose. It then
 * checks player data, the saved game file, icon material and colour, link-line alpha and hover
 * texts, and ends by asserting that Engine.exceptions is empty.
 */
using System.Collections.Generic;
using System.IO;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTreeTests
{
    PopupController popup;
    ItemDataInfoPopup info;
    SkillUpgradeTree tree;
    SkillUpgradeItem root, child;
    PlayerData player;

    // The safe house menu with its popup and skill table, a tree of a root skill and a child that needs it.
    // A next run keeps the save file, and Unity may start the tree's items before the tree.
    void Scene(string tag, int level = 5, int points = 3, int gold = 1000, bool nextRun = false)
    {
        if (nextRun)
        {
            Engine.Reset();
        }
        else
        {
            Kit.Reset();
        }
        var menu = Singleton<MainMenuController>.instance;
        menu.currentMainMenuLocation = MainMenuLocationType.Safehouse;
        // The popup is kept in a field as well as on the menu so that Choose can click its action
        // buttons.
        menu.popupController = popup = Popup("Popup");
        var infoGo = Kit.Go("Info");
        // It is made inactive before the component is added; the hover test later expects the info
        // popup to be hidden again after pointer exit.
        infoGo.SetActive(false);
        info = Kit.Wire(infoGo.AddComponent<ItemDataInfoPopup>());
        // The hover test reads the Text on the Name child, so these child names have to match what
        // it looks up.
        Kit.Add<Image>("Icon", info.skillGo.transform);
        Kit.Add<Text>("Name", info.skillGo.transform);
        Kit.Add<Text>("Description", info.skillGo.transform);
        menu.skillUpgradeTable = Kit.Add<SkillUpgradeTable>("Table");
        menu.skillUpgradeTable.skillPopup = info;

        // The unlearn button prefab starts inactive, so UnlearnButton searches with
        // includeInactive true to find the copy under each item.
        var prefab = GameObject.CreateAsset("UnlearnButton");
        prefab.AddComponent<Image>();
        prefab.AddComponent<Button>();
        prefab.AddComponent<SkillUpgradeItemUnlearnButton>();
        prefab.SetActive(false);
        Singleton<Prefabs>.instance.UnlearnSkillButton = prefab;

        // The player data comes from a shared singleton, so every Scene call overwrites level,
        // points and gold, and the defaults (5, 3, 1000) apply unless a test overrides them.
        player = Singleton<GameDataController>.instance.gameData.playerData;
        player.level = level;
        player.skillPoints = points;
        player.gold = gold;

        var treeGo = Kit.Go("Tree");
        treeGo.SetActive(false);
        tree = treeGo.AddComponent<SkillUpgradeTree>();
        tree.upgradeLinePrefab = Kit.Go("Line", treeGo.transform);
        tree.upgradeLinePrefab.SetActive(false);
        // Item names and ids carry the tag, so with tag "learn" the child's name is "learn-child"
        // and its id is "j9-learn-child". The child needs level 3 and the root.
        root = Item(tag + "-root", 1);
        child = Item(tag + "-child", 3, root);
        // On a next run the tree stays disabled while its object activates and Engine.Step runs,
        // so only the items start in that step. Enabling the tree afterwards gives the
        // item-before-tree order described above.
        tree.enabled = !nextRun;
        treeGo.SetActive(true);
        Engine.Step();
        tree.enabled = true;
    }

    static PopupController Popup(string name)
    {
        var p = Kit.Wire(Kit.Add<PopupController>(name));
        Kit.Add<Text>("Label", p.actionButtonTemplate.transform);
        p.actionButtonTemplate.gameObject.SetActive(false);
        return p;
    }

    /// <summary>
    /// Builds an item under the tree with fresh stats, copies the params array into
    /// requiredSkillUpgrades, and adds the "Selected" child that hovering shows and hides.
    /// </summary>
    SkillUpgradeItem Item(string id, int level, params SkillUpgradeItem[] required)
    {
        var item = Kit.Add<SkillUpgradeItem>(id, tree.transform);
        item.skillUpgradeStats = ScriptableObject.CreateInstance<SkillUpgradeStats>();
        item.skillUpgradeStats.name = id;
        item.skillUpgradeStats.id = "j9-" + id;
        item.skillUpgradeStats.levelRequired = level;
        item.requiredSkillUpgrades = new List<SkillUpgradeItem>(required);
        Kit.Wire(item);
        Kit.Go("Selected", item.transform);
        return item;
    }

    void Choose(int index)
    {
        // Button 0 is the one each test uses, both to accept a learn or unlearn prompt and to
        // dismiss a one-button message.
        Kit.Click(popup.GetActionButtons()[index]);
    }

    static Material Grey => Resources.Load<Material>("Materials/GreyscaleUI");

    static SkillUpgradeItemUnlearnButton UnlearnButton(SkillUpgradeItem item)
    {
        return item.GetComponentInChildren<SkillUpgradeItemUnlearnButton>(true);
    }

    [Fact]
    public void LearnRootThenChildInSafeHouse()
    {
        Scene("learn");
        // This non-null check keeps the Assert.Same checks on Grey from passing as null against
        // null.
        Assert.NotNull(Grey);
        Assert.Same(Grey, root.iconImage.material);
        // While the root is unlearnt the child is tinted 0.2 grey; once the root is learnt it
        // turns white.
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), child.iconImage.color);
        Assert.False(UnlearnButton(root).gameObject.activeSelf);
        Assert.Equal(.25f, child.skillLines[0].GetComponent<CanvasGroup>().alpha);

        Kit.Click(root);
        Assert.Equal("学习技能？", popup.titleText.text);
        Choose(0);
        // Learning costs one point here: 3 becomes 2 after the root and 1 after the child.
        Assert.Equal(2, player.skillPoints);
        Assert.True(player.IsSkillUnlocked(root.skillUpgradeStats));
        Assert.NotSame(Grey, root.iconImage.material);
        Assert.Contains("j9-learn-root", File.ReadAllText(GameDataController.GameDataFilePath));
        Assert.Equal(Color.white, child.iconImage.color);

        Kit.Click(child);
        Choose(0);
        Assert.Equal(1, player.skillPoints);
        Assert.True(player.IsSkillUnlocked(child.skillUpgradeStats));
        Assert.Equal(1f, child.skillLines[0].GetComponent<CanvasGroup>().alpha);

        // The second Scene keeps the save file, so the learnt state and the fully opaque line must
        // be rebuilt from saved data.
        Scene("learn", nextRun: true);
        Assert.True(player.IsSkillUnlocked(child.skillUpgradeStats));
        Assert.Equal(1f, child.skillLines[0].GetComponent<CanvasGroup>().alpha);
        root.OnPointerEnter(null);
        // The root's unlearn hover text reports a block, because the learnt child depends on the
        // root.
        Assert.Equal("必须先忘却相关技能", UnlearnButton(root).GetComponent<GenericHoverPopup>().body);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void HoverShowsSkillAndUnlearnButtonOfLearntSkill()
    {
        Scene("hover");
        child.OnPointerEnter(null);
        Assert.True(child.transform.FindChild("Selected").gameObject.activeSelf);
        Assert.Equal("hover-child", info.skillGo.transform.FindChild("Name").GetComponent<Text>().text);
        // The child is not learnt, so its unlearn button stays hidden even while hovered.
        Assert.False(UnlearnButton(child).gameObject.activeSelf);
        child.OnPointerExit(null);
        Assert.False(info.gameObject.activeSelf);

        Kit.Click(root);
        Choose(0);
        root.OnPointerEnter(null);
        // The unlearn button appears only while a learnt skill is hovered, and it hides again on
        // exit.
        Assert.True(UnlearnButton(root).gameObject.activeSelf);
        root.OnPointerExit(null);
        Assert.False(UnlearnButton(root).gameObject.activeSelf);
        Assert.False(root.transform.FindChild("Selected").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void UnlearnChildAfterRootIsBlockedByIt()
    {
        Scene("unlearn");
        Kit.Click(root);
        Choose(0);
        Kit.Click(child);
        Choose(0);
        root.OnPointerEnter(null);
        Assert.Equal("必须先忘却相关技能", UnlearnButton(root).GetComponent<GenericHoverPopup>().body);
        // While the root is blocked by the child, clicking its unlearn button opens no popup.
        Kit.Click(UnlearnButton(root).GetComponent<Button>());
        Assert.False(popup.IsShowing());
        root.OnPointerExit(null);

        child.OnPointerEnter(null);
        // The first unlearn is quoted at $500 with 3/3 left. After it, gold drops from 1000 to 500
        // and the point comes back (1 to 2).
        Assert.Contains("$500，3/3剩余", UnlearnButton(child).GetComponent<GenericHoverPopup>().body);
        Kit.Click(UnlearnButton(child).GetComponent<Button>());
        Assert.Equal("忘却技能？", popup.titleText.text);
        Choose(0);
        Assert.Equal(500, player.gold);
        Assert.Equal(2, player.skillPoints);
        Assert.Equal(1, player.numSkillPointsRedistributed);
        Assert.False(player.IsSkillUnlocked(child.skillUpgradeStats));
        Assert.Same(Grey, child.iconImage.material);
        Assert.Contains("\"numSkillPointsRedistributed\": 1", File.ReadAllText(GameDataController.GameDataFilePath));
        // After one redistribution, the root's quote rises to $750 with 2/3 left.
        Assert.Contains("$750，2/3剩余", UnlearnButton(root).GetComponent<GenericHoverPopup>().body);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LearnGates()
    {
        // Level 2 and zero points let the test meet the location, level and points gates in turn.
        Scene("gates", level: 2, points: 0);
        Singleton<MainMenuController>.instance.currentMainMenuLocation = MainMenuLocationType.BlackMarket;
        Kit.Click(root);
        Assert.Equal("你只能在安全屋中学习/忘却技能", popup.bodyText.text);
        Choose(0);

        Singleton<MainMenuController>.instance.currentMainMenuLocation = MainMenuLocationType.Safehouse;
        Kit.Click(child);
        Assert.Equal("学习此技能需要等级3", popup.bodyText.text);
        Choose(0);
        player.level = 3;
        // At level 3 the child still opens no popup, because the root it requires is not learnt.
        Kit.Click(child);
        Assert.False(popup.IsShowing());

        Kit.Click(root);
        Assert.Equal("技能点不足", popup.titleText.text);
        Assert.Equal("你没有学习gates-root所需的足够技能点", popup.bodyText.text);
        Choose(0);
        // Once pointsRequired is set, the message names the cost as well as the skill.
        root.skillUpgradeStats.pointsRequired = 2;
        Kit.Click(root);
        Assert.Equal("你没有学习gates-root（消耗2技能点）所需的足够技能点", popup.bodyText.text);
        Choose(0);
        root.skillUpgradeStats.pointsRequired = 1;
        player.skillPoints = 1;
        Kit.Click(root);
        Choose(0);
        // Clicking an already learnt skill opens nothing.
        Kit.Click(root);
        Assert.False(popup.IsShowing());
        Assert.Equal(0, player.skillPoints);

        // During a mission the message goes to UIController's popup, not the menu popup.
        MainMenuController.isInMission = true;
        var ui = Singleton<UIController>.instance;
        ui.popupController = Popup("MissionPopup");
        Kit.Click(child);
        Assert.Equal("你只能在安全屋中学习/忘却技能", ui.popupController.bodyText.text);
        Assert.False(popup.IsShowing());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void UnlearnGates()
    {
        // Gold 400 is below the $500 first unlearn quote.
        Scene("ungates", gold: 400);
        Kit.Click(root);
        Choose(0);
        var button = UnlearnButton(root).GetComponent<Button>();
        root.OnPointerEnter(null);
        Kit.Click(button);
        Assert.Equal("资金不足", popup.titleText.text);
        Choose(0);

        // Gold is still 400, yet the base-skill message now appears, so the base-skill check comes
        // before the funds check.
        root.skillUpgradeStats.isBaseSkill = true;
        root.OnPointerEnter(null);
        Kit.Click(button);
        Assert.Equal("你无法忘却基础技能", popup.bodyText.text);
        Choose(0);

        // The base flag is still set, yet the location message wins, so the location check comes
        // first of these three.
        Singleton<MainMenuController>.instance.currentMainMenuLocation = MainMenuLocationType.Title;
        root.OnPointerEnter(null);
        Kit.Click(button);
        Assert.Equal("你只能在安全屋中学习/忘却技能", popup.bodyText.text);
        Choose(0);

        // With all three redistributions used, UpdateTree refreshes the hover text. The click then
        // opens nothing even though the location and base-skill blocks still hold, so the count
        // check precedes them, and gold stays 400.
        player.numSkillPointsRedistributed = 3;
        tree.UpdateTree();
        Assert.Contains("忘却次数不足（0/3剩余）", UnlearnButton(root).GetComponent<GenericHoverPopup>().body);
        root.OnPointerEnter(null);
        Kit.Click(button);
        Assert.False(popup.IsShowing());
        Assert.Equal(400, player.gold);
        Assert.Empty(Engine.exceptions);
    }
}
