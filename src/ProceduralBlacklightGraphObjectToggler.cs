/*
 * Switches a list of targets between two states: Execute(true) applies the first and
 * Execute(false) the last, with each target's mode deciding whether that toggles the object,
 * toggles its colliders, destroys it or scales it. Each direction runs at most once per component,
 * because two flags are set after the loop. Repeated calls with the same argument therefore do
 * nothing.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class ProceduralBlacklightGraphObjectToggler : MonoBehaviour
{
    public List<ProceduralBlacklightGraphObject> targets;

    private bool hasExecutedFirstState;
    private bool hasExecutedLastState;

    public void Execute(bool executeFirstState)
    {
        if (executeFirstState && hasExecutedFirstState)
        {
            return;
        }

        if (!executeFirstState && hasExecutedLastState)
        {
            return;
        }

        foreach (ProceduralBlacklightGraphObject target in targets)
        {
            // Targets already destroyed, for instance by an earlier Enable_Destroy, compare equal
            // to null in Unity and are skipped.
            if (target.target == null)
            {
                continue;
            }

            if (target.state == ProceduralObjectTogglerState.Enable_Disable)
            {
                target.target.gameObject.SetActive(executeFirstState);
            }
            else if (target.state == ProceduralObjectTogglerState.Enable_Disable_Colliders)
            {
                // Switches colliders on the root and its children together;
                // GetComponentsInChildren without includeInactive leaves out inactive children.
                target.target.GetComponentsInChildren<Collider>().ToList().ForEach(x => x.enabled = executeFirstState);
            }
            else if (target.state == ProceduralObjectTogglerState.Disable_Enable)
            {
                target.target.gameObject.SetActive(!executeFirstState);
            }
            else if (target.state == ProceduralObjectTogglerState.Disable_Enable_Colliders)
            {
                target.target.GetComponentsInChildren<Collider>().ToList().ForEach(x => x.enabled = !executeFirstState);
            }
            else if (target.state == ProceduralObjectTogglerState.Enable_Destroy)
            {
                // Enable_Destroy has no way back: the last state removes the object for good.
                if (executeFirstState)
                {
                    target.target.gameObject.SetActive(true);
                }
                else
                {
                    if (target.target != null)
                    {
                        Destroy(target.target.gameObject);
                    }
                }
            }
            else if (target.state == ProceduralObjectTogglerState.Scale)
            {
                // Multiplies on the first state and divides on the last, so one call of each
                // restores the scale, e.g. 2 times 1.5 gives 3, and dividing gives 2 again.
                if (executeFirstState)
                {
                    target.target.transform.localScale = new Vector3(
                        target.target.transform.localScale.x * target.scaleMulti.x,
                        target.target.transform.localScale.y * target.scaleMulti.y,
                        target.target.transform.localScale.z * target.scaleMulti.z);
                }
                else
                {
                    target.target.transform.localScale = new Vector3(
                        target.target.transform.localScale.x / target.scaleMulti.x,
                        target.target.transform.localScale.y / target.scaleMulti.y,
                        target.target.transform.localScale.z / target.scaleMulti.z);
                }
            }
        }

        if (!this.hasExecutedFirstState)
        {
            if (executeFirstState)
            {
                this.hasExecutedFirstState = true;
            }
        }

        if (!this.hasExecutedLastState)
        {
            if (!executeFirstState)
            {
                this.hasExecutedLastState = true;
            }
        }
    }
}
