/*
 * Recognizes a one-finger press-and-hold that starts inside one screen quadrant, and reports it
 * through three events. CanBegin picks a touch that has just begun inside InArea and stores its
 * finger id in TouchId. OnBegin records where and when it started. OnProcessing fails the gesture
 * when that touch moves, or marks it recognized and raises OnDirection once it has stayed still
 * long enough. OnRecognized then either resets and raises OnDirectionEnd, or updates CurPos,
 * removes the touch from the list and raises OnControling.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Game
{
    class DirectionControlGestureRecognizer : GestureRecognizer
    {
        public event EventDelegate<DirectionControlGestureRecognizer> OnDirection;

        public event EventDelegate<DirectionControlGestureRecognizer> OnDirectionEnd;

        public event EventDelegate<DirectionControlGestureRecognizer> OnControling;

        public Vector2 StartPos { get; set; }

        public Vector2 CurPos { get; set; }

        public int TouchId { get; set; }
        
        private const Single MinStayDuration = 0.5f;
        private const Single MaxDistance = 180.0f;

        protected override Int32 GetRequiredFingerCount()
        {
            return 1;
        }

        /// <summary>
        /// True when x is between 0 and half the screen width and y is between half the screen
        /// height and the full height, edges included. On a 1280x720 screen, (640, 360) is inside
        /// and (641, 360) is not.
        /// </summary>
        protected Boolean InArea(Vector2 point)
        {
            if (point.x < 0
                || point.x > Screen.width * 0.5f
                || point.y < (Screen.height * 0.5f)
                || point.y > Screen.height)
            {
                return false;
            }
            return true;
        }

        protected override Boolean CanBegin(TouchList touchInfos)
        {
            // Only the first touch that is both in the area and in the Began phase is taken; any
            // later ones in the same list are ignored.
            foreach (var info in touchInfos)
            {
                if (!InArea(info.Pos)
                    || info.Phase != TouchPhase.Began)
                {
                    continue;
                }
                TouchId = info.FingerId;
                return true;
            }
            return false;
        }

        protected override void OnBegin(TouchList touchInfos)
        {
            StartPos = touchInfos.GetTouch(TouchId).Pos;
            StartTime = Time.time;
        }

        protected override void OnProcessing(TouchList touchInfos)
        {
            TouchInfo touchInfo = touchInfos.GetTouch(TouchId);
            // Any phase other than Stationary, such as Moved or Ended, fails the gesture, so the
            // finger must stay still the whole time.
            if (touchInfo.Phase != TouchPhase.Stationary)
            {
                State = GestureState.Failed;
                return;
            }

            //如果驻留一段时间则识别成功
            if (ElapsedTime >= MinStayDuration)
            {
                State = GestureState.Recognized;
                if (OnDirection != null)
                {
                    OnDirection(this);
                }
            }
        }

        protected override Boolean IsEnd(TouchList touchInfos)
        {
            if (State != GestureState.Recognized)
            {
                return false;
            }
            TouchInfo touchInfo = touchInfos.GetTouch(TouchId);
            return (touchInfo.IsDown && Vector2.Distance(touchInfo.Pos, StartPos) <= MaxDistance) || true;
        }

        protected override void OnRecognized(TouchList touchInfos)
        {
            if (IsEnd(touchInfos))
            {
                Reset();
                if (OnDirectionEnd != null)
                {
                    OnDirectionEnd(this);
                }
                return;
            }

            TouchInfo touchInfo = touchInfos.GetTouch(TouchId);
            CurPos = touchInfo.Pos;
            touchInfos.Remove(TouchId);
            if (OnControling != null)
            {
                OnControling(this);
            }
        }
    }
}
