using System;

/// <summary>
/// One mature-language filter entry: a case-insensitive regular expression and what replaces it.
/// </summary>
[Serializable]
public class DialogueProfanityWordContainer
{
    public string profanity;
    public string replacement;

    public DialogueProfanityWordContainer(string profanity, string replacement)
    {
        this.profanity = profanity;
        this.replacement = replacement;
    }
}
