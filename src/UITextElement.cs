/*
 * Wraps the Unity UI Text component on the same GameObject so its colour and string can be set,
 * read or cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextElement : UIElement
{
    Text text;

    public override void SetColor(Color color)
    {
        text.color = color;
    }

    public void SetText(string value)
    {
        text.text = value;
    }

    public string GetText()
    {
        return text.text;
    }

    public void ClearText()
    {
        text.text = string.Empty;
    }

    public override void Setup()
    {
        // Setup must run before any other method, because text stays null until this lookup.
        text = GetComponent<Text>();
        base.Setup();
    }
}
