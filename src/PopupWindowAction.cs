using System;

/// <summary>
/// One button of a popup window: its label and what a click on it does (nothing more than closing
/// the window when action is null).
/// </summary>
public class PopupWindowAction
{
    public string title;
    public Action action;

    public PopupWindowAction(string title)
    {
        this.title = title;
    }
}
