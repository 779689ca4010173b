/*
 * Runs a character's death state. OnStart plays the dead animation, hides the "shadow" child and
 * head info, plays a death sound unless Already is set, and raises death-dialog flags when the
 * character is the role. For monsters it also sets the disappear delay, plays death effects and
 * updates kill and magic bookkeeping. OnUpdate waits DeadDisappareTime seconds after the recorded
 * start, then either clears the role's dead-dialog flag or hides the monster and queues its id for
 * deletion. OnEnd restores what OnStart and OnUpdate hid.
 */
using System;
using UnityEngine;
using Game.Logic;

namespace Game
{
    class DeadWork : Work
    {
        /// <summary>
        /// Delay in seconds before the timeout in OnUpdate fires; a monster's data can overwrite it
        /// in OnStart, and the new value stays on this instance.
        /// </summary>
        public float DeadDisappareTime = 3;
        /// <summary>
        /// Zero means no timeout is pending; OnStart sets it and OnUpdate clears it once the
        /// timeout fires.
        /// </summary>
        private float m_StartTime = 0.0f;
        public bool Already
        {
            get;
            set;
        }

        public override WorkType GetWorkType()
        {
            return WorkType.Dead;
        }

        protected override void OnStart()
        {
            Character.AnimationMgr.StopAnimation();
            Character.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Dead, AnimationManager.AnimationPriority.Highest, WrapMode.ClampForever, false, 1f, Already ? 1 : 0);
            if (Character.Object != null)
            {
                Transform tran = Character.Object.transform.FindChild("shadow");
                if (tran != null)
                    tran.gameObject.SetActive(false);
            }
            Character.ShowHeadInfo = false;
            // Sounds are skipped when Already is set, so a character marked as already dead does
            // not replay its death sound.
            if (!Already)
            {
                if (Character.IsMonster())
                {
                    Monster monster = Character as Monster;
                    if (monster != null)
                        monster.PlayDeadSound();
                }
                else if (Character.IsPlayer())
                {
                    Player player = Character as Player;
                    if (player != null)
                        player.PlayDeadSound();
                }
            }

            if (Character.IsRole())
            {
                Ectype.Instance.m_bShowingDeadDlg = true;
                //世界BOSS
                if (WorldBossManager.Instance.m_bInWorldBoss)
                {
                    WorldBossManager.Instance.m_bShowReliveDlg = true;
                }
                //公会BOSS
                if (GuildBossManager.Instance.m_bInGuildBoss)
                {
                    GuildBossManager.Instance.m_bShowReliveDlg = true;
                }
            }
            if (Character.IsMonster())
            {
                Monster tmpMonster = Character as Monster;
                // DisappearTime is scaled by 0.001, so 2500 gives a 2.5 second delay; zero keeps
                // the current value, 3 by default.
                DeadDisappareTime = tmpMonster.Data.DisappearTime != 0 ? tmpMonster.Data.DisappearTime * 0.001f : DeadDisappareTime;

                if (tmpMonster.Data.DeathEffect != 0)
                {
                    EffectManager.Instance.PlayEffect(tmpMonster.Data.DeathEffect, Character.Id, Character.Pos);
                }

                if (Ectype.Instance.m_bSingleEctype && SingleEctype.Instance.m_EctypeType == EctypeType.TimeLimit)
                {
                    SingleEctype.Instance.m_nKillCount += 1;
                }

                if (GameConfig.Instance.DevTraceUI && Ectype.Instance.IsNormalEctype() && PlayerRole.Instance.DevilUnLock && !PlayerRole.Instance.m_BeDevil)
                {
                    DataMonster dm = DataMonsterManager.Instance.GetDataByMonsterID(Character.CsvId);
                    float addMagic = dm.AddMagicByKilled;

                    // EffectParameter acts as a percentage bonus: with AddMagicByKilled 10 and
                    // parameter 20, addMagic becomes 10 * 1.2 = 12.
                    if (PlayerRole.Instance.CorpseDemonEffect.EffectType == (int)CorpseDemonCorrect.CollectCorpse)
                    {
                        addMagic *= 1 + PlayerRole.Instance.CorpseDemonEffect.EffectParameter * 0.01f;
                    }

                    EffectManager.Instance.PlayEffect(12013, Character.Id, Character.Pos, addMagic);
                }
            }
            
            // Set last, so OnUpdate starts counting from the end of the start work.
            m_StartTime = Time.time;
        }

        protected override void OnEnd()
        {
            if (Character.Object != null)
            {
                Transform tran = Character.Object.transform.FindChild("shadow");
                if (tran != null)
                    tran.gameObject.SetActive(true);
                if (Character.Object != null && !Character.Object.activeSelf)
                {
                    // Reactivates a monster object that OnUpdate hid when the delay ran out.
                    Character.Object.SetActive(true);
                    Character.ShowHeadInfo = true;
                }
            }
            // Head info is restored even when Character.Object is null.
            Character.ShowHeadInfo = true;
        }

        protected override void OnUpdate()
        {
            // For the role, the dead-dialog flag is cleared only outside the listed modes; inside
            // any of them it stays true after the timeout.
            if (m_StartTime != 0 && Time.time - m_StartTime > DeadDisappareTime && Character.IsRole())
            {
                // Zeroing the start time makes the timeout act once per OnStart.
                m_StartTime = 0.0f;
                if (!WorldBossManager.Instance.m_bInWorldBoss &&
                    !GuildBossManager.Instance.m_bInGuildBoss &&
                   !EndlessTower.Instance.InTower &&
                   !OfflineArena.Instance.m_bInOfflineArena &&
                   !GuildBattleArena.Instance.m_bInGuildBattleArena &&
					!OnlineArena.Instance.m_bInOnlineArena &&
                    !Echochrome.Instance.m_bInEchochrome &&
                    !Plunder.Instance.m_bInPlunder)
                    Ectype.Instance.m_bShowingDeadDlg = false;
            }
            else if (m_StartTime != 0 && Time.time - m_StartTime > DeadDisappareTime && Character.IsMonster())
            {
                m_StartTime = 0.0f;
                if (Character.Object != null)
                    Character.Object.SetActive(false);

                Character.ShowHeadInfo = false;

                // The monster is only queued here; CharacterManager does the removal from
                // DeleteMonsters.
                CharacterManager.Instance.DeleteMonsters.Add(Character.Id);
            }
        }
    }
}
