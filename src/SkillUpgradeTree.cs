using System.Collections.Generic;
using UnityEngine;

// The skill-tree scripts open this namespace (using AssemblyCSharp;), the default namespace of the
// project's older scripts; the tree lives in it.
namespace AssemblyCSharp
{
    /// <summary>
    /// One skill tree: the SkillUpgradeItems under it. It joins each item to the items it requires
    /// (the prerequisite learns of its child, a line is drawn from the prerequisite to the child) and
    /// refreshes every item on UpdateTree.
    /// </summary>
    public class SkillUpgradeTree : MonoBehaviour
    {
        /// <summary>
        /// Cloned for each prerequisite link, under this tree; no lines are drawn when it is empty.
        /// </summary>
        public GameObject upgradeLinePrefab;

        /// <summary>Thickness of a drawn line.</summary>
        public float upgradeLineWidth = 4f;

        private bool isJoined;

        /// <summary>
        /// The items of this tree, inactive ones included.
        /// </summary>
        public List<SkillUpgradeItem> GetSkillItems()
        {
            return new List<SkillUpgradeItem>(GetComponentsInChildren<SkillUpgradeItem>(true));
        }

        /// <summary>
        /// Joins the items once: each required item gets the requiring item as a child, and the
        /// requiring item gets the line that leads to it.
        /// </summary>
        public void JoinItems()
        {
            if (isJoined)
            {
                return;
            }
            isJoined = true;
            foreach (SkillUpgradeItem item in GetSkillItems())
            {
                foreach (SkillUpgradeItem requiredItem in item.requiredSkillUpgrades)
                {
                    requiredItem.AddChildSkillItem(item);
                    if (upgradeLinePrefab != null)
                    {
                        item.AddUpgradeLineGo(CreateUpgradeLine(requiredItem.transform.position, item.transform.position));
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes every item of the tree: icon, greyscale, line alphas, unlearn state.
        /// </summary>
        public void UpdateTree()
        {
            JoinItems();
            foreach (SkillUpgradeItem item in GetSkillItems())
            {
                item.UpdateItem();
            }
        }

        // Joined before any item's Start, which reads its children and lines in UpdateItem.
        private void Awake()
        {
            JoinItems();
        }

        // Learning or unlearning a skill refreshes the whole tree (prerequisites, lines, unlearn states).
        private void OnEnable()
        {
            PlayerData.onPlayerSkillUnlocked += UpdateTree;
            PlayerData.onPlayerUnlearntSkill += UpdateTree;
        }

        private void OnDisable()
        {
            PlayerData.onPlayerSkillUnlocked -= UpdateTree;
            PlayerData.onPlayerUnlearntSkill -= UpdateTree;
        }

        /// <summary>
        /// A line centred between the two points, as long as their distance and turned to join them.
        /// </summary>
        private GameObject CreateUpgradeLine(Vector3 from, Vector3 to)
        {
            GameObject lineGo = Instantiate(upgradeLinePrefab, transform);
            lineGo.SetActive(true);
            lineGo.transform.SetAsFirstSibling();
            lineGo.transform.position = (from + to) / 2f;
            Vector3 direction = to - from;
            RectTransform rectTransform = lineGo.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(direction.magnitude, upgradeLineWidth);
            }
            lineGo.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
            return lineGo;
        }
    }
}
