// Stand-in for the Unity engine (UnityEngine); not part of the game.
// Stand-in-only API: GameObject.CreateAsset(string name) makes a prefab asset (for Resources and
// prefab holders): it is not in the scene, is never woken or updated, and Find* never returns it;
// objects parented under it belong to the asset. Instantiate(asset) gives live scene copies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal bool m_Active = true;
        [NonSerialized] internal bool m_Dying;
        [NonSerialized] internal string m_Tag = "Untagged";
        [NonSerialized] internal int m_Layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            m_Name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            AttachTransform(rect ? new RectTransform() : new Transform());
            Engine.Register(this);
            foreach (var type in components)
            {
                if (type == typeof(Transform) || type == typeof(RectTransform)) continue;
                AddComponent(type);
            }
        }

        /// <summary>A bare object for the cloner: no components, not registered.</summary>
        internal GameObject(bool bare) { }

        /// <summary>Stand-in only: makes a prefab asset (not in the scene, never updated, not found by Find*).</summary>
        public static GameObject CreateAsset(string name)
        {
            var go = new GameObject(name);
            go.m_IsAsset = true;
            return go;
        }

        internal void AttachTransform(Transform t)
        {
            t.m_GameObject = this;
            m_Transform = t;
            m_Components.Insert(0, t);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return m_Transform; } }

        public bool activeSelf { get { return m_Active; } }

        /// <summary>Active itself and through all its parents, alive, and in the scene (prefab assets are not).</summary>
        public bool activeInHierarchy
        {
            get
            {
                var g = this;
                while (true)
                {
                    if (!g.m_Active || g.m_Dying || g.m_Destroyed) return false;
                    var p = g.m_Transform.m_Parent;
                    if ((object)p == null) return !g.m_IsAsset;
                    g = p.m_GameObject;
                }
            }
        }

        /// <summary>Whether the object's root is in the scene rather than a prefab asset.</summary>
        internal bool inScene
        {
            get { return !m_Destroyed && !m_Transform.root.m_GameObject.m_IsAsset; }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_Active == value) return;
            m_Active = value;
            Engine.RefreshActivation(this);
        }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public int layer
        {
            get { return m_Layer; }
            set
            {
                if (value < 0 || value > 31) throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                m_Layer = value;
            }
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the component (after those its [RequireComponent] names), then wakes it if the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (componentType == typeof(Transform)) return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                var t = req.m_Type0;
                if (t != null && t != componentType && GetComponent(t) == null) AddComponent(t);
            }
            if (componentType == typeof(RectTransform))
            {
                if (m_Transform is RectTransform) return null;
                return ReplaceTransform(new RectTransform());
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) Engine.Wake(mb);
            return c;
        }

        /// <summary>Swaps the plain Transform for a RectTransform, keeping place, local values and children.</summary>
        Transform ReplaceTransform(Transform t)
        {
            var old = m_Transform;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            t.m_Children.AddRange(old.m_Children);
            foreach (var child in t.m_Children) child.m_Parent = t;
            if ((object)old.m_Parent != null)
            {
                var siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = t;
            }
            m_Components.RemoveAt(0);
            AttachTransform(t);
            t.localPosition = old.localPosition;
            old.m_Destroyed = true;
            return t;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
            {
                if (c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        /// <summary>This object first, then its children depth first; inactive objects only with includeInactive.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (var go in Subtree(includeInactive))
            {
                foreach (var c in go.m_Components)
                {
                    if (c is T t) list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>This object first, then its parents; inactive objects only with includeInactive.</summary>
        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (var t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                var go = t.m_GameObject;
                if (!includeInactive && !go.activeInHierarchy) continue;
                var c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>This object and every descendant, depth first (skipping inactive branches unless includeInactive).</summary>
        internal List<GameObject> Subtree(bool includeInactive)
        {
            var list = new List<GameObject>();
            CollectSubtree(this, includeInactive, list);
            return list;
        }

        static void CollectSubtree(GameObject go, bool includeInactive, List<GameObject> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.Add(go);
            foreach (var child in go.m_Transform.m_Children) CollectSubtree(child.m_GameObject, includeInactive, list);
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        /// <summary>Calls the method of that name on every MonoBehaviour of this active object (disabled ones too).</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (var c in m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed && Engine.CallMessage(mb, methodName, value)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Engine.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- finding (active scene objects only) ----

        /// <summary>The first active object of that name; "A/B" finds B under an A, "/A/B" starts from a root A.</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool fromRoot = name.StartsWith("/");
            var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var go in Engine.SceneObjects())
            {
                if (go.m_Name != parts[0] || !go.activeInHierarchy) continue;
                if (fromRoot && (object)go.m_Transform.m_Parent != null) continue;
                if (parts.Length == 1) return go;
                var t = go.m_Transform.Find(parts[1]);
                if ((object)t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Engine.SceneObjects())
            {
                if (go.m_Tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.SceneObjects())
            {
                if (go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
            }
            return list.ToArray();
        }
    }

    /// <summary>Thrown when a destroyed object is used, as Unity.</summary>
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
