// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    /// <summary>
    /// Queries over the live colliders (enabled, on active scene objects), and the trigger messages
    /// that the Engine runs in each fixed step.
    /// </summary>
    public class Physics
    {
        public const int AllLayers = -1;

        /// <summary>Whether queries with QueryTriggerInteraction.UseGlobal hit triggers.</summary>
        public static bool queriesHitTriggers = true;

        static Dictionary<(int, int), (Collider, Collider)> s_Contacts = new Dictionary<(int, int), (Collider, Collider)>();

        /// <summary>Every live collider in the mask that touches the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var result = new List<Collider>();
            foreach (var c in Query(layerMask, queryTriggerInteraction))
            {
                if (c is SphereCollider s)
                {
                    if (Vector3.Distance(s.worldCenter, position) <= radius + s.worldRadius) result.Add(c);
                }
                else if (Vector3.Distance(c.bounds.ClosestPoint(position), position) <= radius)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        static List<Collider> LiveColliders()
        {
            var list = new List<Collider>();
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.m_Components)
                {
                    if (c is Collider col && col.enabled) list.Add(col);
                }
            }
            return list;
        }

        static IEnumerable<Collider> Query(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (var c in LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && !triggers) continue;
                yield return c;
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                return Vector3.Distance(sa.worldCenter, sb.worldCenter) <= sa.worldRadius + sb.worldRadius;
            }
            if (b is SphereCollider) { var t = a; a = b; b = t; }
            if (a is SphereCollider s)
            {
                var c = s.worldCenter;
                return Vector3.Distance(b.bounds.ClosestPoint(c), c) <= s.worldRadius;
            }
            return a.bounds.Intersects(b.bounds);
        }

        /// <summary>
        /// One fixed step of trigger detection: pairs of live colliders, one a trigger and one with a
        /// body (not the same body), that began to overlap get OnTriggerEnter, those that stopped get
        /// OnTriggerExit (a pair broken by disabling or destroying a collider goes silently, as Unity).
        /// </summary>
        internal static void Simulate()
        {
            var cols = LiveColliders();
            var bodies = new Rigidbody[cols.Count];
            var hasBody = new bool[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                bodies[i] = cols[i].attachedRigidbody;
                hasBody[i] = bodies[i] != null || cols[i] is CharacterController;
            }
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!hasBody[i] && !hasBody[j]) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject) || (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))) continue;
                    if (!Overlap(a, b)) continue;
                    var key = a.m_InstanceID < b.m_InstanceID ? (a.m_InstanceID, b.m_InstanceID) : (b.m_InstanceID, a.m_InstanceID);
                    now[key] = (a, b);
                }
            }
            var entered = new List<(Collider, Collider)>();
            var exited = new List<(Collider, Collider)>();
            foreach (var kv in now)
            {
                if (!s_Contacts.ContainsKey(kv.Key)) entered.Add(kv.Value);
            }
            foreach (var kv in s_Contacts)
            {
                if (!now.ContainsKey(kv.Key) && kv.Value.Item1.live && kv.Value.Item2.live) exited.Add(kv.Value);
            }
            s_Contacts = now;
            foreach (var (a, b) in exited)
            {
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            foreach (var (a, b) in entered)
            {
                Send(a, "OnTriggerEnter", b);
                Send(b, "OnTriggerEnter", a);
            }
        }

        /// <summary>To every behaviour (disabled ones too, as Unity) on the collider's object and on its Rigidbody's object.</summary>
        static void Send(Collider self, string message, Collider other)
        {
            if (!self.live) return;
            var targets = new List<GameObject> { self.gameObject };
            var rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.gameObject, self.gameObject)) targets.Add(rb.gameObject);
            foreach (var go in targets)
            {
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed && go.activeInHierarchy) Engine.Call(mb, message, other, true);
                }
            }
        }

        internal static void Reset()
        {
            s_Contacts.Clear();
            queriesHitTriggers = true;
        }
    }
}
