using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stats data container for showing picked up items e.g. health packs, ammo.
/// </summary>
struct MiscStatsContainer
{
    public GameObject go;

    public Text quantity;
    /// <summary>
    /// The overloads write both numbers into quantity and leave this text untouched.
    /// </summary>
    public Text quantityLeft;

    public Color normalColor;
    public Color zeroColor;

    /// <summary>
    /// Set the quantity value
    /// </summary>
    public void SetQuantity(int quantity)
    {
        this.quantity.SetText(string.Format("{0}", quantity));
        // Only an exact zero gets zeroColor; negative counts keep normalColor.
        this.quantity.color = quantity != 0 ? normalColor : zeroColor;
    }

    /// <summary>
    /// Set the quantity value and the quantity left value
    /// </summary>
    public void SetQuantity(int quantity, int quantityLeft)
    {
        // A negative quantityLeft, such as -1, drops the "/left" part, so 5 and 3 show "5/3" while
        // 5 and -1 show "5".
        this.quantity.SetText(string.Format("{0}{1}", quantity, quantityLeft <= -1 ? string.Empty : "/" + quantityLeft));
        this.quantity.color = quantity != 0 ? normalColor : zeroColor;
    }

    /// <summary>
    /// Show the text for the quantity counter
    /// </summary>
    public void ShowQuantity(bool state)
    {
        // This toggles only the quantity text; the panel stays as it is.
        quantity.gameObject.SetActive(state);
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
