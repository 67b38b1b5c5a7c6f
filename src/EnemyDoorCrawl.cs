/*
 * Makes a closed door rattle while a spawned enemy passes under it, pushing the door in
 * alternating directions. RattleCheck turns rattling on when the trigger enters a door-layer
 * collider and off when it exits, but only for a door that is neither open nor opening, and it
 * plays the slither sound on entry. Update stops rattling when the door starts opening, and
 * deactivates this object once the enemy dies. Otherwise it pushes the door every rattleRate
 * seconds.
 */
using UnityEngine;

public class EnemyDoorCrawl : MonoBehaviour
{
    public bool rattle;
    public float rattleRate = 0.05f;
    public FloatRange rattleIntensity = new FloatRange(0.05f, 0.08f);

    public MyAudioEventData slitherSound;
    public MyAudioEventData rattleSound;

    /// <summary>
    /// This countdown starts at zero, so the first push happens on the first Update after rattling
    /// turns on.
    /// </summary>
    private float rattleTimer;
    DoorObject doorObject;
    bool negativeDirection = false;
    Enemy enemy;

    void Awake()
    {
        enemy = GetComponentInParent<Enemy>();
    }

    void OnTriggerEnter(Collider coll)
    {
        RattleCheck(coll, true);
    }

    void OnTriggerExit(Collider coll)
    {
        RattleCheck(coll, false);
    }

    private void RattleCheck(Collider coll, bool state)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer(Layers.Doors))
        {
            // Any door-layer contact overwrites doorObject, even when the checks below fail, so
            // Update acts on the door touched most recently.
            doorObject = coll.gameObject.GetComponentInParent<DoorObject>();
            if (doorObject != null && !doorObject.IsOpen() && !doorObject.IsOpening() && enemy.hasEnemySpawned)
            {
                rattle = state;
                if (state)
                {
                    MyEventController.PlayAudioEvent(slitherSound, transform.position);
                }
            }
        }
    }

    void Update()
    {
        if (!enemy.IsAlive())
        {
            rattle = false;
            gameObject.SetActive(false);
            return;
        }
        if (!rattle || doorObject == null)
        {
            return;
        }

        if (doorObject.IsOpen() || doorObject.IsOpening())
        {
            rattle = false;
            return;
        }

        rattleTimer -= Time.deltaTime;
        if (rattleTimer <= 0)
        {
            rattleTimer = rattleRate;
            var usedRattleIntensity = UnityEngine.Random.Range(rattleIntensity.min, rattleIntensity.max);
            // The sign flips on each tick, for example +0.06 and then -0.07, so the door swings
            // back and forth. The rattle sound plays only on the positive half, which is every 0.1
            // seconds at the default rate.
            usedRattleIntensity *= negativeDirection ? -1 : 1;
            doorObject.RattleFromSmallEnemyGoingUnder(usedRattleIntensity);
            if (!negativeDirection)
            {
                MyEventController.PlayAudioEvent(rattleSound, transform.position);
            }
            negativeDirection = !negativeDirection;
        }
    }
}
