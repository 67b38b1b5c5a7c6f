using UnityEngine;

/// <summary>
/// The in-mission journal, with its tree of deciphered levels.
/// </summary>
public class JournalUIPanel : UIPanel
{
    [SerializeField]
    private JournalTreeController treeController;

    /// <summary>
    /// The journal's tree: the one set in the inspector, else one added to the panel. Works while
    /// the panel is hidden.
    /// </summary>
    public JournalTreeController journalTreeController
    {
        get
        {
            if (treeController == null)
            {
                treeController = gameObject.AddComponent<JournalTreeController>();
            }
            return treeController;
        }
    }
}
