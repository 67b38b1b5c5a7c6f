/*
 * Opens doors that the enemy's trigger touches, then opens the same door again after a random
 * delay of one to two seconds. OnTriggerEnter only acts on door-layer colliders whose parent
 * DoorObject is not key-locked, and only when the enemy is attacking or the door has been opened
 * before. Each such entry records the door in lastEnteredDoor and restarts TimerCo. Leaving that
 * door cancels the pending repeat. Awake takes the Enemy from a parent, so one must exist there
 * before triggers fire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDoorCollider : MonoBehaviour
{
    private Enemy enemy;
    /// <summary>
    /// TimerCo opens this door. It is replaced on every qualifying entry, and exits from other
    /// doors leave the timer running.
    /// </summary>
    private DoorObject lastEnteredDoor;
    private float timeoutTimer;
    private bool countTimer;

    private Coroutine timerCoroutine;

    private void Awake()
    {
        enemy = GetComponentInParent<Enemy>();
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer(Layers.Doors))
        {
            var newDoor = coll.gameObject.GetComponentInParent<DoorObject>();
            if (newDoor)
            {
                if (!newDoor.IsLockedByKey())
                {
                    // An attacking enemy opens any door; otherwise only doors that have been opened before.
                    if (enemy.isInAttackingNode || newDoor.HasBeenOpened())
                    {
                        newDoor.ForceDoorOpenByEnemy(transform, enemy, false);
                        lastEnteredDoor = newDoor;
                        // Stopping the previous timer keeps only one delayed open pending, and it
                        // targets the newest door.
                        if (timerCoroutine != null)
                        {
                            StopCoroutine(timerCoroutine);
                        }

                        timerCoroutine = StartCoroutine(TimerCo(UnityEngine.Random.Range(1f, 2f)));
                    }
                }
            }
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer(Layers.Doors))
        {
            var newDoor = coll.gameObject.GetComponentInParent<DoorObject>();
            if (newDoor)
            {
                if (newDoor == lastEnteredDoor && timerCoroutine != null)
                {
                    StopCoroutine(timerCoroutine);
                }
            }
        }
    }

    private IEnumerator TimerCo(float randomTime)
    {
        float elapsedTime = 0;
        while (elapsedTime < randomTime)
        {
            // The loop counts physics steps. With a fixedDeltaTime of 0.02 and a randomTime of
            // 1.5, it waits 75 steps before the second open.
            elapsedTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }

        if (lastEnteredDoor != null)
        {
            lastEnteredDoor.ForceDoorOpenByEnemy(transform, enemy, false);
        }
    }
}
