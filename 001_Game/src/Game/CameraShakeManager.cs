/*
 * Computes a per-frame camera shake offset from a single active CameraShakeData. StartNewShake
 * records the data, the start time and the epicenter, and CameraManager adds GetOffset's result to
 * its pivot in each LateUpdate. The offset is a sine wave whose amplitude is re-randomized on
 * every call and fades with the player's distance from the epicenter and with elapsed time. The
 * frequency can also decay after a hold period.
 */
using UnityEngine;
using System;
using UnityEngine;
using System.Net.Sockets;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using Game.UI.UIMessageTip;

namespace Game
{
    /// <summary>
    /// 摄像机震动，请保留在正确的namespace中
    /// </summary>
    sealed class CameraShakeManager
    {
        static readonly CameraShakeManager m_Instance = new CameraShakeManager();
        CameraShakeData m_Data;
        float m_StartTime;
        Vector3 m_StartPos;

        public static CameraShakeManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// 摄像机震动开始
        /// </summary>
        /// <param name="data"></param>
        /// <param name="pos"></param>
        public void StartNewShake(CameraShakeData data, Vector3 pos)
        {
            // A null argument is ignored and any running shake continues. A non-null argument
            // replaces the current shake.
            if (data == null) return;

            m_StartTime = Time.time;
            m_Data = data;
            m_StartPos = pos;

            //全方位震动频率+-3
            if ( ((int)m_Data.Frequency) % 15 == 0)
            {
                m_Data.Frequency = m_Data.Frequency + 3f;
            }
        }

        /// <summary>
        /// 获取摄像机震动偏移
        /// </summary>
        /// <returns></returns>
        public Vector3 GetOffset()
        {
            if (m_Data == null || m_Data.Type == CameraShakeData.CameraShakeType.None)
            {
                return Vector3.zero;
            }

            // This also writes into the stored data. When max equals min, the attenuation stays 1
            // up to that range.
            if (m_Data.MaxRange < m_Data.MinRange)
            {
                m_Data.MaxRange = m_Data.MinRange;
            }
            float distance = Vector3.Distance(PlayerRole.Instance.Pos, m_StartPos);
            if (distance > m_Data.MaxRange)
            {
                return Vector3.zero;
            }

            //计算距离衰减幅度
            float rangeAttenuation = 1.0f;
            // Linear fade between the two ranges: MinRange 5, MaxRange 15 and a distance of 10
            // give 0.5.
            if (distance > m_Data.MinRange && m_Data.MaxRange > m_Data.MinRange)
            {
                rangeAttenuation = (m_Data.MaxRange - distance) / (m_Data.MaxRange - m_Data.MinRange);
            }


            float deltaTime = Time.time - m_StartTime;
            // The data stays stored after Life expires, and every later call returns zero.
            if (deltaTime > m_Data.Life)
            {
                return Vector3.zero; 
            }

            //振幅最大最小值
            float maxAmplitude = m_Data.MaxAmplitude;
            float minAmplitude = m_Data.MinAmplitude;
            if (maxAmplitude < minAmplitude)
            {
                maxAmplitude = minAmplitude;
            }

            //振幅衰减
            if (m_Data.AmplitudeAttenuation != 0)
            {
                // coutA equals 1 / (1 + attenuation * t), so an attenuation of 2 at t = 0.5 halves
                // both amplitudes.
                float acc = 1.0f / m_Data.AmplitudeAttenuation;
                float coutA = acc / (deltaTime + acc);
                maxAmplitude = m_Data.MaxAmplitude * coutA;
                minAmplitude = m_Data.MinAmplitude * coutA;
            }


            //振幅值计算
            float Amplitude = UnityEngine.Random.Range(minAmplitude, maxAmplitude);

            //频率衰减
            float Frequency = m_Data.Frequency;
            // The frequency decays the same way, but only after FrequencyKeepDuration has passed
            // and only when that duration is positive.
            if (m_Data.FrequencyKeepDuration > 0 && deltaTime > m_Data.FrequencyKeepDuration && m_Data.FrequencyAttenuation != 0)
            {
                float acc = 1.0f / m_Data.FrequencyAttenuation;
                float coutF = acc / (deltaTime + acc);
                Frequency = m_Data.Frequency * coutF;
            }

            //位移偏量 = 频率 * 时间 * 振幅 * 距离衰减系数
            float offset = Amplitude * (float)System.Math.Sin(2.0 * System.Math.PI * Frequency * deltaTime) * rangeAttenuation;


            Vector3 cameraOffset = Vector3.zero;

            //震动方向
            switch (m_Data.Type)
            {
                case CameraShakeData.CameraShakeType.Horizontal:
                    cameraOffset.x += offset;
                    break;
                case CameraShakeData.CameraShakeType.Vertical:
                    cameraOffset.y += offset;
                    break;
                // Normal adds the same offset to both axes, so the shake moves diagonally.
                case CameraShakeData.CameraShakeType.Normal:
                    cameraOffset.x += offset;
                    cameraOffset.y += offset;
                    break;
            }                


            return cameraOffset;
        }
       
    }
}
