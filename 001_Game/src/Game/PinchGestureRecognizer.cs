/*
 * Recognizes a two-finger pinch for the gesture base class. The gesture can begin when exactly two
 * touches are down, and it is recognized once the distance between the fingers differs from its
 * starting value by more than 1 unit. From then on it raises OnPinch with the change in distance
 * since the previous update. A lifted finger or a changed touch count fails the gesture before
 * recognition and ends it afterwards.
 */
using System;
using UnityEngine;

namespace Game
{
    class PinchGestureRecognizer : GestureRecognizer
    {
        public event EventDelegate<PinchGestureRecognizer> OnPinch;
        public Vector2 StartPos0 { get; set; }
        public Vector2 StartPos1 { get; set; }
        public Vector2 CurPos0 { get; set; }
        public Vector2 CurPos1 { get; set; }
        public float DeltaDistance { get; set; }

        public float StartDistance
        {
            get { return Vector2.Distance(StartPos0, StartPos1); }
        }

        public float CurDistance
        {
            get { return Vector2.Distance(CurPos0, CurPos1); }
        }

        protected override int GetRequiredFingerCount()
        {
            return 2;
        }

        protected override bool CanBegin(TouchList touchInfos)
        {
            if (touchInfos.Count != GetRequiredFingerCount())
            {
                return false;
            }
            if (!touchInfos[0].IsDown || !touchInfos[1].IsDown)
            {
                return false;
            }
            return true;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos0 = touchInfos[0].Pos;
            StartPos1 = touchInfos[1].Pos;
            StartTime = Time.time;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            if ((touchInfos.Count != GetRequiredFingerCount()) || !touchInfos[0].IsDown || !touchInfos[1].IsDown)
            {
                State = GestureState.Failed;
                return;
            }
            float d = Vector2.Distance(touchInfos[0].Pos, touchInfos[1].Pos);
            // Fingers starting 100 apart do nothing at 100.8. At 103 the gesture is recognized,
            // and CurPos0 and CurPos1 save the finger positions as the baseline for the first
            // DeltaDistance.
            if (Math.Abs(d - StartDistance) > 1.0f)
            {
                State = GestureState.Recognized;
                CurPos0 = touchInfos[0].Pos;
                CurPos1 = touchInfos[1].Pos;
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
            if (touchInfos[0].IsDown && touchInfos[1].IsDown)
            {
                return false;
            }
            return true;
        }

        protected override void OnRecognized(TouchList touchInfos)
        {
            if (IsEnd(touchInfos))
            {
                // Reset is called instead of raising an event, so no OnPinch fires on the update
                // where a finger lifts.
                Reset();
                return;
            }
            // Positive when the fingers spread: going from 103 apart to 110 gives 7. CurPos is
            // then moved on, so each event reports only the step since the previous one.
            DeltaDistance = Vector2.Distance(touchInfos[0].Pos, touchInfos[1].Pos) - Vector2.Distance(CurPos0, CurPos1);
            CurPos0 = touchInfos[0].Pos;
            CurPos1 = touchInfos[1].Pos;
            if (OnPinch != null)
            {OnPinch(this);}
        }
    }
}
