/*
 * One gesture that Catalog.InputManager runs each frame against the shared TouchTracker: it begins
 * when CanBegin holds, runs while it is active and ends when IsEnd holds or on Cancel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Catalog
{
    public abstract class Touch_Base
    {
        public delegate void GestureCallback<T>(T touch) where T : Touch_Base;

        private readonly List<System.Action> m_BeginEvents = new List<System.Action>();
        private readonly List<System.Action> m_TouchEvents = new List<System.Action>();
        private readonly List<System.Action> m_EndEvents = new List<System.Action>();
        private bool m_bActive;

        public bool IsActive()
        {
            return m_bActive;
        }

        public void AddTouchBeginEvent<T>(GestureCallback<T> callback) where T : Touch_Base
        {
            m_BeginEvents.Add(delegate { callback((T)this); });
        }

        public void AddTouchEvent<T>(GestureCallback<T> callback) where T : Touch_Base
        {
            m_TouchEvents.Add(delegate { callback((T)this); });
        }

        public void AddTouchEndEvent<T>(GestureCallback<T> callback) where T : Touch_Base
        {
            m_EndEvents.Add(delegate { callback((T)this); });
        }

        public void Process(TouchTracker tracker)
        {
            if (!m_bActive)
            {
                if (CanBegin(tracker))
                {
                    m_bActive = true;
                    OnBegin(tracker);
                    Raise(m_BeginEvents);
                }
                return;
            }
            if (IsEnd(tracker))
            {
                m_bActive = false;
                Raise(m_EndEvents);
                return;
            }
            OnTouch(tracker);
            Raise(m_TouchEvents);
        }

        // Stops the gesture without its end events.
        public void Cancel()
        {
            m_bActive = false;
        }

        protected abstract bool CanBegin(TouchTracker tracker);

        protected abstract bool IsEnd(TouchTracker tracker);

        protected virtual void OnBegin(TouchTracker tracker) { }

        protected virtual void OnTouch(TouchTracker tracker) { }

        // True while exactly count fingers are down.
        protected static bool FingersDown(TouchTracker tracker, int count)
        {
            if (tracker.GetFingerCount() != count)
                return false;
            for (int i = 0; i < count; i++)
            {
                if (!tracker[i].IsDown)
                    return false;
            }
            return true;
        }

        private static void Raise(List<System.Action> events)
        {
            foreach (System.Action e in events)
            {
                e();
            }
        }
    }
}
