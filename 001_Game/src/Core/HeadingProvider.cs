/*
 * The camera's heading and distance under the names the radar and Catalog.InputManager use; the
 * camera itself is Game.CameraManager. The distance factor scales the camera's farthest distance.
 */
using Game;

namespace Core
{
    public class HeadingProvider
    {
        private static readonly HeadingProvider s_Instance = new HeadingProvider();
        private float m_fDistanceFactor = 1f;

        public static HeadingProvider Instance()
        {
            return s_Instance;
        }

        // Yaw of the camera in degrees.
        public float GetHeading()
        {
            return CameraManager.Instance.AngleY;
        }

        public float GetDistanceFactor()
        {
            return m_fDistanceFactor;
        }

        public void SetDistanceFactor(float factor)
        {
            m_fDistanceFactor = factor;
        }

        // The camera keeps its own range: a distance outside it is not taken.
        public void ApplyDistance(float factor)
        {
            CameraManager.Instance.Distance = CameraManager.Instance.DistanceMax * factor;
            CameraManager.Instance.PlayerSetDistance = CameraManager.Instance.Distance;
        }
    }
}
