/*
 * Tracks one finger's state and a trace of positions it passed. Setting Pos appends a point only
 * when it lies at least MinTracePointDistance from the last kept point, and setting Phase to Began
 * empties the trace.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class TouchInfo
    {
        const float MinTracePointDistance = 3;
        Vector2 m_Position;
        List<Vector2> m_TracePoints = new List<Vector2>();
        TouchPhase m_Phase = TouchPhase.Canceled;

        public int FingerId { get; set; }

        public float StartTime { get; set; }

        public Vector2 StartPos { get; set; }

        public Vector2 EndPos { get; set; }

        public Vector2 Pos
        {
            get
            {
                return this.m_Position;
            }
            set
            {
                m_Position = value;

                AddTracePoint(m_Position);
            }
        }

        public TouchPhase Phase
        {
            get { return m_Phase; }
            set
            {
                m_Phase = value;

                if (m_Phase == TouchPhase.Began)
                {
                    ClearTrace();
                }
            }
        }

        public bool IsDown
        {
            get
            {
                // A fresh instance starts as Canceled, so it counts as not down until a phase is
                // set.
                return Phase != TouchPhase.Ended && Phase != TouchPhase.Canceled;
            }
        }

        public int TracePointCount { get { return m_TracePoints.Count; } }

        public void ClearTrace()
        {
            m_TracePoints.Clear();
        }

        void AddTracePoint(Vector2 pos)
        {
            if ( m_TracePoints.Count > 0 )
            {
                // Points closer than 3 units to the last kept point are dropped; for example, a
                // move from (0,0) to (2,2), about 2.83 away, is skipped.
                if (Vector2.Distance(pos, m_TracePoints[m_TracePoints.Count - 1]) < MinTracePointDistance)
                {
                    return;
                }
            }

            m_TracePoints.Add( pos );
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.ClearTrace();
            // Phase is written to the field directly, bypassing the setter's trace clearing, which
            // ClearTrace above has already done.
            this.m_Phase = TouchPhase.Canceled;
            this.m_Position = Vector2.zero;
            this.FingerId = 0;
            this.StartTime = 0f;
            this.StartPos = Vector2.zero;
            this.EndPos = Vector2.zero;
        }
    }
}
