using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A modal window with a title, a body and one button per action. Buttons are cloned from
/// actionButtonTemplate (a Button with a Text in it, kept inactive) under the template's parent. A
/// click closes the window, then runs the button's action.
/// </summary>
public class PopupController : MonoBehaviour
{
    /// <summary>The window shown and hidden; the controller's own object when left empty.</summary>
    public GameObject windowGo;
    public Text titleText;
    public Text bodyText;
    public Button actionButtonTemplate;
    /// <summary>Label of the button added to close the window without acting.</summary>
    public string cancelButtonTitle = "取消";

    private List<Button> actionButtons = new List<Button>();
    private bool isShowing;

    /// <summary>
    /// Shows the window with a button per action, in order, and a cancel button after them unless
    /// hideCancelButton is true (for notices that only need their one button).
    /// </summary>
    public void Show(string title, string body, List<PopupWindowAction> actions, bool hideCancelButton = false)
    {
        ClearActionButtons();
        titleText.text = title;
        bodyText.text = body;

        foreach (PopupWindowAction popupWindowAction in actions)
        {
            CreateActionButton(popupWindowAction.title, popupWindowAction.action);
        }
        if (!hideCancelButton)
        {
            CreateActionButton(cancelButtonTitle, null);
        }

        GetWindowGo().SetActive(true);
        isShowing = true;
    }

    public void Hide()
    {
        ClearActionButtons();
        GetWindowGo().SetActive(false);
        isShowing = false;
    }

    public bool IsShowing()
    {
        return isShowing;
    }

    /// <summary>
    /// The buttons of the window now showing, in the order of the actions (the cancel button last).
    /// </summary>
    public List<Button> GetActionButtons()
    {
        return new List<Button>(actionButtons);
    }

    private GameObject GetWindowGo()
    {
        return windowGo != null ? windowGo : gameObject;
    }

    private void CreateActionButton(string title, System.Action action)
    {
        Button button = Instantiate(actionButtonTemplate, actionButtonTemplate.transform.parent);
        button.gameObject.SetActive(true);
        button.gameObject.name = title;
        Text label = button.GetComponentInChildren<Text>(true);
        label.text = title;
        button.onClick.AddListener(() =>
        {
            // Closed first, so an action that opens another popup through this controller keeps it
            // open.
            Hide();
            if (action != null)
            {
                action();
            }
        });
        actionButtons.Add(button);
    }

    private void ClearActionButtons()
    {
        foreach (Button button in actionButtons)
        {
            if (button != null)
            {
                Destroy(button.gameObject);
            }
        }
        actionButtons.Clear();
    }
}
