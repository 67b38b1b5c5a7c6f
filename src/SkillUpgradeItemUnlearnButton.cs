/*
 * Backs the unlearn button created under each SkillUpgradeItem. It keeps a hover popup text in
 * step with whether the skill may be unlearnt and, on click, checks the conditions and offers a
 * confirmation that unlearns the skill. Setup links the item, hooks the click handler and adds the
 * hover popup, and UpdateUnlearnState, called from the item's UpdateItem, recomputes canUnlearn
 * and the text. Hovering the button keeps its item selected, and leaving it deselects the item and
 * hides the button.
 */
using System; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using AssemblyCSharp;


public class SkillUpgradeItemUnlearnButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public SkillUpgradeItem skillUpgradeItem { get; private set; } 
    private GenericHoverPopup unlearnHoverPopup;
    /// <summary>
    /// When false, the click handler returns without feedback, so the hover text is the only
    /// explanation.
    /// </summary>
    private bool canUnlearn;
    
    public void Setup(SkillUpgradeItem skillUpgradeItem)
    {
        this.skillUpgradeItem = skillUpgradeItem;
        this.GetComponent<Button>().onClick.AddListener(OnUnlearnButtonClicked);

        // The popup component is added here, so Setup is expected once per button, and
        // UpdateUnlearnState relies on this component existing.
        this.unlearnHoverPopup = this.gameObject.AddComponent<GenericHoverPopup>();
        if (Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed >= RpgDataConfigs.so.unlearnSkillMaxAllowed)
        {
            // The remaining count is the maximum minus the redistributions so far. For example, a
            // maximum of 3 with 3 used shows 0 of 3.
            this.unlearnHoverPopup.body = String.Format("无法忘却技能，\n忘却次数不足（{0}/{1}剩余）", RpgDataConfigs.so.unlearnSkillMaxAllowed - Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed, RpgDataConfigs.so.unlearnSkillMaxAllowed);
            this.canUnlearn = false;
        }
        else
        {
            // Otherwise the text shows the gold cost and remaining uses. For example, a maximum of
            // 3 with 1 used shows 2 of 3.
            this.unlearnHoverPopup.body = String.Format("忘却此技能并重获消耗的\n技能点（消耗 ${0}，{1}/{2}剩余）", RpgDataConfigs.so.GetRedistributeSkillPointsCost(), RpgDataConfigs.so.unlearnSkillMaxAllowed - Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed, RpgDataConfigs.so.unlearnSkillMaxAllowed);
            this.canUnlearn = true;
        }
        this.unlearnHoverPopup.offset = new Vector3(0, 30, 0);
    }

    public void UpdateUnlearnState()
    {
        // A learnt child skill blocks unlearning regardless of the remaining count, and the text
        // switches to the dependent-skill message.
        this.canUnlearn = this.skillUpgradeItem.HasChildrenSkillsThatAreLearnt() == false;

        if (this.canUnlearn)
        {
            // This is the same limit check as in Setup, rerun so the text and flag follow changes
            // in the redistribution count.
            if (Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed >= RpgDataConfigs.so.unlearnSkillMaxAllowed)
            {
                this.unlearnHoverPopup.body = String.Format("无法忘却技能，\n忘却次数不足（{0}/{1}剩余）", RpgDataConfigs.so.unlearnSkillMaxAllowed - Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed, RpgDataConfigs.so.unlearnSkillMaxAllowed);
                this.canUnlearn = false;
            }
            else
            {
                this.unlearnHoverPopup.body = String.Format("忘却此技能并重获消耗的\n技能点（消耗 ${0}，{1}/{2}剩余）", RpgDataConfigs.so.GetRedistributeSkillPointsCost(), RpgDataConfigs.so.unlearnSkillMaxAllowed - Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed, RpgDataConfigs.so.unlearnSkillMaxAllowed);
                this.canUnlearn = true;
            }
        }
        else
        {
            this.unlearnHoverPopup.body = "必须先忘却相关技能";
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        skillUpgradeItem.ShowSelected(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        skillUpgradeItem.ShowSelected(false);
        // The button hides itself when the pointer leaves, and the item's OnPointerEnter shows it
        // again for a learnt skill.
        this.gameObject.SetActive(false);
    }
    
    private void OnUnlearnButtonClicked()
    {
        if (!this.canUnlearn) {
            return;
        }
        MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);

        // This is the same safehouse rule that SkillUpgradeItem applies to learning.
        var safehouseUnlearnCondition = MainMenuController.IsInMission() == false && Singleton<MainMenuController>.instance.currentMainMenuLocation == MainMenuLocationType.Safehouse;
        if (safehouseUnlearnCondition == false)
        {
            var outOfScopeActions = new List<PopupWindowAction>();
            var outOfScopeAction = new PopupWindowAction("好");
            outOfScopeActions.Add(outOfScopeAction);
            if (MainMenuController.isInMission)
            {
                Singleton<UIController>.instance.popupController.Show("Not Allowed", "你只能在安全屋中学习/忘却技能", outOfScopeActions, true);
            }
            else
            {
                Singleton<MainMenuController>.instance.popupController.Show("Not Allowed", "你只能在安全屋中学习/忘却技能", outOfScopeActions, true);
            }            
            return;
        }

        // The skill's own data decides whether it may be unlearnt at all.
        var allow = skillUpgradeItem.skillUpgradeStats.IsAllowedToUnlearnSkill();
        if (allow == false)
        {
            var outOfScopeActions = new List<PopupWindowAction>();
            var outOfScopeAction = new PopupWindowAction("好");
            outOfScopeActions.Add(outOfScopeAction);
            if (MainMenuController.isInMission)
            {
                Singleton<UIController>.instance.popupController.Show("Not Allowed", "你无法忘却基础技能", outOfScopeActions, true);
            }
            else
            {
                Singleton<MainMenuController>.instance.popupController.Show("Not Allowed", "你无法忘却基础技能", outOfScopeActions, true);
            }
            return;
        }

        // The cost is read once here, and this value is both checked against gold and passed to
        // UnlearnSkill. The confirmation text reads the cost again for display.
        var unlearnCost = RpgDataConfigs.so.GetRedistributeSkillPointsCost();
        if (Singleton<GameDataController>.instance.gameData.playerData.gold < unlearnCost)
        {
            var outOfFundsActions = new List<PopupWindowAction>();
            var outOfFundsAction = new PopupWindowAction("好");
            outOfFundsActions.Add(outOfFundsAction);
            if (MainMenuController.isInMission)
            {
                Singleton<UIController>.instance.popupController.Show("资金不足", "你没有忘却此技能所需资金", outOfFundsActions, true);
            }
            else
            {
                Singleton<MainMenuController>.instance.popupController.Show("资金不足", "你没有忘却此技能所需资金", outOfFundsActions, true);
            }
            return;
        }

        var actions = new List<PopupWindowAction>();
        var action = new PopupWindowAction("忘却");
        // Confirming sets the greyscale material directly, the same one UpdateItem uses for a
        // locked skill.
        action.action = () =>
        {                    
            MyEventController.PlayAudioEvent(Singleton<AudioEventData>.instance.MenuUIItemClicked, Vector3.zero);
            Singleton<GameDataController>.instance.UnlearnSkill(this.skillUpgradeItem.skillUpgradeStats, unlearnCost);
            this.skillUpgradeItem.iconImage.material = Resources.Load<Material>("Materials/GreyscaleUI");
            Singleton<GameDataController>.instance.SaveGame();
        };
        actions.Add(action);
        // The confirmation always goes through MainMenuController, since reaching this line
        // requires IsInMission() to be false.
        Singleton<MainMenuController>.instance.popupController.Show("忘却技能？", String.Format("确定想要以${1}的价格忘却{0}？你的忘却次数有限（{2}/{3}剩余）", this.skillUpgradeItem.skillUpgradeStats.name, RpgDataConfigs.so.GetRedistributeSkillPointsCost(), RpgDataConfigs.so.unlearnSkillMaxAllowed - Singleton<GameDataController>.instance.gameData.playerData.numSkillPointsRedistributed, RpgDataConfigs.so.unlearnSkillMaxAllowed), actions, false);
    }
   
}
