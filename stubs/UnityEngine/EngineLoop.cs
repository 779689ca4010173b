// Stand-in of the Unity engine: the inner player loop (object registry, messages, coroutines, Invoke, destroy queue).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class EngineLoop
    {
        internal sealed class InvokeEntry { public MonoBehaviour Owner; public string Method; public float Due, Rate; }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        private static float s_FixedAccum;
        private static bool s_QuitSent;

        // --- messages ---
        private static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
                MethodInfo best = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && best == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.GetParameters().Length > 1 || m.ContainsGenericParameters) continue;
                        if (best == null || (m.GetParameters().Length == 1) == withArg) best = m;
                    }
                return s_Methods[key] = best;
            }
        }

        internal static object InvokeMethod(MonoBehaviour mb, string name, object arg, out bool found)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg != null);
            found = m != null;
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            InvokeMethod(mb, name, arg, out bool found);
            return found;
        }

        private static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m != null && m.GetParameters().Length == 0 && InvokeMethod(mb, name, null, out _) is IEnumerator e && !mb.m_Destroyed)
                StartCoroutine(mb, e, name);
        }

        internal static Type FindType(string name)
        {
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out Type t)) return t;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type x in types)
                        if (x != null && (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) t = x;
                }
                return s_Types[name] = t;
            }
        }

        // --- activation ---
        internal static void Activate(GameObject root)
        {
            foreach (Transform t in root.transform.GetComponentsInChildren<Transform>(true))
                foreach (Component c in t.gameObject.m_Components.ToArray()) Activate(c);
        }

        internal static void Activate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.m_Destroyed) return;
            GameObject go = b.gameObject;
            bool act = go.activeInHierarchy;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb != null)
            {
                if (go.m_InScene && !mb.m_Registered) { mb.m_Registered = true; s_Behaviours.Add(mb); }
                if (act && !mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); if (b.m_Destroyed) return; act = go.activeInHierarchy; }
            }
            bool live = act && b.enabled;
            if (live == b.m_Live) return;
            b.m_Live = live;
            if (mb == null) return;
            if (!live && !act) StopCoroutines(mb, co => true);
            Call(mb, live ? "OnEnable" : "OnDisable");
        }

        // --- destroy ---
        internal static void QueueDestroy(Object o, float t) { s_DestroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform t in go.transform.GetComponentsInChildren<Transform>(true))
                {
                    foreach (Component c in t.gameObject.m_Components.ToArray()) DestroyComponent(c);
                    t.gameObject.m_Destroyed = true;
                    s_Objects.Remove(t.gameObject);
                }
                go.transform.m_Parent?.m_Children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else o.m_Destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_Live) { mb.m_Live = false; Call(mb, "OnDisable"); }
                if (mb.m_Awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb, co => true);
                s_Invokes.RemoveAll(i => i.Owner == mb);
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // --- coroutines ---
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (co.m_Owner == (object)owner && match(co)) { co.m_Done = true; s_Coroutines.Remove(co); }
        }

        private static void Step(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (co.m_Done) return;
            if (!more) { Finish(co); return; }
            object y = co.m_Routine.Current;
            if (y is IEnumerator nested) y = StartCoroutine(co.m_Owner, nested, null);
            co.m_Wait = y;
            co.m_Frame = Time.frameCount;
            if (y is WaitForSeconds w) co.m_Until = Time.time + w.m_Seconds;
            if (y is Coroutine c && c.m_Done) co.m_Wait = null;
        }

        private static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
            foreach (Coroutine parent in s_Coroutines.ToArray())
                if (parent.m_Wait == co) Step(parent);
        }

        private enum Phase { Update, Fixed, EndOfFrame }

        private static void ResumeCoroutines(Phase phase)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed) { co.m_Done = true; s_Coroutines.Remove(co); continue; }
                object w = co.m_Wait;
                bool due;
                if (w is WaitForFixedUpdate) due = phase == Phase.Fixed;
                else if (w is WaitForEndOfFrame) due = phase == Phase.EndOfFrame;
                else if (w is Coroutine) due = false;
                else due = phase == Phase.Update && co.m_Frame < Time.frameCount && (!(w is WaitForSeconds) || Time.time >= co.m_Until);
                if (due) Step(co);
            }
        }

        // --- Invoke ---
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Due > Time.time || !s_Invokes.Contains(e)) continue;
                if (e.Rate > 0f) e.Due += e.Rate; else s_Invokes.Remove(e);
                if (e.Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                InvokeMethod(e.Owner, e.Method, null, out bool found);
                if (!found) Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
            }
        }

        // --- the frame ---
        private static void ForLive(string message, bool startedOnly)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Live && !mb.m_Destroyed && (!startedOnly || mb.m_Started)) Call(mb, message);
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed) { mb.m_Started = true; Call(mb, "Start"); }
        }

        internal static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            RunStarts();
            float dt = Time.deltaTime;
            s_FixedAccum += dt;
            for (int i = 0; i < 5 && s_FixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f; i++)
            {
                s_FixedAccum -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForLive("FixedUpdate", true);
                ResumeCoroutines(Phase.Fixed);
            }
            if (s_FixedAccum > Time.fixedDeltaTime) s_FixedAccum = 0f;
            Time.deltaTime = dt;
            ForLive("Update", true);
            RunInvokes();
            ResumeCoroutines(Phase.Update);
            ForLive("LateUpdate", true);
            ResumeCoroutines(Phase.EndOfFrame);
            if (Application.s_Quit && !s_QuitSent) { s_QuitSent = true; ForLive("OnApplicationQuit", false); }
            foreach (KeyValuePair<Object, float> d in s_DestroyQueue.ToArray())
                if (d.Value <= Time.time) { s_DestroyQueue.Remove(d); if (!d.Key.m_Destroyed) DestroyNow(d.Key); }
        }
    }
}
