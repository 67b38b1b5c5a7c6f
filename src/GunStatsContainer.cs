using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stats data container for showing picked up guns.
/// </summary>
struct GunStatsContainer
{
    public GameObject go;

    public Text quantity;
    public Text quantityLeft;
    public Text ammoTypeText;
    public RectTransform ammoCountRectTransform;
    public RectTransform ammoBgCountRectTransform;

    public Color normalColor;
    public Color zeroColor;

    /// <summary>
    /// Update all the ammo numbers if there is a valid gun inventory item to be shown
    /// </summary>
    public void UpdateAmmo(GunItemRuntimeStats gunRuntimeStats)
    {
        // The text is written even when nothing is loaded, and the branch below then hides it.
        this.quantity.SetText(string.Format("{0}", gunRuntimeStats.clipAmmo));
        this.quantityLeft.SetText(string.Format("/ {0}", gunRuntimeStats.ammo));

        if (gunRuntimeStats.HasBulletsLoaded())
        {
            BulletStats bulletStats = null;

            // Bullet stats come from the main bullet item and fall back to the clip leftover when
            // that is null, so one of the two must be set while bullets are loaded.
            if (gunRuntimeStats.bulletInventoryItem != null)
            {
                bulletStats = (BulletStats)gunRuntimeStats.bulletInventoryItem.itemStats;
            }
            else
            {
                bulletStats = (BulletStats)gunRuntimeStats.bulletInventoryItemClipLeftover.itemStats;
            }

            ammoTypeText.text = Singleton<GameSettings>.instance.GetBulletTypeAbbreviation(bulletStats);
            this.quantity.color = gunRuntimeStats.clipAmmo != 0 ? normalColor : zeroColor;
            this.quantityLeft.color = gunRuntimeStats.ammo != 0 ? normalColor : zeroColor;
            // The bar widths are 14 UI units per round, so a clip of 8 holding 5 gives a 70 wide
            // fill over a 112 wide background.
            ammoCountRectTransform.sizeDelta = new Vector2(gunRuntimeStats.clipAmmo * 14, ammoCountRectTransform.sizeDelta.y);
            ammoBgCountRectTransform.sizeDelta = new Vector2(gunRuntimeStats.gunStats.clipSize * 14, ammoBgCountRectTransform.sizeDelta.y);
            ShowQuantity(true);
        }
        else
        {
            ShowQuantity(false);
        }
    }

    /// <summary>
    /// Show the text for the quantity counter
    /// </summary>
    void ShowQuantity(bool state)
    {
        quantity.gameObject.SetActive(state);
        quantityLeft.gameObject.SetActive(state);
        ammoTypeText.gameObject.SetActive(state);
        // The background bar is never toggled, so it stays visible while empty.
        ammoCountRectTransform.gameObject.SetActive(state);
    }

    /// <summary>
    /// Show the panel
    /// </summary>
    public void Show()
    {
        go.SetActive(true);
    }

    /// <summary>
    /// Hide the panel
    /// </summary>
    public void Hide()
    {
        go.SetActive(false);
    }
}
