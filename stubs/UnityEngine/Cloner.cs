// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Object.Instantiate: copies follow Unity serialization. Public and [SerializeField] fields are
    /// copied ([Serializable] classes and structs, arrays and lists deeply; null strings, arrays,
    /// lists and classes come out empty, as Unity's serializer makes them); references to objects of
    /// the copied tree point at the copies, other references are kept; every other field is as a
    /// new instance (the parameterless constructor runs, so initialisers apply).
    /// </summary>
    internal static class Cloner
    {
        enum Kind { None, Value, String, Ref, Array, List, Struct, Class }

        const int MaxDepth = 10;

        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
            {
                var srcGo = original as GameObject ?? ((Component)original).m_GameObject;
                var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
                var copy = CloneTree(srcGo, map);
                copy.m_Name = srcGo.m_Name + "(Clone)";
                Place(copy.m_Transform, srcGo.m_Transform, parent, worldPositionStays, position, rotation);
                Engine.RefreshActivation(copy);
                return map[original];
            }
            if (original is ScriptableObject)
            {
                var so = (ScriptableObject)New(original.GetType());
                CopyFields(original, so, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), 0);
                so.m_Name = original.m_Name + "(Clone)";
                Engine.Call(so, "Awake");
                Engine.Call(so, "OnEnable");
                return so;
            }
            return original.ShallowCopy();
        }

        static void Place(Transform t, Transform src, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (position.HasValue)
            {
                t.Link(parent);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if ((object)parent != null && !worldPositionStays)
            {
                t.Link(parent);
            }
            else
            {
                Vector3 worldPos = src.position;
                Quaternion worldRot = src.rotation;
                Vector3 worldScale = src.lossyScale;
                t.Link(parent);
                t.rotation = worldRot;
                t.position = worldPos;
                var ps = (object)parent != null ? parent.lossyScale : Vector3.one;
                t.m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        /// <summary>New objects and components for the whole tree (registered, not yet woken), then their fields.</summary>
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = Shell(src, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map, 0);
            return root;
        }

        static GameObject Shell(GameObject s, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(true);
            g.m_Name = s.m_Name;
            g.m_Tag = s.m_Tag;
            g.m_Layer = s.m_Layer;
            g.m_Active = s.m_Active;
            map[s] = g;
            Engine.Register(g);
            foreach (var c in s.m_Components)
            {
                var d = (Component)New(c.GetType());
                d.m_GameObject = g;
                if (d is Transform dt) g.m_Transform = dt;
                g.m_Components.Add(d);
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (var child in s.m_Transform.m_Children)
            {
                var cg = Shell(child.m_GameObject, map, pairs);
                cg.m_Transform.m_Parent = g.m_Transform;
                g.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return g;
        }

        static object New(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        /// <summary>Copies the serialized fields declared by dst's type and its bases (below Component/Object).</summary>
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (var t = dst.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    var kind = Classify(f.FieldType);
                    if (kind == Kind.None) continue;
                    f.SetValue(dst, Copy(f.FieldType, kind, f.GetValue(src), map, depth));
                }
            }
        }

        static Kind Classify(Type t)
        {
            // Unlike Unity, whose serializer does not handle decimal, this copies decimal fields
            // into a clone.
            if (t.IsPrimitive || t.IsEnum || t == typeof(decimal)) return Kind.Value;
            if (t == typeof(string)) return Kind.String;
            if (typeof(Object).IsAssignableFrom(t)) return Kind.Ref;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType()) ? Kind.Array : Kind.None;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElement(t.GetGenericArguments()[0]) ? Kind.List : Kind.None;
            bool serializable = t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine") return Kind.Value;
                return serializable ? Kind.Struct : Kind.None;
            }
            if (t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && serializable && !typeof(Delegate).IsAssignableFrom(t)) return Kind.Class;
            return Kind.None;
        }

        static bool IsElement(Type t)
        {
            var k = Classify(t);
            return k != Kind.None && k != Kind.Array && k != Kind.List;
        }

        static object Copy(Type t, Kind kind, object v, Dictionary<Object, Object> map, int depth)
        {
            switch (kind)
            {
                case Kind.Value:
                    return v;
                case Kind.String:
                    return v ?? "";
                case Kind.Ref:
                    return v != null && map.TryGetValue((Object)v, out var mapped) ? mapped : v;
                case Kind.Array:
                {
                    var e = t.GetElementType();
                    var ek = Classify(e);
                    var src = (Array)v;
                    var arr = Array.CreateInstance(e, src == null ? 0 : src.Length);
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Copy(e, ek, src.GetValue(i), map, depth), i);
                    return arr;
                }
                case Kind.List:
                {
                    var e = t.GetGenericArguments()[0];
                    var ek = Classify(e);
                    var list = (IList)Activator.CreateInstance(t);
                    if (v != null)
                    {
                        foreach (var item in (IList)v) list.Add(Copy(e, ek, item, map, depth));
                    }
                    return list;
                }
                case Kind.Struct:
                {
                    var box = Activator.CreateInstance(t);
                    if (v != null && depth < MaxDepth) CopyFields(v, box, map, depth + 1);
                    return box;
                }
                default:
                {
                    if (depth >= MaxDepth) return null;
                    var inst = New(t);
                    if (v != null) CopyFields(v, inst, map, depth + 1);
                    return inst;
                }
            }
        }
    }
}
