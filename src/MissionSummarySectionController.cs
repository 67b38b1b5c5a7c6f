/*
 * Builds a list of title and value rows from a template and keeps one reusable total row.
 * ClearItems destroys every row added since the last clear; the total row is never destroyed, only
 * overwritten.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionSummarySectionController : MonoBehaviour
{
    public MissionSummarySectionStatController itemPrefab;
    public MissionSummarySectionStatTotalController totalItem;


    private List<MissionSummarySectionStatController> itemStats = new List<MissionSummarySectionStatController>();


    public void ClearItems()
    {
        itemStats.ForEach(x =>
        {
            Destroy(x.gameObject);
        });

        itemStats.Clear();
    }

    public void AddItem(string title, string value, bool isTotal = false, Color negativeColor = new Color())
    {
        if (isTotal)
        {
            // With no total item assigned, a total passed in here is dropped without error.
            if (totalItem != null)
            {
                totalItem.Setup(title, value);
                // Moving it to the last sibling keeps the total below every row added before it.
                totalItem.transform.SetAsLastSibling();
            }
        }
        else
        {
            // Clones are created under the template's parent and explicitly activated.
            MissionSummarySectionStatController item = Instantiate(itemPrefab, itemPrefab.transform.parent);
            item.gameObject.SetActive(true);
            item.Setup(title, value, negativeColor);
            itemStats.Add(item);
        }
    }
}
