/*
 * Base of the touch gesture recognizers. Each frame Update moves one recognizer through its
 * states: Ready until CanBegin accepts the touches (OnBegin), Processing while OnProcessing
 * decides Recognized or Failed, then OnRecognized each frame until the gesture ends. A failed
 * gesture waits until every finger is lifted before it can begin again.
 */
using UnityEngine;

namespace Game
{
    public delegate void EventDelegate<T>(T gestureRecognizer);

    public enum GestureState
    {
        Ready,
        Processing,
        Recognized,
        Failed,
    }

    public abstract class GestureRecognizer
    {
        public GestureState State { get; protected set; }

        public float StartTime { get; protected set; }

        public float ElapsedTime
        {
            get { return Time.time - StartTime; }
        }

        protected abstract int GetRequiredFingerCount();

        protected abstract bool CanBegin(TouchList touchInfos);

        protected abstract void OnBegin(TouchList touchInfos);

        protected abstract void OnProcessing(TouchList touchInfos);

        protected abstract bool IsEnd(TouchList touchInfos);

        protected virtual void OnRecognized(TouchList touchInfos)
        {
            if (IsEnd(touchInfos))
            {
                Reset();
            }
        }

        public void Reset()
        {
            State = GestureState.Ready;
        }

        public void Update(TouchList touchInfos)
        {
            switch (State)
            {
                case GestureState.Ready:
                    if (CanBegin(touchInfos))
                    {
                        State = GestureState.Processing;
                        OnBegin(touchInfos);
                    }
                    break;
                case GestureState.Processing:
                    OnProcessing(touchInfos);
                    break;
                case GestureState.Recognized:
                    OnRecognized(touchInfos);
                    break;
                case GestureState.Failed:
                    if (touchInfos.Count == 0)
                    {
                        Reset();
                    }
                    break;
            }
        }
    }
}
