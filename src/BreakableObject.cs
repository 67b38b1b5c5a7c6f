using UnityEngine;

/// <summary>
/// A piece that breaks as a whole (a weak wall, a crate): it is replaced by its broken version.
/// </summary>
public class BreakableObject : MonoBehaviour
{
    /// <summary>
    /// Put in its place when it breaks; nothing is when left empty.
    /// </summary>
    public GameObject brokenPrefab;

    private bool isBroken;

    /// <summary>
    /// Puts the broken version where the piece stood and removes the piece. Breaking it again
    /// does nothing.
    /// </summary>
    public void Break()
    {
        if (isBroken)
        {
            return;
        }
        isBroken = true;

        if (brokenPrefab != null)
        {
            GameObject broken = Instantiate(brokenPrefab, transform.position, transform.rotation, transform.parent);
            broken.SetActive(true);
        }
        Destroy(gameObject);
    }
}
