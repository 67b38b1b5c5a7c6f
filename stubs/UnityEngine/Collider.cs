// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A physics shape on an object. bounds is the world axis-aligned box; Raycast hits the shape
    /// (never from inside, as Unity). Two colliders overlapping where one is a trigger and one has a
    /// Rigidbody (or is a CharacterController) send OnTriggerEnter/OnTriggerExit (see Physics).
    /// </summary>
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        /// <summary>The Rigidbody on this object or the nearest parent, or null.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; (object)t != null; t = t.m_Parent)
                {
                    var rb = t.m_GameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>Whether the collider takes part in physics: enabled on an active scene object.</summary>
        internal bool live { get { return m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy; } }

        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!live || !Intersect(ray, out float distance, out Vector3 normal) || distance > maxDistance) return false;
            hitInfo.point = ray.origin + ray.direction * distance;
            hitInfo.normal = normal;
            hitInfo.distance = distance;
            return true;
        }

        /// <summary>Where the ray enters the world bounds; false if it misses or starts inside.</summary>
        internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            var b = bounds;
            Vector3 o = ray.origin, d = ray.direction, min = b.min, max = b.max;
            float tEnter = float.NegativeInfinity, tExit = float.PositiveInfinity;
            normal = Vector3.zero;
            distance = 0f;
            for (int a = 0; a < 3; a++)
            {
                if (Math.Abs(d[a]) < 1e-8f)
                {
                    if (o[a] < min[a] || o[a] > max[a]) return false;
                    continue;
                }
                float t1 = (min[a] - o[a]) / d[a], t2 = (max[a] - o[a]) / d[a];
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tEnter)
                {
                    tEnter = t1;
                    normal = Vector3.zero;
                    normal[a] = d[a] > 0f ? -1f : 1f;
                }
                tExit = Math.Min(tExit, t2);
                if (tEnter > tExit) return false;
            }
            if (tEnter < 0f) return false;
            distance = tEnter;
            return true;
        }
    }

    /// <summary>A box of size around center, in the object's local space.</summary>
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>The world axis-aligned box around the transformed corners.</summary>
        public override Bounds bounds
        {
            get
            {
                var t = transform;
                var h = m_Size * 0.5f;
                var b = new Bounds(t.TransformPoint(m_Center - h), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z);
                    b.Encapsulate(t.TransformPoint(m_Center + corner));
                }
                return b;
            }
        }
    }

    /// <summary>A sphere of radius around center; the radius grows with the largest scale axis, as Unity.</summary>
    public class SphereCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        internal Vector3 worldCenter { get { return transform.TransformPoint(m_Center); } }

        internal float worldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get { return new Bounds(worldCenter, Vector3.one * (2f * worldRadius)); }
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            var c = worldCenter;
            float r = worldRadius;
            var oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction);
            float cc = Vector3.Dot(oc, oc) - r * r;
            if (cc <= 0f) return false;
            float disc = b * b - cc;
            if (b > 0f || disc < 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            normal = (ray.origin + ray.direction * distance - c).normalized;
            return true;
        }
    }

    /// <summary>The capsule that moves a character: upright, height tall, radius wide, around center.</summary>
    public class CharacterController : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;

        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                float r = m_Radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
                float h = Math.Max(m_Height * Math.Abs(s.y), 2f * r);
                return new Bounds(transform.TransformPoint(m_Center), new Vector3(2f * r, h, 2f * r));
            }
        }
    }
}
