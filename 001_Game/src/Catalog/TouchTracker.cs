/*
 * The touches of this frame under the names Catalog.InputManager uses; Game.TouchList keeps them.
 */
using Game;
using UnityEngine;

namespace Catalog
{
    public class TouchTracker : TouchList
    {
        public void SetTouches(Touch[] touches)
        {
            Add(touches);
        }

        // Drops ended and cancelled fingers once every gesture has read the frame.
        public void EndFrame()
        {
            UpdateEnd();
        }

        public int GetFingerCount()
        {
            return Count;
        }
    }
}
