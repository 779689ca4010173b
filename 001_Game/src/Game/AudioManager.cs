/*
 * Keeps one shared registry of AudioSources and scales their volumes so the combined original
 * volume does not go past GameConfig.MaxSoundVolume. AddAudioResource records a source's current
 * volume and start time, then rebalances at once. Update rebalances again every m_fClearSeg
 * seconds, and RemoveResource drops a source. Rebalancing only runs when GameConfig.SoundWeight is
 * 1, using an equal split; a start-time weighted split is also provided. TimeScaleChanged resets
 * pitch on every registered source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssetsData;
namespace Game
{
    class AudioManager
    {
        static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(AudioManager));

        /// <summary>
        /// Time.time of the last periodic rebalance; starting at 0 means the first one fires once
        /// Time.time passes m_fClearSeg.
        /// </summary>
        public float m_fLastClearTime = 0;
        /// <summary>
        /// OrigVolume is the volume at registration, kept so a turned-down source can be restored;
        /// StartTime is Time.time at registration.
        /// </summary>
        class AudioSourceInfo
        {
            public AudioSource Source;
            public float OrigVolume;
            public float StartTime;
        }
        private AudioManager() { }
        public enum WeightingMode
        {
            Linear,
            Exp,
        }
        /// <summary>
        /// Keyed by the AudioSource itself, so registering the same source again refreshes its one
        /// entry.
        /// </summary>
        Dictionary<AudioSource, AudioSourceInfo> m_PlayingAudioDict = new Dictionary<AudioSource, AudioSourceInfo>();
        private static readonly AudioManager instance = new AudioManager();
        public static AudioManager Instance
        {
            get { return instance; }
        }
        public float m_fClearSeg = 3;
        public void AddAudioResource(AudioSource source)
        {
            AudioSourceInfo buff = null;
            if (m_PlayingAudioDict.ContainsKey(source))
            {
                buff = m_PlayingAudioDict[source];
            }
            else
            {
                buff = new AudioSourceInfo();
                m_PlayingAudioDict[source] = buff;
            }
            buff.OrigVolume = source.volume;
            buff.Source = source;
            buff.StartTime = Time.time;
            UpdateAudioSource();
        }
        /// <summary>
        /// Removal does not rebalance; the other sources keep their volumes until the next
        /// registration or periodic Update.
        /// </summary>
        public void RemoveResource(AudioSource source)
        {
            if (m_PlayingAudioDict.ContainsKey(source))
            {
                m_PlayingAudioDict.Remove(source);
            }
        }
        public float Alpha { get; set; }
        public void UpdateAudioSource()
        {
            // For any other SoundWeight value, volumes are left as they are.
            if (GameConfig.Instance.SoundWeight == 1)
            {
                UpdateAudioSourceAve();
            }

        }
        /// <summary>
        /// Equal split: if the original volumes of the playing sources sum above MaxSoundVolume,
        /// each gets MaxSoundVolume/count. For example, three sources at 0.6 with a max of 1.2 sum
        /// to 1.8, so each becomes 0.4. Otherwise every playing source gets its original volume
        /// back.
        /// </summary>
        public void UpdateAudioSourceAve()
        {
            float total = 0;
            int count = 0;
            try
            {
                foreach (var var in this.m_PlayingAudioDict)
                {
                    // The null comparison uses Unity's overloaded operator, so destroyed sources
                    // are skipped too.
                    if (null != var.Value.Source && var.Value.Source.isPlaying)
                    {
                        total += var.Value.OrigVolume;
                        count++;
                    }
                }
                if (total > GameConfig.Instance.MaxSoundVolume)
                {
                    foreach (var var in this.m_PlayingAudioDict)
                    {
                        if (null != var.Value.Source && var.Value.Source.isPlaying)
                        {
                            var.Value.Source.volume = GameConfig.Instance.MaxSoundVolume * 1.0f / count;
                        }
                    }
                }
                else
                {
                    foreach (var var in this.m_PlayingAudioDict)
                    {
                        if (null != var.Value.Source && var.Value.Source.isPlaying)
                        {
                            var.Value.Source.volume = var.Value.OrigVolume;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a failure mid-loop can leave some volumes changed
                // and others not.
                m_Log.DebugFormat("[AudioManager][Exception]{0}", ex);
            }
        }
        public void UpdateAudioSourceTimeWeight()
        {
            float total = 0;
            int count = 0;
            try
            {
                float timeTotal = 0;
                float timeMin = 0;
                int timeCount = 0;
                foreach (var var in this.m_PlayingAudioDict)
                {
                    if (null != var.Value.Source && var.Value.Source.isPlaying)
                    {
                        total += var.Value.OrigVolume;
                        count++;

                        timeTotal += var.Value.StartTime;
                        if (0 == timeCount)
                        {
                            timeMin = var.Value.StartTime;
                        }
                        else if (var.Value.StartTime < timeMin)
                        {
                            timeMin = var.Value.StartTime;
                        }
                        timeCount++;
                    }
                }

                // 偏移一点
                timeMin -= 0.1f;
                // Moving timeMin 0.1 below the earliest start gives that source a small nonzero
                // weight. The weights (StartTime - timeMin)/timeTotalValue sum to 1. For starts at
                // 10 and 12, timeMin is 9.9 and the weights are 0.1/2.2 and 2.1/2.2, so with a max
                // of 1.0 the volumes are about 0.045 and 0.955.
                float timeTotalValue = timeTotal - count * timeMin;
                // At or below the limit this method changes nothing, whereas the equal split
                // restores original volumes.
                if (total > GameConfig.Instance.MaxSoundVolume)
                {
                    timeCount = 0;
                    if (timeTotalValue > 0)
                    {
                        foreach (var var in this.m_PlayingAudioDict)
                        {
                            if (var.Value.Source.isPlaying)
                            {
                                float value = (var.Value.StartTime - timeMin) / timeTotalValue;
                                var.Value.Source.volume = GameConfig.Instance.MaxSoundVolume * value;
                                if(var.Value.Source.volume>UserConfig.Instance.EffectVolume)
                                {
                                    var.Value.Source.volume = UserConfig.Instance.EffectVolume;
                                }
                            }
                            timeCount++;
                        }
                        return;
                    }
                    // When timeTotalValue is not positive, each playing source gets the equal
                    // share MaxSoundVolume/count instead, still capped at EffectVolume.
                    foreach (var var in this.m_PlayingAudioDict)
                    {
                        if (var.Value.Source.isPlaying)
                        {
                            float value = (var.Value.StartTime - timeMin) / timeTotalValue;
                            var.Value.Source.volume = GameConfig.Instance.MaxSoundVolume * 1.0f / count;
                            if (var.Value.Source.volume > UserConfig.Instance.EffectVolume)
                            {
                                var.Value.Source.volume = UserConfig.Instance.EffectVolume;
                            }
                        }
                        timeCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Log.DebugFormat("[AudioManager][Exception]{0}", ex);
            }
        }
        public void Update()
        {
            // 间隔时间检测一下
            float curTime = Time.time;
            // With the default of 3, a rebalance runs at most once per 3 seconds of scaled game
            // time.
            if (curTime > m_fLastClearTime + m_fClearSeg)
            {
                this.UpdateAudioSource();
                m_fLastClearTime = curTime;
            }
        }

        /// <summary>
        /// Pitch goes back to 1 on every registered source that still exists, whatever the new time
        /// scale is; volumes are not touched.
        /// </summary>
        public void TimeScaleChanged()
        {
            // 恢复成指定的时间
            foreach (var var in this.m_PlayingAudioDict)
            {
                if(null != var.Key)
                {
                    var.Key.pitch = 1;
                }
            }
        }
    }
}
