/*
 * Deactivates every listed child and then activates one picked at random, unless testMode leaves
 * the current setup untouched.
 */
using UnityEngine;

using System.Collections.Generic;

public class ProceduralChooseRandomChild : MonoBehaviour
{
    public bool testMode;

    public List<GameObject> children;

    public void Choose()
    {
        if (testMode)
        {
            return;
        }

        foreach (GameObject go in children)
        {
            go.SetActive(false);
        }

        children.RandomElement().SetActive(true);
    }
}
