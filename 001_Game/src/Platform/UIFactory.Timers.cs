/*
 * Timers and UI animations of the facade. A timer calls its callback with its id after its time;
 * a registered timer repeats until the callback returns true, a once timer runs one time. UIManager's
 * update runs them on the frames.
 */
using System.Collections.Generic;
using Game;
using Game.UI.UICommon;
using UnityEngine;

namespace Platform
{
    public delegate bool AnimationFinishedCallback(uint dwID);

    public partial class UIFactory
    {
        private class Timer
        {
            public uint m_dwID;
            public float m_fInterval;
            public float m_fDue;
            public bool m_bOnce;
            public AnimationFinishedCallback m_callback;
        }

        private List<Timer> m_listTimer = new List<Timer>();
        private uint m_dwNextTimerID = 0;

        // dwID 0 asks for a new id; the id is returned and passed to the callback.
        public uint RegisterTimerHandler(uint dwID, int nSeconds, AnimationFinishedCallback callback)
        {
            return AddTimer(dwID, nSeconds, false, callback);
        }

        public uint AddOnceTimer(uint dwID, float fSeconds, AnimationFinishedCallback callback)
        {
            return AddTimer(dwID, fSeconds, true, callback);
        }

        private uint AddTimer(uint dwID, float fSeconds, bool bOnce, AnimationFinishedCallback callback)
        {
            Timer timer = new Timer();
            timer.m_dwID = 0 != dwID ? dwID : ++m_dwNextTimerID;
            timer.m_fInterval = fSeconds;
            timer.m_fDue = Time.time + fSeconds;
            timer.m_bOnce = bOnce;
            timer.m_callback = callback;
            m_listTimer.Add(timer);
            return timer.m_dwID;
        }

        public void UpdateTimers()
        {
            foreach (Timer timer in m_listTimer.ToArray())
            {
                if (Time.time < timer.m_fDue)
                {
                    continue;
                }
                bool bDone = null == timer.m_callback || timer.m_callback(timer.m_dwID) || timer.m_bOnce;
                if (bDone)
                {
                    m_listTimer.Remove(timer);
                }
                else
                {
                    timer.m_fDue = Time.time + timer.m_fInterval;
                }
            }
        }

        // Plays the animation; the callback gets id 0 when it has finished.
        public void AddAnimSystemEvent(Animation anim, AnimDirection direction, AnimationFinishedCallback callback)
        {
            Manager.Play(anim, direction, (sender, e) => { if (null != callback) callback(0); });
        }

        // The unfold (bShow) or fold animation of a function group.
        public void DecideMagicPlayState(GameObject go, bool bShow)
        {
            PlayFoldAnimation(go, bShow);
        }

        public void PlayFoldAnimation(GameObject go, bool bShow)
        {
            if (null != go)
            {
                Manager.Play(go.animation, bShow ? AnimDirection.Forward : AnimDirection.Reverse, null);
            }
        }
    }
}
