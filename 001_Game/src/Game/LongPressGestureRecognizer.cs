/*
 * Recognizes a single finger held down for at least 0.8 seconds without moving more than 1000
 * units from where it first touched. Once recognized, it raises OnLongPress a single time. On each
 * later recognized update it records CurPos and raises OnLongPressing, until the finger lifts, the
 * finger count changes or a new touch begins, and then it resets.
 */
using UnityEngine;

namespace Game
{
    class LongPressGestureRecognizer : GestureRecognizer
    {
        public event EventDelegate<LongPressGestureRecognizer> OnLongPress;
        public event EventDelegate<LongPressGestureRecognizer> OnLongPressing;
        private const float MinDuration = 0.8f;
        private const float MaxDistance = 1000;

        public Vector2 StartPos { get; set; }
        public Vector2 CurPos { get; set; }

        protected override int GetRequiredFingerCount()
        {
            return 1;
        }

        protected override bool CanBegin(TouchList touchInfos)
        {
            if (touchInfos.Count != this.GetRequiredFingerCount()) return false;
            if (!touchInfos[0].IsDown) return false;
            return true;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos = touchInfos[0].Pos;
            StartTime = Time.time;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            // A lift, a change in finger count or moving beyond MaxDistance fails the gesture, and
            // this is checked before the duration.
            if (touchInfos.Count != this.GetRequiredFingerCount() || !touchInfos[0].IsDown || Vector2.Distance(StartPos, touchInfos[0].Pos) > MaxDistance)
            {
                State = GestureState.Failed;
                return;
            }
            if (ElapsedTime >= MinDuration)
            {
                State = GestureState.Recognized;
                if (OnLongPress != null) OnLongPress(this);
            }
        }

        protected override bool IsEnd(TouchList touchInfos)
        {
            if (State != GestureState.Recognized) return false;
            // A Began phase means a fresh touch has started, which ends the previous press.
            if (touchInfos.Count != this.GetRequiredFingerCount() || !touchInfos[0].IsDown || touchInfos[0].Phase == TouchPhase.Began) return true;
            return false;
        }

        protected override void OnRecognized(TouchList touchInfos)
        {
            if (this.IsEnd(touchInfos))
            {
                Reset();
            }
            else
            {
                CurPos = touchInfos[0].Pos;
                if (OnLongPressing != null) OnLongPressing(this);
            }
        }
    }
}
