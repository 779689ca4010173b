/*
 * Keeps a table of effect definitions read from config/effect.xml and a table of running effects
 * keyed by small integer handles, all reached through the static Instance. LoadData must run
 * first, because every PlayEffect, PlayUIEffect and PlayBombEffect overload looks its config id up
 * in that table. Each overload then takes a free handle from GetID, builds an Effect, loads it
 * from the definition, stores it and returns the handle, or returns -1 on failure. Update reaps
 * effects that report Dead, times out the two UI success effects and updates the rest. Callers can
 * stop effects early by handle or by character id.
 */
using log4net;
using Mono.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using UnityEngine;

namespace Game
{
    class EffectManager
    {
        /// <summary>
        /// Config effect ids: values like these go in the id parameter of the Play methods and are
        /// looked up in m_EffectDatas. The handles those methods return are a separate number
        /// space.
        /// </summary>
        public const int TouchEffectId = 10001;
        public const int SelectFriendEffect = 10002;
        public const int SelectEnemyEffect = 10003;
        public const int LevelUpEffect = 12002;
        public const int TaskCompleteEffectId = 19013;
        public const int PickPackEffectId = 19015;
        public const int NoviceHelpEffectId = 17003;
        public const int NoviceHelpMonsterFingerEffectId = 1003;
        public const int NoviceHelpMonsterArrowEffectId = 17003;
        public const int LotteryEffectId = 19032;
        public const int LotteryPayEffectId = 19043;
        public const int BossWarningEffectId = 12009;
        public const int PetDisappearEffectId = 19044;
        public const int PowerUpEffectId = 19063;
        /// <summary>
        /// Every Play method returns this on failure. GetID only hands out handles from zero
        /// upward, so -1 cannot clash with a live handle.
        /// </summary>
        public const int PlayEffectFailed = -1;
        static readonly ILog m_Log = LogManager.GetLogger(typeof(EffectManager));
        public static int[,] CreatePlayerEffect =
        {
            { 0, 0 },
            { 12019, 12020 },
            { 49008, 49007 },
            { 12018, 14007 }
        };

        /// <summary>
        /// Only None is tested in this class. It makes every Play method return -1, while All and
        /// NotSkill let playback go ahead here.
        /// </summary>
        public enum EffectLevel
        {
            All = 0,
            NotSkill,
            None
        }

        public EffectLevel Level { get; set; }

        public static int ErrorEffectId
        {
            get { return PlayEffectFailed; }
        }

        /// <summary>
        /// Returns the definition table itself rather than a copy, so changes made through it
        /// affect later Play lookups.
        /// </summary>
        public Dictionary<int, EffectData> EffectDatas
        {
            get
            {
                return m_EffectDatas;
            }
        }

        /// <summary>
        /// Maps a config id to its definition and is filled by LoadData. When an id repeats, the
        /// first entry read is kept.
        /// </summary>
        private Dictionary<int, EffectData> m_EffectDatas = new Dictionary<int, EffectData>();
        /// <summary>
        /// Maps a handle from GetID to its running effect. An entry stays until Update finds it
        /// Dead, a Stop method removes it, or Release clears the table.
        /// </summary>
        private Dictionary<int, Effect> m_Effects = new Dictionary<int, Effect>();

        /// <summary>
        /// Scratch list for Update. Handles of dead effects are gathered here and removed after the
        /// loop, because removing from m_Effects while enumerating it would throw
        /// InvalidOperationException.
        /// </summary>
        private List<int> RemoveEffectList = new List<int>();
        public EffectManager()
        {}
        /// <summary>
        /// Destroys every running effect and empties m_Effects. The loaded definitions are kept, so
        /// playback can resume without calling LoadData again.
        /// </summary>
        public void Release()
        {
            foreach (var item in m_Effects)
            {
                if (item.Value != null)
                {
                    item.Value.Destroy();
                }
            }
            m_Effects.Clear();
        }

        public bool LoadData()
        {
            // Clearing first means a missing file leaves the table empty instead of holding stale
            // definitions.
            m_EffectDatas.Clear();
            // The existence check uses the resolved path, while the content is read through
            // ResourceManager.LoadXMLString with the relative name.
            string path = ResourceManager.GetPath("config/effect.xml");
            if (!File.Exists(path))
            {
                return false;
            }
            Mono.Xml.SecurityParser parser = new Mono.Xml.SecurityParser();
            parser.LoadXml(ResourceManager.Instance.LoadXMLString("config/effect.xml"));
            SecurityElement root = parser.ToXml();
            foreach (SecurityElement item in root.Children)
            {
                // Only direct children tagged Effect are read; any other tag is skipped.
                if (item.Tag == "Effect")
                {
                    EffectData data = new EffectData();
                    // An entry whose Load returns false is dropped without a log.
                    if (data.Load(item))
                    {
                        // A repeated Id keeps the first definition, and later duplicates are
                        // ignored silently.
                        if (!m_EffectDatas.ContainsKey(data.Id))
                        {
                            m_EffectDatas.Add(data.Id, data);
                        }
                    }
                }
            }
            // True only means the file existed and was parsed, even if no entry was accepted.
            return true;
        }

