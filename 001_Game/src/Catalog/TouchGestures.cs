/*
 * The gestures Catalog.InputManager registers: one-finger move, camera move (the touch point),
 * one-finger camera rotation, two-finger field of view, tap, and two-finger pinch (camera distance).
 */
using Game;
using UnityEngine;

namespace Catalog
{
    // One finger dragged past a few pixels.
    public class TouchMove1 : Touch_Base
    {
        const float MinMove = 10f;
        Vector2 m_Delta;

        public Vector2 GetDelta()
        {
            return m_Delta;
        }

        protected override bool CanBegin(TouchTracker tracker)
        {
            return FingersDown(tracker, 1) && Vector2.Distance(tracker[0].StartPos, tracker[0].Pos) > MinMove;
        }

        protected override void OnBegin(TouchTracker tracker)
        {
            m_Delta = tracker[0].Pos - tracker[0].StartPos;
        }

        protected override void OnTouch(TouchTracker tracker)
        {
            m_Delta = tracker[0].Pos - tracker[0].StartPos;
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return !FingersDown(tracker, 1);
        }
    }

    // One finger put down: the point it touches.
    public class TouchCamMove : Touch_Base
    {
        Vector2 m_Position;

        public Vector2 GetPosition()
        {
            return m_Position;
        }

        protected override bool CanBegin(TouchTracker tracker)
        {
            return FingersDown(tracker, 1) && tracker[0].Phase == TouchPhase.Began;
        }

        protected override void OnBegin(TouchTracker tracker)
        {
            m_Position = tracker[0].Pos;
        }

        protected override void OnTouch(TouchTracker tracker)
        {
            m_Position = tracker[0].Pos;
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return !FingersDown(tracker, 1);
        }
    }

    // One finger dragged sideways: the horizontal travel turns the camera.
    public class TouchCamRot1 : Touch_Base
    {
        const float MinMove = 10f;
        float m_Angle;

        public float GetAngle()
        {
            return m_Angle;
        }

        protected override bool CanBegin(TouchTracker tracker)
        {
            return FingersDown(tracker, 1) && Mathf.Abs(tracker[0].Pos.x - tracker[0].StartPos.x) > MinMove;
        }

        protected override void OnTouch(TouchTracker tracker)
        {
            m_Angle = tracker[0].Pos.x - tracker[0].StartPos.x;
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return !FingersDown(tracker, 1);
        }
    }

    // Two fingers down together.
    public class TouchCamFOV : Touch_Base
    {
        protected override bool CanBegin(TouchTracker tracker)
        {
            return FingersDown(tracker, 2);
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return !FingersDown(tracker, 2);
        }
    }

    // One finger down and up again quickly without moving far.
    public class TouchClick3 : Touch_Base
    {
        const float MaxDuration = 0.3f;
        const float MaxDistance = 30f;

        protected override bool CanBegin(TouchTracker tracker)
        {
            if (tracker.GetFingerCount() != 1)
                return false;
            TouchInfo info = tracker[0];
            return info.Phase == TouchPhase.Ended && Time.time - info.StartTime <= MaxDuration
                && Vector2.Distance(info.StartPos, info.Pos) <= MaxDistance;
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return true;
        }
    }

    // Two fingers: GetDelta is the change of their distance since the last frame (positive when
    // they move apart).
    public class TouchCample : Touch_Base
    {
        float m_LastDistance;
        float m_Delta;

        public float GetDelta()
        {
            return m_Delta;
        }

        protected override bool CanBegin(TouchTracker tracker)
        {
            if (!FingersDown(tracker, 2))
                return false;
            float distance = Vector2.Distance(tracker[0].Pos, tracker[1].Pos);
            m_Delta = distance - Vector2.Distance(tracker[0].StartPos, tracker[1].StartPos);
            m_LastDistance = distance;
            return m_Delta != 0f;
        }

        protected override void OnTouch(TouchTracker tracker)
        {
            float distance = Vector2.Distance(tracker[0].Pos, tracker[1].Pos);
            m_Delta = distance - m_LastDistance;
            m_LastDistance = distance;
        }

        protected override bool IsEnd(TouchTracker tracker)
        {
            return !FingersDown(tracker, 2);
        }
    }
}
