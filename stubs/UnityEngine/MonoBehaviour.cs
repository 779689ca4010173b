// Stand-in of the Unity engine: MonoBehaviour (messages, Invoke, coroutines run by the HostLoop frames).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_Registered;

        internal override void ResetEngineState() { base.ResetEngineState(); m_Awoken = m_Started = m_Registered = false; }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator e = EngineLoop.InvokeMethod(this, methodName, value, out bool found) as IEnumerator;
            if (!found || e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return EngineLoop.StartCoroutine(this, e, methodName);
        }
        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, co => co.m_MethodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, co => co.m_Routine == routine); }
        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutines(this, co => co == routine); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, co => true); }

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.s_Invokes.RemoveAll(i => i.Owner == this); }
        public void CancelInvoke(string methodName) { EngineLoop.s_Invokes.RemoveAll(i => i.Owner == this && i.Method == methodName); }
        public bool IsInvoking() { return EngineLoop.s_Invokes.Exists(i => i.Owner == this); }
        public bool IsInvoking(string methodName) { return EngineLoop.s_Invokes.Exists(i => i.Owner == this && i.Method == methodName); }
    }
}