        public int PlayEffect(int id, uint casterId, uint targetId)
        {
            return PlayEffect(id, casterId, targetId, 1.0f);
        }

        /// <summary>
        /// Uses the caster as its own target.
        /// </summary>
        public int PlayEffect(int id, uint casterId) { return PlayEffect(id, casterId, casterId); }

        /// <summary>
        /// Uses the indexer, so an id that was never loaded throws KeyNotFoundException rather than
        /// returning null.
        /// </summary>
        public EffectData GetEffectData(int id)
        {
            EffectData data = m_EffectDatas[id];
            return data;
        }

        /// <summary>
        /// Core path that most wrappers reuse. It returns -1 when Level is None, when the id is
        /// unknown or maps to null, or when GetID finds no free handle. Otherwise it stores the new
        /// Effect under the handle, which is the key that GetEffect, IsEffectAlive and StopEffect
        /// take.
        /// </summary>
        public int PlayEffect(int id, uint casterId, uint targetId, float scale)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            // The handle is only chosen here and becomes taken at the Add below. Because GetID
            // checked that it was absent, that Add cannot throw for a duplicate key.
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.CasterId = casterId;
            effect.TargetId = targetId;
            effect.ScaleModify = scale;
            effect.Load(data);
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// Same checks as the core overload plus a null weapon check. The handle is written into
        /// weapon.m_iEffectId before Load, so the weapon carries the handle of its effect.
        /// </summary>
        public int PlayEffect(int id, uint casterId, uint targetId, float scale, FlyingWeapon weapon)
        {
            if (weapon == null)
            {
                return ErrorEffectId;
            }
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.CasterId = casterId;
            effect.TargetId = targetId;
            effect.ScaleModify = scale;
            effect.Flyweapon = weapon;
            weapon.m_iEffectId = idOut;
            effect.Load(data);
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// Plays with target id 0 and scale 1, then sets TargetPos and stores fMonsterAddValue in
        /// ExtInfo as a boxed float, which UITraceEffEnd later unboxes with a float cast.
        /// </summary>
        public int PlayEffect(int id, uint casterId, Vector3 targetPos, float fMonsterAddValue)
        {
            int iRet = this.PlayEffect(id, casterId, 0, 1.0f);
            if (EffectManager.PlayEffectFailed == iRet) return EffectManager.PlayEffectFailed;
            // Indexing by the handle is valid because the call above has just added an entry under
            // that key.
            m_Effects[iRet].TargetPos = targetPos;
            m_Effects[iRet].ExtInfo = fMonsterAddValue;
            return iRet;
        }

        /// <summary>
        /// With target id 0, this effect is matched by ShowCharacterEffect and
        /// StopEffectByCharacter only through its caster, or when a character id of 0 is passed.
        /// </summary>
        public int PlayEffect(int id, uint casterId, Vector3 targetPos)
        {
            int iRet = this.PlayEffect(id, casterId, 0, 1.0f);
            if (EffectManager.PlayEffectFailed == iRet) return EffectManager.PlayEffectFailed;
            m_Effects[iRet].TargetPos = targetPos;
            return iRet;
        }
        public int PlayEffect(int id, uint casterId, uint targetId, Vector3 targetPos)
        {
            int iRet = this.PlayEffect(id, casterId, targetId, 1.0f);
            if (EffectManager.PlayEffectFailed == iRet) return EffectManager.PlayEffectFailed;
            m_Effects[iRet].TargetPos = targetPos;
            return iRet;
        }
        /// <summary>
        /// Like the overload above, but passes the caller's scale instead of 1.0.
        /// </summary>
        public int PlayEffect(int id, uint casterId, uint targetId, Vector3 targetPos, float scale)
        {
            int iRet = this.PlayEffect(id, casterId, targetId, scale);
            if (EffectManager.PlayEffectFailed == iRet) return EffectManager.PlayEffectFailed;
            m_Effects[iRet].TargetPos = targetPos;
            return iRet;
        }
        /// <summary>
        /// Attaches the effect to a Transform. Unlike the id-based overloads, no caster, target or
        /// scale is assigned, so the effect keeps whatever defaults Effect has.
        /// </summary>
        public int PlayEffect(int id, Transform transTarget)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.Load(data);
            effect.TargetTransform = transTarget;
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// True while the handle is in m_Effects. GetID reuses handles, so after an effect ends,
        /// its old handle can report a newer effect as alive.
        /// </summary>
        public bool IsEffectAlive(int id)
        {
            return m_Effects.ContainsKey(id);
        }

        /// <summary>
        /// Same as the Transform overload, then passes the caller's life and fade-out time to
        /// SetParam after Load.
        /// </summary>
        public int PlayEffect(int id, Transform transTarget, float life, float fadeOutTime)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.Load(data);
            effect.TargetTransform = transTarget;
            effect.SetParam(life, fadeOutTime);
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// Places a UI effect at uiPosition. TargetPos is set before Load here, and no caster or
        /// target is assigned.
        /// </summary>
        public int PlayUIEffect(int id, Vector3 uiPosition)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.TargetPos = uiPosition;
            effect.Load(data);
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// Wrapper for an effect carried by a weapon, with target id 0. A null weapon returns -1
        /// here, and the callee would also return -1 for it.
        /// </summary>
        public int PlayEffect(int id, uint casterId, FlyingWeapon weapon, float scale)
        {
            if (weapon == null)
            {
                return ErrorEffectId;
            }
            int effectId = PlayEffect(id, casterId, 0, scale, weapon);
            if (effectId == ErrorEffectId)
            {
                return ErrorEffectId;
            }
            return effectId;
        }

        /// <summary>
        /// Variant carried by a skill: the target id is fixed at 0 and the skill is stored in
        /// FlySkill.
        /// </summary>
        public int PlayEffect(int id, uint casterId, Skill skill, float scale)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.CasterId = casterId;
            effect.TargetId = 0;
            effect.ScaleModify = scale;
            effect.FlySkill = skill;
            effect.Load(data);
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// Position-based effect with no caster or target, played at scale 1, marked IsBomb and
        /// given the requested facing.
        /// </summary>
        public int PlayBombEffect(int id, bool bFaceRight, Vector3 targetPos, float life, float fadeOutTime)
        {
            if (Level == EffectLevel.None)
            {
                return ErrorEffectId;
            }
            if (!m_EffectDatas.ContainsKey(id))
            {
                return ErrorEffectId;
            }
            EffectData data = m_EffectDatas[id];
            if (data == null)
            {
                return ErrorEffectId;
            }
            int idOut = GetID();
            if (idOut == ErrorEffectId)
            {
                return idOut;
            }
            Effect effect = new Effect();
            effect.CasterId = 0;
            effect.TargetId = 0;
            effect.ScaleModify = 1.0f;
            effect.TargetPos = targetPos;
            effect.FaceRight = bFaceRight;
            effect.IsBomb = true;
            effect.Load(data);
            // Life 0 marks an endless definition (see StopInfiniteEffect), so only those take the
            // caller's life and fade-out. For example, Life 0 with life 1.5 calls SetParam(1.5,
            // fadeOutTime), while a definition with Life 2 ignores both arguments.
            if (data.Life == 0)
            {
                effect.SetParam(life, fadeOutTime);
            }
            m_Effects.Add(idOut, effect);
            return idOut;
        }

        /// <summary>
        /// 获取特效对象
        /// </summary>
        public Effect GetEffect(int id)
        {
            // Returns null for a handle that is unknown or has already been reaped.
            Effect effect = null;
            if (m_Effects.TryGetValue(id, out effect))
            {
                return effect;
            }
            return null;
        }

        /// <summary>
        /// 停止播放特效
        /// </summary>
        public void StopEffect(int id)
        {
            Effect effect = null;
            if (m_Effects.TryGetValue(id, out effect))
            {
                // Destroy runs before the entry is removed. Because of the TryGetValue guard,
                // stopping the same handle a second time does nothing.
                effect.Destroy();
                m_Effects.Remove(id);
            }
        }

        /// <summary>
        /// 停止播放特效，仅当特效无限循环时才有作用
        /// </summary>
        public void StopInfiniteEffect(int id)
        {
            Effect effect = null;
            if (m_Effects.TryGetValue(id, out effect))
            {
                // An effect with a finite life, or with null Data, is left running.
                if (effect.Data != null && effect.Data.Life == 0)
                {
                    effect.Destroy();
                    m_Effects.Remove(id);
                }
            }
        }

        public void SetSkillEffectState(int id,Skill skill)
        {
            Effect effect = null;
            if (m_Effects.TryGetValue(id, out effect))
            {
                // CanFollow is set to the inverse of the skill's EffectFollow flag. An unknown
                // handle does nothing, but a null skill throws once the handle is found.
                effect.CanFollow = !skill.Data.EffectFollow;
            }
        }

        /// <summary>
        /// Handle of the current guild fire UI effect, or -1 when there is none. Update stops it
        /// once more than 2 seconds have passed since m_GuildFireSuccessTime.
        /// </summary>
        private int m_GuildFireSuccessEffectId = -1;
        private float m_GuildFireSuccessTime = 0;
        public void PlayGuildFireSuccessEffect()
        {
            // Stopping first keeps at most one such effect alive. If PlayUIEffect fails, the field
            // becomes -1 and Update skips the timer.
            StopGuildFirpSuccessEffect();
            m_GuildFireSuccessEffectId = PlayUIEffect(19037, new Vector3(0, 0, 0));
            m_GuildFireSuccessTime = Time.time;
        }

        public void StopGuildFirpSuccessEffect()
        {
            if (m_GuildFireSuccessEffectId != -1)
            {
                StopEffect(m_GuildFireSuccessEffectId);
                m_GuildFireSuccessEffectId = -1;
            }
        }

        /// <summary>
        /// Same one-at-a-time, 2-second pattern as the guild fire effect above.
        /// </summary>
        int m_OpSuccessEffectID = -1;
        private float m_OpSuccessEffectTime = 0;
        public void PlayOpSuccessEffect()
        {
            StopOpSuccessEffect();
            m_OpSuccessEffectID = PlayUIEffect(14008, new Vector3(0, 0, -100));
            m_OpSuccessEffectTime = Time.time;
        }

        public void StopOpSuccessEffect()
        {
            if (m_OpSuccessEffectID != -1)
            {
                StopEffect(m_OpSuccessEffectID);
                m_OpSuccessEffectID = -1;
            }
        }

        public void Update()
        {
            // Dead effects are destroyed here but removed only after the loop, through
            // RemoveEffectList.
            foreach (var effect in m_Effects)
            {
                if (effect.Value.Dead)
                {
                    RemoveEffectList.Add(effect.Key);
                    effect.Value.Destroy();
                }
            }
            // Timed UI effects: one played at time 10.0 is stopped by the first Update in which
            // Time.time is past 12.0.
            if (m_OpSuccessEffectID != -1)
            {
                if (Time.time - m_OpSuccessEffectTime > 2)
                {
                    StopOpSuccessEffect();
                }
            }

            if (m_GuildFireSuccessEffectId != -1)
            {
                if (Time.time - m_GuildFireSuccessTime > 2)
                {
                    StopGuildFirpSuccessEffect();
                }
            }
            // Removal happens here, outside any enumeration of m_Effects.
            foreach (var effectId in RemoveEffectList)
            {
                m_Effects.Remove(effectId);
            }
            RemoveEffectList.Clear();
            // Only effects still in the table get Update, so an effect destroyed in this pass is
            // not updated afterwards.
            foreach (var effect in m_Effects)
            {
                effect.Value.Update();
            }
        }

        /// <summary>
        /// Matches on either caster or target id, so an effect linking two characters is hidden or
        /// shown along with either of them.
        /// </summary>
        public void ShowCharacterEffect(uint characterId, bool visible)
        {
            foreach (var effect in m_Effects)
            {
                if (effect.Value != null)
                {
                    if (effect.Value.CasterId == characterId || effect.Value.TargetId == characterId)
                    {
                        effect.Value.SetVisibel(visible);
                    }
                }
            }
        }

        public void StopEffectByCharacter(uint characterId)
        {
            // Handles are collected first because StopEffect removes entries from m_Effects, which
            // would break an enumeration still in progress.
            List<int> effectIds = new List<int>();
            foreach (var effect in m_Effects)
            {
                if (effect.Value != null)
                {
                    if (effect.Value.CasterId == characterId || effect.Value.TargetId == characterId)
                    {
                        effectIds.Add(effect.Key);
                    }
                }
            }
            foreach (var t in effectIds)
            {
                StopEffect(t);
            }
        }

        #region 声音特效
        /// <summary>
        /// Each of these wrappers passes a trigger number to PlayRoleVoiceEffect, which resolves it
        /// to a voice effect id for the player's profession.
        /// </summary>
        public void PlayFightSucceedVoiceEffect()
        {
            PlayRoleVoiceEffect(9);
        }
        public void PlayFightFailedVoiceEffect()
        {
            PlayRoleVoiceEffect(10);
        }

        public void PlaySpecialFightSucceedVoiceEffect()
        {
            PlayRoleVoiceEffect(14);
        }

        public void PlayStrengthSucceedVoiceEffect()
        {
            PlayRoleVoiceEffect(13);
        }


        /// <summary>
        /// Uses trigger 15 and plays at a position, with the player as caster and target id 0.
        /// </summary>
        public void PlayStoryLineVoiceEffect(Vector3 targetPos)
        {
            int voiceEffectId = GetRandomProfessionVoiceEffectID(15);
            PlayEffect(voiceEffectId, PlayerRole.Instance.Id, new Vector3(targetPos.x, targetPos.y, targetPos.z));
            return;
        }

        /// <summary>
        /// The player is both caster and target. A resolved id of 0 is still passed on and gives -1
        /// unless effect.xml defines id 0.
        /// </summary>
        public void PlayRoleVoiceEffect(int trigger)
        {
            int voiceEffectId = GetRandomProfessionVoiceEffectID(trigger);
            PlayEffect(voiceEffectId, PlayerRole.Instance.Id, PlayerRole.Instance.Id);
        }

        /// <summary>
        /// Returns 0 when the trigger has no data, when the profession is not 1 to 4, or when that
        /// profession's list is empty. Otherwise it returns one entry of the list.
        /// </summary>
        private int GetRandomProfessionVoiceEffectID(int trigger)
        {
            DataVoice data = DataVoiceManager.Instance.GetDataByTrigger(trigger);
            if (data == null)
            {
                return 0;
            }

            List<int> proArray = new List<int>();
            if (PlayerRole.Instance.Profession == 1)
            {
                proArray = new List<int>(data.Pro1.ToArray());
            }
            else if (PlayerRole.Instance.Profession == 2)
            {
                proArray = new List<int>(data.Pro2.ToArray());
            }
            else if (PlayerRole.Instance.Profession == 3)
            {
                proArray = new List<int>(data.Pro3.ToArray());
            }
            else if (PlayerRole.Instance.Profession == 4)
            {
                proArray = new List<int>(data.Pro4.ToArray());
            }
            if (proArray.Count == 0)
            {
                return 0;
            }
            if (proArray.Count == 1)
            {
                return proArray[0];
            }
            // Unity's integer Random.Range excludes its maximum, so with 3 entries the index is 0,
            // 1 or 2.
            return proArray[UnityEngine.Random.Range(0, proArray.Count)];
        }
        #endregion
        /// <summary>
        /// Last handle given out; the next search starts just after it.
        /// </summary>
        private int m_ID = 0;
        /// <summary>
        /// Walks the ring of handles 0 to MaxEffectNum-1, starting after m_ID and wrapping once,
        /// and returns the first handle not in m_Effects. With MaxEffectNum 4 and m_ID 2, it tests
        /// 3, then 4 wraps to 0, then 1. It stops on reaching 2 without testing it, logs, and
        /// returns -1 if none was free.
        /// </summary>
        private int GetID()
        {
            for (int i = (m_ID + 1) % UserConfig.Instance.MaxEffectNum; i != m_ID; i += 1)
            {
                if (i >= UserConfig.Instance.MaxEffectNum)
                {
                    i = i % UserConfig.Instance.MaxEffectNum;
                    if (i == m_ID)
                    {
                        break;
                    }
                }
                if (!m_Effects.ContainsKey(i))
                {
                    m_ID = i;
                    return i;
                }
            }
            m_Log.InfoFormat("EffectManager GetID() ERROR!");
            return ErrorEffectId;
        }

        //播放效果接口特殊处理
        public void UITraceEffEnd(Effect efft)
        {
            // Acts only for definition id 12013 with a non-null ExtInfo. ExtInfo must hold a boxed
            // float, as stored by the Vector3-and-float PlayEffect overload; anything else makes
            // the cast throw, and the exception is logged instead of propagated.
            if (efft.Data.Id == 12013 && efft.ExtInfo != null)
            {
                try
                {
                    float iVal = (float)efft.ExtInfo;
                    Game.UI.DlgBase<Game.UI.DlgMe, DlgMeBehaviour>.singleton.PlayDevAddEffect(iVal);
                }
                catch (System.Exception ex)
                {
                    m_Log.Error(ex.ToString());
                }
            }
        }


        /// <summary>
        /// Created when the type initializes; Instance always returns this one object.
        /// </summary>
        private static readonly EffectManager instance = new EffectManager();
        public static EffectManager Instance
        {
            get { return EffectManager.instance; }
        }
    }
}
