// Stand-in for the Unity engine (UnityEngine); not part of the game.
// Stand-in-only API: the whole Engine class (Reset, Step, Run, RunUntil, Quit, frameDeltaTime, exceptions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: what Unity's player loop does, on a simulated clock. Each Step is one frame:
    /// pending Starts; the fixed steps due (FixedUpdate, trigger enter/exit, WaitForFixedUpdate
    /// resumes); Update; coroutines (null, WaitForSeconds, WaitForSecondsRealtime); LateUpdate;
    /// objects destroyed during the frame go; input "down" flags clear. Life-cycle methods are found
    /// by name on private or public instance methods, as Unity does. An exception thrown by a script
    /// is printed and kept in <see cref="exceptions"/>, and the loop goes on, as in Unity.
    /// </summary>
    public static class Engine
    {
        /// <summary>Length of one Step in seconds (unscaled).</summary>
        public static float frameDeltaTime = 0.02f;

        /// <summary>Every exception a script threw from a message or coroutine since the last Reset.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> s_PendingStarts = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> s_PendingDestroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int s_FixedStepCount;

        // ---- the loop ----

        /// <summary>Destroys every scene object, stops everything pending, and puts the clock, Input, audio/gizmo records and Random back to their start.</summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray())
            {
                if ((object)go.m_Transform.m_Parent == null && !go.m_IsAsset && !go.m_Destroyed) DestroyNow(go);
            }
            // Objects made by OnDisable/OnDestroy handlers above go without further messages.
            foreach (var go in s_Objects.ToArray())
            {
                if (go.m_Transform.root.m_GameObject.m_IsAsset) continue;
                foreach (var c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
                RemoveRef(s_Objects, go);
            }
            s_Coroutines.Clear();
            s_PendingStarts.Clear();
            s_PendingDestroys.Clear();
            Physics.Reset();
            s_FixedStepCount = 0;
            frameDeltaTime = 0.02f;
            Time.Reset();
            Input.Reset();
            AudioSource.played.Clear();
            Gizmos.Reset();
            Random.InitState(0);
            exceptions.Clear();
        }

        /// <summary>Runs one frame of frameDeltaTime seconds.</summary>
        public static void Step()
        {
            Time.BeginFrame(frameDeltaTime);
            RunPendingStarts();
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                s_FixedStepCount++;
                try
                {
                    CallOnAll("FixedUpdate");
                    Physics.Simulate();
                    ResumeCoroutines(true);
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }
            RunPendingStarts();
            CallOnAll("Update");
            ResumeCoroutines(false);
            CallOnAll("LateUpdate");
            ProcessDestroys();
            Input.EndFrame();
        }

        /// <summary>Steps until that many seconds of (unscaled) simulated time have passed.</summary>
        public static void Run(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds;
            while (Time.s_UnscaledTime < end - 1e-6) Step();
        }

        /// <summary>Steps until done() is true (checked before each frame) or maxSeconds have passed; returns done().</summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds = 60f)
        {
            double end = Time.s_UnscaledTime + maxSeconds;
            while (true)
            {
                if (done()) return true;
                if (Time.s_UnscaledTime >= end - 1e-6) return false;
                Step();
            }
        }

        /// <summary>Sends OnApplicationQuit to every behaviour of the active scene objects.</summary>
        public static void Quit()
        {
            foreach (var go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed) Call(mb, "OnApplicationQuit");
                }
            }
        }

        // ---- registry ----

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        /// <summary>A snapshot of the live objects in the scene (not prefab assets), in creation order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (var go in s_Objects)
            {
                if (go.inScene) list.Add(go);
            }
            return list;
        }

        static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static void LogError(string message) { Debug.LogError(message); }

        static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            exceptions.Add(e);
            Console.Error.WriteLine(e);
        }

        // ---- messages by name ----

        /// <summary>The instance method of that name and parameter count, private or public, declared by the script or its bases.</summary>
        static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (s_Methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        /// <summary>Calls the message if the object has it; exceptions are reported, not thrown.</summary>
        internal static object Call(Object target, string name, object arg = null, bool withArg = false)
        {
            var m = FindMethod(target.GetType(), name, withArg ? 1 : 0);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, withArg ? new[] { arg } : null);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        /// <summary>SendMessage on one behaviour: the one-parameter form if the value fits, else the parameterless one.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            var m1 = FindMethod(mb.GetType(), name, 1);
            if (m1 != null && (value == null ? !m1.GetParameters()[0].ParameterType.IsValueType : m1.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
            {
                Call(mb, name, value, true);
                return true;
            }
            if (FindMethod(mb.GetType(), name, 0) != null)
            {
                Call(mb, name);
                return true;
            }
            return false;
        }

        static void CallOnAll(string name)
        {
            foreach (var go in s_Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed) Call(mb, name);
                }
            }
        }

        // ---- life cycle ----

        /// <summary>A component was just added: Awake and OnEnable now if its object is active.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy || !mb.enabled || mb.m_OnEnabled) return;
            mb.m_OnEnabled = true;
            Call(mb, "OnEnable");
            if (!mb.m_Started && !s_PendingStarts.Contains(mb)) s_PendingStarts.Add(mb);
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.m_OnEnabled) return;
            mb.m_OnEnabled = false;
            Call(mb, "OnDisable");
        }

        /// <summary>After SetActive/SetParent: wakes what became active below go, disables what became inactive (its coroutines stop).</summary>
        internal static void RefreshActivation(GameObject go)
        {
            foreach (var g in go.Subtree(true))
            {
                bool live = g.activeInHierarchy;
                foreach (var c in g.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                    if (live) Activate(mb);
                    else
                    {
                        Deactivate(mb);
                        StopCoroutines(mb);
                    }
                }
            }
        }

        /// <summary>After Behaviour.enabled changed.</summary>
        internal static void RefreshEnabled(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || !mb.m_Awoken || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Activate(mb);
            else Deactivate(mb);
        }

        static void RunPendingStarts()
        {
            while (s_PendingStarts.Count > 0)
            {
                var list = s_PendingStarts.ToArray();
                s_PendingStarts.Clear();
                foreach (var mb in list)
                {
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnabled) continue;
                    mb.m_Started = true;
                    if (Call(mb, "Start") is IEnumerator routine && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine, null);
                }
            }
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
        }

        static void ProcessDestroys()
        {
            while (true)
            {
                var due = s_PendingDestroys.FindAll(p => p.Value <= Time.now + 1e-6);
                if (due.Count == 0) return;
                s_PendingDestroys.RemoveAll(p => p.Value <= Time.now + 1e-6);
                foreach (var p in due) DestroyNow(p.Key);
            }
        }

        /// <summary>OnDisable and OnDestroy (for woken behaviours), then the object and everything below it is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.m_Dying) return;
                var all = go.Subtree(true);
                foreach (var g in all) g.m_Dying = true;
                RefreshActivation(go);
                foreach (var g in all)
                {
                    foreach (var c in g.m_Components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
                    }
                }
                go.m_Transform.Link(null);
                foreach (var g in all)
                {
                    RemoveRef(s_Objects, g);
                    foreach (var c in g.m_Components) Forget(c);
                    g.m_Destroyed = true;
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) return;
                if (comp is MonoBehaviour mb)
                {
                    Deactivate(mb);
                    StopCoroutines(mb);
                    if (mb.m_Awoken) Call(mb, "OnDestroy");
                }
                if ((object)comp.m_GameObject != null) RemoveRef(comp.m_GameObject.m_Components, comp);
                Forget(comp);
            }
            else
            {
                if (obj is ScriptableObject)
                {
                    Call(obj, "OnDisable");
                    Call(obj, "OnDestroy");
                }
                obj.m_Destroyed = true;
            }
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                RemoveRef(s_PendingStarts, mb);
            }
            c.m_Destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, Coroutine nestedIn)
        {
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_NestedIn = nestedIn };
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            if (c.m_Done) return;
            c.m_Done = true;
            s_Coroutines.Remove(c);
            if (c.m_Inner != null && c.m_Inner.m_NestedIn == c) StopCoroutine(c.m_Inner);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (ReferenceEquals(c.m_Owner, owner)) StopCoroutine(c);
            }
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        static void Advance(Coroutine c)
        {
            if (c.m_Done) return;
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (c.m_Done) return;
            if (!more)
            {
                c.m_Done = true;
                s_Coroutines.Remove(c);
                foreach (var waiter in s_Coroutines.ToArray())
                {
                    if (waiter.m_Wait == Coroutine.WaitKind.Inner && waiter.m_Inner == c) Advance(waiter);
                }
                return;
            }
            var y = c.m_Routine.Current;
            c.m_Inner = null;
            c.m_Wait = Coroutine.WaitKind.Frame;
            c.m_YieldFrame = Time.frameCount;
            if (y is WaitForSeconds ws)
            {
                c.m_Wait = Coroutine.WaitKind.Seconds;
                c.m_ResumeAt = Time.now + ws.m_Seconds;
            }
            else if (y is WaitForFixedUpdate)
            {
                c.m_Wait = Coroutine.WaitKind.FixedUpdate;
                c.m_YieldFixedStep = s_FixedStepCount;
            }
            else if (y is Coroutine inner)
            {
                if (!inner.m_Done)
                {
                    c.m_Wait = Coroutine.WaitKind.Inner;
                    c.m_Inner = inner;
                }
            }
            else if (y is IEnumerator nested)
            {
                var innerRun = StartCoroutine(c.m_Owner, nested, c);
                if (!innerRun.m_Done && !c.m_Done)
                {
                    c.m_Wait = Coroutine.WaitKind.Inner;
                    c.m_Inner = innerRun;
                }
            }
        }

        /// <summary>Resumes the coroutines whose wait is over: in a fixed step those after WaitForFixedUpdate, else the rest.</summary>
        static void ResumeCoroutines(bool fixedStep)
        {
            foreach (var c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                bool due;
                switch (c.m_Wait)
                {
                    case Coroutine.WaitKind.FixedUpdate: due = fixedStep && c.m_YieldFixedStep < s_FixedStepCount; break;
                    case Coroutine.WaitKind.Frame: due = !fixedStep && c.m_YieldFrame < Time.frameCount; break;
                    case Coroutine.WaitKind.Seconds: due = !fixedStep && c.m_YieldFrame < Time.frameCount && Time.now >= c.m_ResumeAt - 1e-5; break;
                    default: due = false; break;
                }
                if (due) Advance(c);
            }
        }
    }
}
