/*
 * Single-finger tap recognizer. The gesture begins on a one-finger press and fails if the finger
 * moves more than 30 units, is held longer than 0.3 seconds, is cancelled, or another finger
 * joins. It is recognized when the finger ends or no touches remain, and then raises OnTap.
 */
using UnityEngine;
using log4net;
using Game;

namespace Game
{
    public class TapGestureRecognizer : GestureRecognizer
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(TapGestureRecognizer));

        private const float MaxDuration = 0.3f;         // Maximum time for a tap
        private const float MaxDistance = 30;                   // Maximum distance fingers can travel during the tap	
        public event EventDelegate<TapGestureRecognizer> OnTap;

        public Vector2 StartPos { set; get; }

        protected override int GetRequiredFingerCount()
        {
            return 1;
        }


        protected override bool CanBegin(TouchList touchInfos)
        {
            if (touchInfos.Count == GetRequiredFingerCount() && touchInfos[0].IsDown)
            {
                return true;
            }
            return false;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos = touchInfos[0].Pos;
            StartTime = Time.time;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            // No touches left means the finger lifted without failing any check, which counts as a
            // tap.
            if (touchInfos.Count <= 0)
            {
                CallOnTap();
                return;
            }

            // The failure checks run before the Ended check, so a release after 0.3 seconds or
            // beyond 30 units fails instead of tapping.
            if (touchInfos.Count != GetRequiredFingerCount() 
                || touchInfos[0].Phase == TouchPhase.Canceled
                || ElapsedTime > MaxDuration
                || Vector2.Distance(StartPos, touchInfos[0].Pos) > MaxDistance)
            {
                State = GestureState.Failed;
                return;
            }

            if (touchInfos[0].Phase == TouchPhase.Ended)
            {
                CallOnTap(); 
            }
        }

        void CallOnTap()
        {
            // State is set before OnTap is raised, so handlers already see Recognized.
            State = GestureState.Recognized;

            if (OnTap != null)
            {
                OnTap(this);
            }

        }

        protected override bool IsEnd(TouchList touchInfos)
        {
            // Only a recognized gesture ends through this check; a failed one does not.
            if (State != GestureState.Recognized)
            {
                return false;
            }
            return true;
        }
    }
}
