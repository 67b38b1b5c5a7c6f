using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows a small popup with body while the pointer is over this object, placed at the object's
/// position plus offset. The popup is made on first use: a background Image with a Text child, put
/// under the nearest Canvas above (or this object) and drawn last.
/// </summary>
public class GenericHoverPopup : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public string body;
    public Vector3 offset;

    private GameObject popupGo;
    private Text popupText;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Show();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Hide();
    }

    private void Show()
    {
        if (popupGo == null)
        {
            CreatePopup();
        }
        // The body is read at each show, so a body changed since the last hover is shown.
        popupText.text = body;
        popupGo.transform.position = transform.position + offset;
        popupGo.transform.SetAsLastSibling();
        popupGo.SetActive(true);
    }

    private void Hide()
    {
        if (popupGo != null)
        {
            popupGo.SetActive(false);
        }
    }

    private void CreatePopup()
    {
        Canvas canvas = GetComponentInParent<Canvas>();
        Transform parent = canvas != null ? canvas.transform : transform;

        // The graphics are added before parenting, as adding one turns the Transform into a
        // RectTransform.
        popupGo = new GameObject("GenericHoverPopup");
        Image background = popupGo.AddComponent<Image>();
        background.color = new Color(0f, 0f, 0f, 0.85f);
        popupGo.transform.SetParent(parent);
        popupGo.transform.localScale = Vector3.one;

        GameObject textGo = new GameObject("Body");
        popupText = textGo.AddComponent<Text>();
        popupText.color = Color.white;
        textGo.transform.SetParent(popupGo.transform);
        textGo.transform.localPosition = Vector3.zero;
        textGo.transform.localScale = Vector3.one;
    }

    private void OnDisable()
    {
        // The popup may sit under the canvas rather than this object, so it is hidden by hand.
        Hide();
    }

    private void OnDestroy()
    {
        if (popupGo != null)
        {
            Destroy(popupGo);
        }
    }
}
