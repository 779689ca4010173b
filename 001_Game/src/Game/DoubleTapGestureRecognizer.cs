/*
 * Recognises a one-finger double tap with a small state machine driven by the GestureRecognizer
 * base. CanBegin accepts a single touch that has just begun while no sequence is running, and
 * OnBegin records the start position and time. OnProcessing then steps through down, up, down, up.
 * The whole sequence must stay within MaxDuration of the first touch and within MaxDistance of the
 * start position, or the gesture fails and the state resets. On the second release the gesture
 * becomes Recognized, the state returns to None and OnDoubleTap is raised.
 */
using UnityEngine;

namespace Game
{
    class DoubleTapGestureRecognizer : GestureRecognizer
    {
        public event EventDelegate<DoubleTapGestureRecognizer> OnDoubleTap;

        public Vector2 StartPos { get; set; }

        /// <summary>
        /// Compared with ElapsedTime since the first touch, so both taps together must fit in one
        /// second.
        /// </summary>
        const float MaxDuration = 1.0f;
        const float MaxDistance = 50;
        
         enum DoubleTapState
        {
            None,
            FirstTapDown,
            FirstTapUp,
            SecondTapDown,
            SecondTapUp,
        }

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

            if (touchInfos[0].Phase != TouchPhase.Began)
            {
                return false;
            }

            // Blocks a new begin while a sequence is under way, such as the Began touch of the
            // second tap.
            if (m_TapState != DoubleTapState.None)
            {
                return false;
            }

            return true;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos = touchInfos[0].Pos;
            StartTime = Time.time;
            m_TapState = DoubleTapState.FirstTapDown;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            // An empty touch list is ignored rather than failing the gesture, so the tap state
            // carries over such frames unchanged.
            if (touchInfos.Count == 0)
                return;

            if (touchInfos.Count != GetRequiredFingerCount()
                || touchInfos[0].Phase == TouchPhase.Canceled
                || ElapsedTime > MaxDuration
                || Vector2.Distance(StartPos, touchInfos[0].Pos) > MaxDistance)
            {
                State = GestureState.Failed;
                m_TapState = DoubleTapState.None;
                return;
            }

            // At most one step is taken per call. Phases that are not the expected next step, such
            // as Moved, leave the state as it is.
            if (m_TapState == DoubleTapState.FirstTapDown && touchInfos[0].Phase == TouchPhase.Ended)
            {
                m_TapState = DoubleTapState.FirstTapUp;
            }
            else if (m_TapState == DoubleTapState.FirstTapUp && touchInfos[0].Phase == TouchPhase.Began)
            {
                m_TapState = DoubleTapState.SecondTapDown;
            }
            else if (m_TapState == DoubleTapState.SecondTapDown && touchInfos[0].Phase == TouchPhase.Ended)
            {
                m_TapState = DoubleTapState.SecondTapUp;
            }

            if (m_TapState == DoubleTapState.SecondTapUp)
            {
                State = GestureState.Recognized;
                // The state is reset before the event is raised, so a handler sees the recognizer
                // ready for a new sequence.
                m_TapState = DoubleTapState.None;

                if (OnDoubleTap != null)
                    OnDoubleTap(this);
            }
        }

        protected override bool IsEnd(TouchList touchInfos)
        {
            // Returns true only once the gesture is Recognized.
            if (State != GestureState.Recognized)
            {
                return false;
            }

            return true;
        }

        DoubleTapState m_TapState;
    }
}
