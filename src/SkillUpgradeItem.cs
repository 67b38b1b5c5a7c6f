/*
 * Drives one node of a skill tree: it shows whether its skill is learnt and learnable, shows hover
 * details, and handles clicks that learn the skill. Awake caches the icon's starting material and
 * the Selected child, and Start creates the unlearn button before UpdateItem, which needs that
 * button. Prerequisites are linked through requiredSkillUpgrades, children through
 * AddChildSkillItem, and connecting lines through AddUpgradeLineGo, which UpdateItem dims. Clicks
 * check location, level, prerequisites and points in turn, and learning only happens from a
 * confirmation popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using AssemblyCSharp;

public class SkillUpgradeItem : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// One learnt entry is enough to meet the prerequisite, and an empty list makes this a root
    /// skill.
    /// </summary>
    public List<SkillUpgradeItem> requiredSkillUpgrades;
    public List<GameObject> skillLines = new List<GameObject>();
    public SkillUpgradeStats skillUpgradeStats;    
    public Image iconImage;

    private Material startMaterial;
    private Color startColor;
    /// <summary>
    /// Filled by AddChildSkillItem. HasChildrenSkillsThatAreLearnt reads this list so the unlearn
    /// button can refuse while a dependent skill is learnt.
    /// </summary>
    private List<SkillUpgradeItem> childrenSkillItems = new List<SkillUpgradeItem>();
    private List<SkillUpgradeItem> oldRequiredSkillUpgrades;
    private GameObject selectedGo;
    private SkillUpgradeItemUnlearnButton unlearnButton;


    public void UpdateTree()
    {
        var tree = gameObject.GetComponentInParentRecursive<SkillUpgradeTree>(false);
        tree.UpdateTree();
    }

    public void AddUpgradeLineGo(GameObject lineGo)
    {
        this.skillLines.Add(lineGo);
    }

    public bool HasChildrenSkillsThatAreLearnt()
    {
        return childrenSkillItems.Exists(x => Singleton<GameDataController>.instance.IsSkillUnlocked(x.skillUpgradeStats));
    }

    public void UpdateItem() 
    {
        var isSkillUnlocked = Singleton<GameDataController>.instance.gameData.playerData.IsSkillUnlocked(this.skillUpgradeStats);
        this.iconImage.sprite = this.skillUpgradeStats.icon;
        // A locked skill gets the greyscale material, loaded from Resources on each call, while a
        // learnt one gets back the material cached in Awake.
        this.iconImage.material = isSkillUnlocked == false ? Resources.Load<Material>("Materials/GreyscaleUI") : this.startMaterial;
        // Lines fade through a CanvasGroup that is added on first use, with alpha 0.25 while
        // locked and 1 once learnt.
        this.skillLines.ForEach(x => x.GetOrAddComponent<CanvasGroup>().alpha = isSkillUnlocked == false ? .25f : 1.0f);

        // Exists means one learnt prerequisite is enough. For example, with prerequisites A and B
        // and only A learnt the icon stays white, and with neither learnt it is tinted dark grey.
        var requirementsOk = this.requiredSkillUpgrades.Count == 0 || this.requiredSkillUpgrades.Exists(x => Singleton<GameDataController>.instance.gameData.playerData.IsSkillUnlocked(x.skillUpgradeStats));
        this.iconImage.color = requirementsOk == false ? new Color(0.2f, 0.2f, 0.2f) : Color.white;

        this.unlearnButton.UpdateUnlearnState();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);

        var requirementsOk = this.requiredSkillUpgrades.Count == 0 || this.requiredSkillUpgrades.Exists(x => Singleton<GameDataController>.instance.gameData.playerData.IsSkillUnlocked(x.skillUpgradeStats));
        var levelForSkillOk =  Singleton<GameDataController>.instance.gameData.playerData.level >= this.skillUpgradeStats.levelRequired;
        var skillAlreadyLearnt = Singleton<GameDataController>.instance.IsSkillUnlocked(this.skillUpgradeStats);
        var hasEnoughPointsForSkillUpgrade = Singleton<GameDataController>.instance.gameData.playerData.skillPoints >= this.skillUpgradeStats.pointsRequired;
        // Learning and unlearning are allowed only outside a mission while the main menu is at the
        // safehouse.
        var isInSafehouse = MainMenuController.IsInMission() == false && Singleton<MainMenuController>.instance.currentMainMenuLocation == MainMenuLocationType.Safehouse;
        // The learn popup needs every condition except points. Points are checked inside that
        // branch to choose between the confirm popup and the not-enough-points popup.
        var showUnlockPopup = isInSafehouse && levelForSkillOk != false && requirementsOk != false && skillAlreadyLearnt == false;

        // An already learnt skill skips this check, so clicking it elsewhere falls through to the
        // level check.
        if (skillAlreadyLearnt == false && isInSafehouse == false){
            var actions = new List<PopupWindowAction>();
            var action = new PopupWindowAction("好");
            actions.Add(action);
            if (MainMenuController.isInMission){
                Singleton<UIController>.instance.popupController.Show("Not Allowed", "你只能在安全屋中学习/忘却技能", actions, true);
            } else {
                Singleton<MainMenuController>.instance.popupController.Show("Not Allowed", "你只能在安全屋中学习/忘却技能", actions, true);
            }            
            return;
        }

        // This is reached only at the safehouse or for a learnt skill. The popup goes to
        // UIController during a mission and to MainMenuController otherwise.
        if (levelForSkillOk == false){
            var actions = new List<PopupWindowAction>();
            var action = new PopupWindowAction("好");
            actions.Add(action);
            if (MainMenuController.isInMission){
                Singleton<UIController>.instance.popupController.Show("Not Allowed", String.Format("学习此技能需要等级{0}", this.skillUpgradeStats.levelRequired), actions, true);
            } else {                
                Singleton<MainMenuController>.instance.popupController.Show("Not Allowed", String.Format("学习此技能需要等级{0}", this.skillUpgradeStats.levelRequired), actions, true);
            }            
            return;
        }

        // When prerequisites are missing, no branch applies and the click only plays its sound.
        if (showUnlockPopup){
            if (hasEnoughPointsForSkillUpgrade){
                var actions = new List<PopupWindowAction>();
                var action = new PopupWindowAction("学习");
                action.action = () =>  {
                    MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);
                    // The material is reset here; the tree refreshes the line alphas and other
                    // items when UnlockSkill raises PlayerData.onPlayerSkillUnlocked.
                    Singleton<GameDataController>.instance.UnlockSkill(this.skillUpgradeStats);
                    this.iconImage.material = startMaterial;
                    Singleton<GameDataController>.instance.SaveGame();
                };
                actions.Add(action);
                Singleton<MainMenuController>.instance.popupController.Show("学习技能？", String.Format("想要学习{0}？（需要{1}技能点）", this.skillUpgradeStats.name, this.skillUpgradeStats.pointsRequired),actions, false);
            } else {
                var actions = new List<PopupWindowAction>();
                var action = new PopupWindowAction("好");
                actions.Add(action);
                // A cost of one point or less leaves out the cost clause. For example,
                // pointsRequired 3 appends the clause with 3 in it.
                Singleton<MainMenuController>.instance.popupController.Show("技能点不足", String.Format("你没有学习{0}{1}所需的足够技能点", this.skillUpgradeStats.name, this.skillUpgradeStats.pointsRequired <= 1 ? string.Empty : String.Format("（消耗{0}技能点）", this.skillUpgradeStats.pointsRequired)), actions, true);
            }
        }                
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        ShowSelected(true);
        if (MainMenuController.isInMission){
            Singleton<UIController>.instance.skillUpgradeTable.ShowSkillPopupHover(this.transform.position, this);
        } else {
            Singleton<MainMenuController>.instance.skillUpgradeTable.ShowSkillPopupHover(this.transform.position, this);
        }
        // The unlearn button appears only for learnt skills, and OnPointerExit and
        // ShowSelected(false) hide it again.
        if (Singleton<GameDataController>.instance.IsSkillUnlocked(skillUpgradeStats))
        {
            unlearnButton.gameObject.SetActive(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {       
        ShowSelected(false);
        if (MainMenuController.isInMission){
            Singleton<UIController>.instance.skillUpgradeTable.HideSkillPopupHover();
        }else {
            Singleton<MainMenuController>.instance.skillUpgradeTable.HideSkillPopupHover();
        }
        unlearnButton.gameObject.SetActive(false);
    }

    public void ShowSelected(bool state)
    {
        // Deselecting also hides the unlearn button, so leaving either the item or the button
        // clears both.
        this.selectedGo.SetActive(state);
        if (state == false)
        {
            unlearnButton.gameObject.SetActive(false);
        }
    }

    public void AddChildSkillItem(SkillUpgradeItem childSkillItem)
    {
        this.childrenSkillItems.Add(childSkillItem);
    }

    private void Awake()
    {
        this.startMaterial = iconImage.material;
        this.startColor = iconImage.color;
        // A child named Selected is required, because otherwise FindChild returns null and reading
        // gameObject throws.
        this.selectedGo = this.transform.FindChild("Selected").gameObject;
      
    }
    private void Start() {
        this.SetupUnlearnButton();
        this.UpdateItem();
    }

    private void SetupUnlearnButton()
    {
        // The button is created as a child of this item and moved last among its siblings so it
        // draws over them, 70 units below the item's pivot.
        GameObject unlearnButtonGameObject = Instantiate(Singleton<Prefabs>.instance.UnlearnSkillButton, this.transform);
        unlearnButtonGameObject.transform.SetAsLastSibling();
        unlearnButtonGameObject.transform.localPosition = new Vector3(0, -70, 0);
        this.unlearnButton = unlearnButtonGameObject.GetComponent<SkillUpgradeItemUnlearnButton>();

        // Setup must run before UpdateItem, since UpdateItem calls the button's
        // UpdateUnlearnState, which uses the hover popup Setup creates.
        this.unlearnButton.Setup(this);
        
    }
}
