using UnityEngine;

namespace Game
{
    // Knock-back curves of a hit unit, one sample per frame at 60 frames a second; _1 is the lightest push, _3 the strongest.
    static class BeAttackedCurve
    {
        public const int FrameNum1 = 20;
        public const int FrameNum2 = 60;
        public const int FrameNum3 = 45;
        public const int FrameNum_Shake = 12;

        public const int BeAttackedUp_1BreakFrame = FrameNum2 / 2;
        public const int BeAttackedUp_2BreakFrame = FrameNum2 / 2;
        public const int BeAttackedUp_3BreakFrame = FrameNum2 / 2;
        public const int BeAttackedUpBack_1BreakFrame = FrameNum3 / 2;
        public const int BeAttackedUpBack_2BreakFrame = FrameNum3 / 2;
        public const int BeAttackedUpBack_3BreakFrame = FrameNum3 / 2;

        public static readonly float[] m_BeAttackedBack_1 = Back(0.5f);
        public static readonly float[] m_BeAttackedBack_2 = Back(0.8f);
        public static readonly float[] m_BeAttackedBack_3 = Back(1.2f);

        public static readonly Vector3[] m_BeAttackedUp_1 = Arc(FrameNum2, 1.0f, 0.3f);
        public static readonly Vector3[] m_BeAttackedUp_2 = Arc(FrameNum2, 1.5f, 0.4f);
        public static readonly Vector3[] m_BeAttackedUp_3 = Arc(FrameNum2, 2.0f, 0.5f);
        public static readonly Vector3[] m_BeAttackedUpBack_1 = Arc(FrameNum3, 0.8f, 1.0f);
        public static readonly Vector3[] m_BeAttackedUpBack_2 = Arc(FrameNum3, 1.2f, 1.5f);
        public static readonly Vector3[] m_BeAttackedUpBack_3 = Arc(FrameNum3, 1.6f, 2.0f);

        // Fall per frame once the break frame is past (the arc's slope at its end).
        public static readonly float BeAttackedUp_1Offset = 4.0f * 1.0f / FrameNum2;
        public static readonly float BeAttackedUp_2Offset = 4.0f * 1.5f / FrameNum2;
        public static readonly float BeAttackedUp_3Offset = 4.0f * 2.0f / FrameNum2;
        public static readonly Vector3 BeAttackedUpBack_1Offset = new Vector3(0, 4.0f * 0.8f / FrameNum3, 1.0f / FrameNum3);
        public static readonly Vector3 BeAttackedUpBack_2Offset = new Vector3(0, 4.0f * 1.2f / FrameNum3, 1.5f / FrameNum3);
        public static readonly Vector3 BeAttackedUpBack_3Offset = new Vector3(0, 4.0f * 1.6f / FrameNum3, 2.0f / FrameNum3);

        public static readonly float[] m_BeAttackedShake = Shake(0.08f);

        static float[] Back(float distance)
        {
            float[] curve = new float[FrameNum1 + 1];
            for (int i = 0; i <= FrameNum1; i++)
            {
                float t = 1.0f - (float)i / FrameNum1;
                curve[i] = distance * (1.0f - t * t);
            }
            return curve;
        }

        // y: height of a parabola that lands at the last frame, z: distance pushed back.
        static Vector3[] Arc(int frames, float height, float distance)
        {
            Vector3[] curve = new Vector3[frames + 1];
            for (int i = 0; i <= frames; i++)
            {
                float t = (float)i / frames;
                curve[i] = new Vector3(0, 4.0f * height * t * (1.0f - t), distance * t);
            }
            return curve;
        }

        static float[] Shake(float amplitude)
        {
            float[] curve = new float[FrameNum_Shake + 1];
            for (int i = 0; i <= FrameNum_Shake; i++)
            {
                curve[i] = amplitude * Mathf.Sin(i * Mathf.PI / 2.0f) * (1.0f - (float)i / FrameNum_Shake);
            }
            return curve;
        }
    }
}
