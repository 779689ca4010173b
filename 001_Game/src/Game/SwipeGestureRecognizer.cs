/*
 * Recognizes a one-finger swipe. It begins when a single touch is down and fails if the touch
 * count changes, the finger lifts or more than 1 second passes. It is recognized as soon as the
 * finger is at least 3 units from where it started, which fires OnSwipe once with StartPos and
 * EndPos set.
 */
using UnityEngine;

namespace Game
{
    class SwipeGestureRecognizer : GestureRecognizer
    {
        const float MaxDuration = 1.0f;
        const float MinDistance = 3.0f;

        public event EventDelegate<SwipeGestureRecognizer> OnSwipe;
        public Vector2 StartPos { get; set; }
        public Vector2 EndPos { get; set; }

        protected override int GetRequiredFingerCount()
        {
            return 1;
        }

        protected override bool CanBegin(TouchList touchInfos)
        {
            if (touchInfos.Count != GetRequiredFingerCount())
            {
                return false;
            }
            if (!touchInfos[0].IsDown)
            {
                return false;
            }
            return true;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos = touchInfos[0].Pos;
            StartTime = Time.time;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            if ((touchInfos.Count != GetRequiredFingerCount()) || !touchInfos[0].IsDown || ElapsedTime > MaxDuration)
            {
                State = GestureState.Failed;
                return;
            }
            float d = Vector2.Distance(touchInfos[0].Pos, StartPos);
            // Only straight-line distance is checked; a handler can compare StartPos and EndPos
            // for direction.
            if (d >= MinDistance)
            {
                State = GestureState.Recognized;
                EndPos = touchInfos[0].Pos;
                if (OnSwipe != null)
                {OnSwipe(this);}
            }
        }

        protected override bool IsEnd(TouchList touchInfos)
        {
            if (State != GestureState.Recognized)
            {
                return false;
            }
            if (touchInfos.Count != GetRequiredFingerCount())
            {
                return true;
            }
            // After recognition, the gesture lasts only while the touch phase is Moved; a
            // stationary or lifted finger ends it.
            if (touchInfos[0].Phase == TouchPhase.Moved)
            {
                return false;
            }
            return true;
        }
    }
}
