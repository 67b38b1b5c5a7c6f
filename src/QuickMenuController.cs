using UnityEngine;

/// <summary>
/// The quick menu bar. Its screen object carries the CanvasGroup that the hover togglers fade in
/// and out.
/// </summary>
public class QuickMenuController : MonoBehaviour
{
    public GameObject screenGo;

    private void Awake()
    {
        if (screenGo == null)
        {
            screenGo = gameObject;
        }
        screenGo.GetOrAddComponent<CanvasGroup>();
    }
}
