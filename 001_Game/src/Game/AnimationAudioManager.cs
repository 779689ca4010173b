/*
 * Plays per-character sound effects at a set frame of specific animations, using up to four audio
 * clips loaded through ResourceManager. SetCharacter must run first: it reads the character's
 * AudioSource and AnimationAudioControl, indexes animations by name and gives each distinct audio
 * path one of four slots. Load then starts one load task per slot, and each task reports back
 * through a handler fixed to its slot, which stores the clip. UpdateAnimAudio compares the
 * animation state's time with the configured trigger frame, picks a clip by weighted chance and
 * plays it, with a per-animation cooldown. Release cancels pending tasks and clears all of this
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Game
{
    using log4net;
    using Framework;
    using ObfuscatorExclude;
    using Theater;
    using UI;

    // helper class
    class AnimationAudioManager
    {
        /// <summary>
        /// Number of clip slots; m_AnimAudioClips, m_AnimAudioClipLoadTasks and the four load
        /// handlers all share this size.
        /// </summary>
        const int g_MaxAnimClipsCot = 4;        // 最多支持四组资源
        private Character m_Character = null;
        private AudioSource m_AudioSource = null;
        private float m_NormalVolume = 0;       // 角色默认值音量
        private float m_NormalPitch = 0;        // 角色默认值音调
        public AnimationAudioControl m_AnimationAudioCtrl = null;

        /// <summary>
        /// Minimum gap in Time.time seconds between two plays for the same animation name.
        /// </summary>
        private float g_FixPlayGap = 0.5f;          // 播放间隔


        /// <summary>
        /// Maps each distinct audio path to its clip slot (0..3); it is filled in first-seen order
        /// by SetCharacter.
        /// </summary>
        public Dictionary<string, int> m_AudioNameDict = new Dictionary<string, int>();
        private AudioClip[] m_AnimAudioClips = new AudioClip[g_MaxAnimClipsCot];                    // 动画用的音效资源
        /// <summary>
        /// A task id of 0 means the slot has no pending or finished load task, which is what Load
        /// and Release test for.
        /// </summary>
        private uint[] m_AnimAudioClipLoadTasks = new uint[g_MaxAnimClipsCot];                      // 动画用的音效的加载任务
        /// <summary>
        /// Keyed by animation name; an animation that has never played has no entry and counts as
        /// last played at time 0.
        /// </summary>
        private Dictionary<string, float> m_AnimLatestPlayAudioTime = new Dictionary<string, float>();        // 动作的最近音效播放时间
        /// <summary>
        /// Keyed by AnimationName from the control's audioInfos_1; only animations found here can
        /// trigger a sound.
        /// </summary>
        public Dictionary<string, AnimationAudioControl.AnimationAudioInfo123> m_AudioedAnimNameDict = new Dictionary<string, AnimationAudioControl.AnimationAudioInfo123>();

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(AnimationAudioManager));
        /// <summary>
        /// True only after a complete SetCharacter, so the empty-input error in UpdateAnimAudio is
        /// logged only for a configured character.
        /// </summary>
        private bool m_bSetted = false;


        /// <summary>
        /// Each handler is bound to one slot because the load callback passes only the loaded
        /// object. Release passes the same handler to RemoveTask. Any index outside 0..3 gives
        /// null.
        /// </summary>
        public Action<UnityEngine.Object> GetLoadAction(int i)
        {
            Action<UnityEngine.Object> action = null;
            switch (i)
            {
                case 0:
                    action = OnLoadAnimAudioHandler_0;
                    break;
                case 1:
                    action = OnLoadAnimAudioHandler_1;
                    break;
                case 2:
                    action = OnLoadAnimAudioHandler_2;
                    break;
                case 3:
                    action = OnLoadAnimAudioHandler_3;
                    break;
                default:
                    break;
            }

            return action;
        }

        // 设置角色
        public void SetCharacter(Character character)
        {
            // Releasing first cancels tasks and clears the dictionaries, so switching characters
            // does not mix old and new slot indexes.
            Reset();

            // 安全检查不能为空,错误的设置直接不设置
            if (character == null || !character.Object)
                return;

            // Both components are required; if either is missing, the manager stays unset and
            // every later call does nothing.
            m_AudioSource = character.Object.GetComponent<AudioSource>();
            m_AnimationAudioCtrl = character.Object.GetComponent<AnimationAudioControl>();

            // 错误的设置也一样，header设置，其他的清空
            if (null == m_AudioSource
           || null == m_AnimationAudioCtrl)
            {
                m_AudioSource = null;
                m_AnimationAudioCtrl = null;
                return;
            }

            m_Character = character;

            // These become the baseline that each play restores before applying any random volume
            // or pitch.
            m_NormalPitch = m_AudioSource.pitch;
            m_NormalVolume = m_AudioSource.volume;

            int i = 0;
            // Dictionary.Add throws if two entries share an AnimationName, so names must be unique
            // within the control.
            for (int j = 0; j < m_AnimationAudioCtrl.audioInfos_1.Length; ++j)
            {
                m_AudioedAnimNameDict.Add(
                m_AnimationAudioCtrl.audioInfos_1[j].AnimationName,
                m_AnimationAudioCtrl.audioInfos_1[j]);
                // Slots are handed out only while i < 4. Example: paths A, B, A, C, D, E give A=0,
                // B=1, C=2, D=3, and E gets no slot, so it can never play.
                for (int k = 0; k < m_AnimationAudioCtrl.audioInfos_1[j].AudioInfos.Length && i < g_MaxAnimClipsCot; ++k)
                {
                    if (m_AudioNameDict.ContainsKey(m_AnimationAudioCtrl.audioInfos_1[j].AudioInfos[k].AudioPath))
                        continue;

                    m_AudioNameDict.Add(m_AnimationAudioCtrl.audioInfos_1[j].AudioInfos[k].AudioPath, i);
                    ++i;
                }
            }

            //  清空加载任务
            for (int i1 = 0; i1 < g_MaxAnimClipsCot; ++i1)
            {
                m_AnimAudioClipLoadTasks[i1] = 0;
                m_AnimAudioClips[i1] = null;
            }

            //清空cd数据
            m_AnimLatestPlayAudioTime.Clear();

            m_bSetted = true;
        }

        public bool Reset()
        {
            return Release();
        }

        /// <summary>
        /// Pending tasks are cancelled only while the character, its object and the control are all
        /// present; the cooldown times, dictionaries, defaults and flag are cleared in every case.
        /// </summary>
        public bool Release()
        {
            if (null != m_Character
            && null != m_Character.Object
            && null != m_AnimationAudioCtrl)
            {
                for (int i = 0; i < g_MaxAnimClipsCot; ++i)
                {
                    if (0 != m_AnimAudioClipLoadTasks[i])
                    {
                        Action<UnityEngine.Object> action = GetLoadAction(i);
                        ResourceManager.Instance.RemoveTask(m_AnimAudioClipLoadTasks[i], action);
                    }
                    m_AnimAudioClipLoadTasks[i] = 0;
                    m_AnimAudioClips[i] = null;
                }
            }

            m_AnimLatestPlayAudioTime.Clear();

            // 最后设置为空
            m_AnimationAudioCtrl = null;
            m_AudioSource = null;
            m_AudioedAnimNameDict.Clear();
            m_AudioNameDict.Clear();
            m_NormalPitch = 0;
            m_NormalVolume = 0;
            m_bSetted = false;

            return true;
        }

        /// <summary>
        /// Reverse lookup from a slot to its path by linear search; returns an empty string if no
        /// path holds that slot.
        /// </summary>
        public String GetAudioPath(int idx)
        {
            foreach (KeyValuePair<string, int> kvp in m_AudioNameDict)
            {
                if (kvp.Value == idx)
                    return kvp.Key;
            }
            return "";
        }

        /// <summary>
        /// Does nothing unless SetCharacter succeeded, and always returns true. Calling it again
        /// does not add duplicate tasks, because slots that already have a task id are skipped.
        /// </summary>
        public bool Load()
        {
            if (null != m_Character
            && null != m_Character.Object
            && null != m_AudioSource
            && null != m_AnimationAudioCtrl)

            {
                foreach (KeyValuePair<string, int> kvp in m_AudioNameDict)
                {
                    int idx = kvp.Value;
                    string path = kvp.Key;

                    if (0 == m_AnimAudioClipLoadTasks[idx])
                    {
                        Action<UnityEngine.Object> action = GetLoadAction(idx);

                        m_AnimAudioClipLoadTasks[idx] = ResourceManager.Instance.AddTask(path, action);
                    }
                }
              
            }
            return true;
        }

        private void OnLoadAnimAudioHandler_0(UnityEngine.Object obj)
        {
            OnLoadAnimAudio(0, obj);
        }

        private void OnLoadAnimAudioHandler_1(UnityEngine.Object obj)
        {
            OnLoadAnimAudio(1, obj);
        }

        private void OnLoadAnimAudioHandler_2(UnityEngine.Object obj)
        {
            OnLoadAnimAudio(2, obj);
        }

        private void OnLoadAnimAudioHandler_3(UnityEngine.Object obj)
        {
            OnLoadAnimAudio(3, obj);
        }

        /// <summary>
        /// Runs when a slot's load finishes.
        /// </summary>
        private void OnLoadAnimAudio(int i, UnityEngine.Object obj)
        {
            // When sound is muted, the clip is dropped, so any later trigger for that slot reaches
            // the missing-clip error log.
            if (UserConfig.Instance.MuteSound)
                return;

            if (null == obj)
            {
                return;
            }

            if (i >= 0 && i <= g_MaxAnimClipsCot)
            {
                // An object that is not an AudioClip is stored as null, and the slot behaves as
                // not loaded.
                m_AnimAudioClips[i] = obj as AudioClip;
            }
        }

        /// <summary>
        /// Checked each time it is called with the current animation. A sound fires at most once
        /// while the state time falls within one frame before the trigger time.
        /// </summary>
        public void UpdateAnimAudio(string animName, AnimationState animState)
        {
            if (null == m_AnimationAudioCtrl
            || null == m_AudioSource)
                return;

            if (animState == null
            || animName == "")
            {
                // Logging reads m_Character.CsvId, which is only valid once the manager is set.
                if (m_bSetted)
                {
                    m_Log.ErrorFormat("AnimationAudioManager: EmptyInfo for cvsid:{0} ,animName{1}, cipname{2}"
                        , m_Character.CsvId, animName, animState == null ? "null state" : animState.name);
                }
                return;
            }

            if (m_AudioedAnimNameDict.ContainsKey(animName))
            {
                // 根据序列帧来进行特定帧下的播放
                AnimationAudioControl.AnimationAudioInfo123 Audioinfo = m_AudioedAnimNameDict[animName];
                // Example: frameRate 30 gives Framgap ≈ 0.0333 s; Frame 15 gives AudioTime 0.5 s,
                // so the sound triggers while animState.time lies in (0.4667, 0.5].
                float Framgap = 1.0f / animState.clip.frameRate;
                float AudioTime = Audioinfo.Frame * Framgap;
                float TimeNow = Time.time;
                float timeFromPlayedToTrigger = AudioTime - animState.time;
                float LastAudioPlayTime = 0;

                if (m_AnimLatestPlayAudioTime.ContainsKey(animName))
                    LastAudioPlayTime = m_AnimLatestPlayAudioTime[animName];


                // The lower bound is the trigger frame itself; the upper bound is one frame
                // earlier, so the check matches a single frame's worth of time.
                if (timeFromPlayedToTrigger >= 0 && timeFromPlayedToTrigger < Framgap)    // 时间未超过,说明时间已到
                {
                    // Blocks repeats inside the cooldown. Since an unplayed animation counts as
                    // last played at 0, nothing plays while Time.time is still 0.5 s or less.
                    if (TimeNow - LastAudioPlayTime > g_FixPlayGap) // 两个播放
                    {
                        // 播放对应的声音         
                        float volume = -1;
                        float pitch = -1;
                        int audioIdx = -1;

                        GetPlayeAudioIdx(Audioinfo, ref audioIdx, ref volume, ref pitch);  // 抽一个，并且修改音量

                        if (audioIdx >= 0)
                        {
                            // Stops whatever this source is playing before the new one-shot
                            // starts, so effects from the same character do not overlap.
                            m_AudioSource.Stop();
                            // 调整volume和pitch值
                            m_AudioSource.volume = m_NormalVolume;  // 都采用默认的，不采用当前可能被修改过的
                            // Random values come back as -1 when randomisation is off, so only a
                            // positive value replaces the default.
                            if (volume > 0)
                                m_AudioSource.volume = volume;

                            m_AudioSource.pitch = m_NormalPitch;
                            if (pitch > 0)
                                m_AudioSource.pitch = pitch;

                            // 播放音效  
                            if (null != m_AnimAudioClips[audioIdx])
                            {
                                // The play time is recorded only after a real play. A missing clip
                                // leaves the cooldown untouched, so the next call in the trigger
                                // window tries again.
                                m_AudioSource.PlayOneShot(m_AnimAudioClips[audioIdx]);
                                m_AnimLatestPlayAudioTime[animName] = TimeNow;
                            }
                            else
                            {
                                // Reached when the slot's clip has not loaded yet, failed to load,
                                // or was dropped because sound was muted.
                                m_Log.ErrorFormat("AnimationAudioManager: UpdateaAnimAudio for cvsid:{0} ,audioIdx:{1},animName{2}, cipname{3}"
                                                                                       , m_Character.CsvId, audioIdx, animName, animState.name);
                            }
                        }
                       

                    }
                }

            }

            return;
        }

        /// <summary>
        /// Picks one entry of info by weight and turns it into a clip slot plus optional random
        /// volume and pitch. Returns true whenever info has any entries, even if the chosen path
        /// has no slot; in that case audioIdx stays -1. pitch is only written when PitchRandom is
        /// set, so callers pass it in as -1.
        /// </summary>
        public bool GetPlayeAudioIdx(AnimationAudioControl.AnimationAudioInfo123 info, ref int audioIdx, ref float volume, ref float pitch)
        {
            audioIdx = -1;
            volume = -1;

            int typeCot = info.AudioInfos.Length;
            int selectedAudioIdx = -1;
            if (typeCot > 0)
            {
                selectedAudioIdx = SelectAudio(info);
                // SelectAudio returns a valid index here because the array is known to be
                // non-empty.
                string pathTemp = info.AudioInfos[selectedAudioIdx].AudioPath;

                if (m_AudioNameDict.ContainsKey(pathTemp))
                {
                    if (info.AudioInfos[selectedAudioIdx].VolumeRandom)
                    {
                        float minvolume = info.AudioInfos[selectedAudioIdx].MinVolume;
                        float maxvolume = info.AudioInfos[selectedAudioIdx].MaxVolume;
                        volume = UnityEngine.Random.RandomRange(minvolume, maxvolume);
                    }

                    if (info.AudioInfos[selectedAudioIdx].PitchRandom)
                    {
                        float minpitch = info.AudioInfos[selectedAudioIdx].MinPitch;
                        float maxpitch = info.AudioInfos[selectedAudioIdx].MaxPitch;
                        pitch = UnityEngine.Random.RandomRange(minpitch, maxpitch);
                    }

                    // Only paths that received a slot in SetCharacter resolve; the fifth distinct
                    // path onwards never does.
                    audioIdx = m_AudioNameDict[pathTemp];
                }

                return true;
            }


            return false;
        }

        // 根据概率选择一个音效
        public int SelectAudio(AnimationAudioControl.AnimationAudioInfo123 info)
        {
            // Weighted pick: builds cumulative probabilities and returns the first index whose
            // running total reaches a random value in [0, 1]. Returns -1 for no entries and 0 for
            // one entry without drawing a random value.
            int selectedAudioIdx = -1;
            if (info.AudioInfos.Length > 0)
            {
                if (info.AudioInfos.Length == 1)
                    return 0;
                else
                {
                    // Example: probabilities 0.2, 0.3, 0.5 give 0.2, 0.5, 1.0; a draw of 0.35
                    // selects index 1.
                    float[] probablityDis = new float[info.AudioInfos.Length];         // 概率的分布
                    probablityDis[0] = info.AudioInfos[0].Probability;
                    float probablitySum = probablityDis[0];
                    for (int n = 1; n < info.AudioInfos.Length; ++n)
                    {
                        probablityDis[n] = probablityDis[n - 1] + info.AudioInfos[n].Probability;
                        probablitySum += info.AudioInfos[n].Probability;
                    }

                    float probablityRan = UnityEngine.Random.RandomRange(0, 1f);

                    for (int j = 0; j < info.AudioInfos.Length; ++j)
                    {
                        if (probablityDis[j] >= probablityRan)
                        {
                            selectedAudioIdx = j;
                            break;
                        }
                        // Each entry that falls short adds one, so if the totals never reach the
                        // draw (weights summing below 1), the loop ends on the last index.
                        selectedAudioIdx++;
                    }

                    if (selectedAudioIdx >= info.AudioInfos.Length)    // 容错，防止策划出现为0的情况
                    {
                        selectedAudioIdx = info.AudioInfos.Length - 1;
                    }
                }

            }

            return selectedAudioIdx;
        }

    }
}
