/*
 * Keeps one TouchInfo per finger id across frames. Add(Touch[]) first marks every tracked entry
 * Canceled, then updates or creates an entry for each reported touch. Fingers missing from the
 * array therefore stay Canceled, and UpdateEnd removes them together with ended touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class TouchList : IEnumerable<TouchInfo>
    {
        List<TouchInfo> m_TouchInfos = new List<TouchInfo>();

        public TouchInfo this[int index]
        {
            get { return m_TouchInfos[index]; }
        }

        public int Count
        {
            get { return m_TouchInfos.Count; }
        }

        #region IEnumerable<TouchInfo> Members

        public IEnumerator<TouchInfo> GetEnumerator()
        {
            return m_TouchInfos.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion


        public void UpdateEnd()
        {
            for (int i = 0; i < Count; i++)
            {
                if (m_TouchInfos[i].Phase == TouchPhase.Ended
                    || m_TouchInfos[i].Phase == TouchPhase.Canceled)
                {
                    // Stepping i back after RemoveAt keeps the loop on the element that moved into
                    // slot i.
                    m_TouchInfos.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Add(Touch[] touchs)
        {
            foreach (TouchInfo info in m_TouchInfos)
            {
                info.Phase = TouchPhase.Canceled;
            }

            foreach (Touch touch in touchs)
            {
                TouchInfo info = GetTouch( touch.fingerId );
                if (null != info)
                {
                    // A reused finger id starts over on Began: its old trace and times are cleared
                    // before the new start data is set.
                    if (touch.phase == TouchPhase.Began)
                    {
                        info.Clear();

                        info.FingerId = touch.fingerId;
                        info.StartPos = touch.position;
                        info.StartTime = UnityEngine.Time.time;
                    }

                    // Pos is set before Phase here, so a Began phase clears the point just added;
                    // a new entry below sets Phase first and keeps its first point.
                    info.Pos = touch.position;
                    info.Phase = touch.phase;
                }
                else
                {
                    info = new TouchInfo();
                    info.FingerId = touch.fingerId;
                    info.Phase = touch.phase;
                    info.StartPos = touch.position;
                    info.StartTime = UnityEngine.Time.time;

                    info.Pos = touch.position;

                    m_TouchInfos.Add(info);
                }
            }
        }

        /// <summary>
        /// Appends without checking for an existing entry with the same finger id.
        /// </summary>
        public void Add( TouchInfo info )
        {
            m_TouchInfos.Add( info );
        }

        public void Clear()
        {
            m_TouchInfos.Clear();
        }

        public TouchInfo GetTouch(int id)
        {
            // Returns the first entry with this finger id, or null when none matches.
            foreach (TouchInfo info in m_TouchInfos)
            {
                if (info.FingerId == id)
                {
                    return info;
                }
            }
            return null;
        }

        public void RemoveAt(int index)
        {
            m_TouchInfos.RemoveAt(index);
        }

        public void Remove(int id)
        {
            int index = 0;
            foreach (TouchInfo info in m_TouchInfos)
            {
                if (info.FingerId == id)
                {
                    break;
                }
                index++;
            }
            // When no entry matches, index ends equal to Count and nothing is removed.
            if (index < Count)
            {
                RemoveAt(index);
            }
        }
    }
}
