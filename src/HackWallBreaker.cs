/*
 * Lets this trigger object knock down walls on contact, and runs once per collider that enters. A
 * collider carrying a BreakableObject is broken outright. A collider under a DefaultObject instead
 * shatters every DefaultObject part found within destructionRadius of the contact point, and
 * spawns a random falling-rocks prefab above each part. The radius stays 0 until Setup is called.
 */
using UnityEngine;

public class HackWallBreaker : MonoBehaviour
{
    private float destructionRadius;

    public void Setup(float destructionRadius)
    {
        this.destructionRadius = destructionRadius;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.GetComponent<BreakableObject>())
        {
            coll.gameObject.GetComponent<BreakableObject>().Break();
        }
        else if (coll.gameObject.GetComponentInParentRecursive<DefaultObject>())
        {
            // The sphere is centred on the point of the hit collider nearest this object, so the
            // damage grows from where contact happened.
            Collider[] cols = Physics.OverlapSphere(coll.ClosestPointOnBounds(transform.position), destructionRadius);
            foreach (Collider col in cols)
            {
                DefaultObject breakableObjectPart = col.gameObject.GetComponentInParentRecursive<DefaultObject>();
                if (breakableObjectPart)
                {
                    // The shatter direction points from that contact point toward the part's
                    // origin, so pieces fly away from the breaker.
                    breakableObjectPart.Shatter((breakableObjectPart.transform.position - col.ClosestPointOnBounds(transform.position)).normalized);
                    GameObject rockParticle = Instantiate(Singleton<Prefabs>.instance.FallingRocks[Random.Range(0, Singleton<Prefabs>.instance.FallingRocks.Length)], breakableObjectPart.transform.position + Vector3.up, Quaternion.identity);
                    rockParticle.SetActive(true);
                }
            }
        }
    }
}
