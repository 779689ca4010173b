/*
 * Drives the arena's ready/fight text and its countdown number for offline arena, Echochrome,
 * plunder, online arena and guild battle arena. Update refreshes at most twice per second. In each
 * active mode, the prepare stage shows "Ready" while at least one second remains and "Fight" below
 * that. The action stage clears that text and shows the remaining seconds rounded up. OnShow
 * clears both labels and primes the timer so the first Update refreshes at once.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;

namespace Game.UI
{
    public class DlgArenaCountdown : DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>
    {
        /// <summary>
        /// Seconds since the last refresh; compared against 0.5.
        /// </summary>
        private float m_fDeltaTime;

        public override string fileName
        {
            get
            {
                return "DlgArenaCountdown.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Countdown.SetText(string.Empty);
            uiBehaviour.m_Label_ReadyGo.SetText(string.Empty);
            // Starting above 0.5 makes the first Update after showing refresh right away.
            m_fDeltaTime = 1f;
        }

        public override void Update()
        {
            m_fDeltaTime += Time.deltaTime;
            if (m_fDeltaTime < 0.5f) return;
            // The timer restarts at 0 rather than subtracting 0.5, so time beyond the threshold is
            // dropped.
            m_fDeltaTime = 0;

            // The offline arena, Echochrome and plunder checks are independent ifs, so if several
            // flags are set, a later mode overwrites the earlier text in the same tick.
            if (Logic.OfflineArena.Instance.m_bInOfflineArena)
            {
                if (Logic.OfflineArena.Instance.m_CurrArenaMode == Logic.OfflineArena.ArenaMode.PrepareStage)
                {
                    if (Logic.OfflineArena.Instance.m_LeftTime >= 1)
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Ready");
                    }
                    else
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Fight");
                    }
                }
                else if (Logic.OfflineArena.Instance.m_CurrArenaMode == Logic.OfflineArena.ArenaMode.ActionStage)
                {
                    uiBehaviour.m_Label_ReadyGo.SetText("");

                    // Rounds up so the number reaches 0 only when time is gone. For example, 2.3 s
                    // left shows 3, and 0.4 s shows 1.
                    int sec = (int)Math.Ceiling(Logic.OfflineArena.Instance.m_LeftTime);
                    uiBehaviour.m_Label_Countdown.SetText(sec.ToString());
                }
            }

            if (Logic.Echochrome.Instance.m_bInEchochrome)
            {
                if (Logic.Echochrome.Instance.IsInPrepareStage())
                {
                    if (Logic.Echochrome.Instance.m_fLeftTime >= 1)
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Ready");
                    }
                    else
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Fight");
                    }
                }
                else if (Logic.Echochrome.Instance.IsInActionStage())
                {
                    uiBehaviour.m_Label_ReadyGo.SetText("");

                    int sec = (int)Math.Ceiling(Logic.Echochrome.Instance.m_fLeftTime);
                    uiBehaviour.m_Label_Countdown.SetText(sec.ToString());
                }
            }

            if (Logic.Plunder.Instance.m_bInPlunder)
            {
                if (Logic.Plunder.Instance.m_FightStage == Logic.Plunder.FightStage.PrepareStage)
                {
                    if (Logic.Plunder.Instance.m_fLeftTime >= 1)
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Ready");
                    }
                    else
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Fight");
                    }
                }
                else if (Logic.Plunder.Instance.m_FightStage == Logic.Plunder.FightStage.ActionStage)
                {
                    uiBehaviour.m_Label_ReadyGo.SetText(string.Empty);

                    int sec = (int)Math.Ceiling(Logic.Plunder.Instance.m_fLeftTime);
                    uiBehaviour.m_Label_Countdown.SetText(sec.ToString());
                }
                else
                {
                    // In any other plunder stage the countdown is cleared; the ready text is left
                    // as it was.
                    uiBehaviour.m_Label_Countdown.SetText(string.Empty);
                }
            }

            // Online arena and guild battle arena are exclusive: the guild battle branch is
            // checked only when the player is not in the online arena.
            if (Logic.OnlineArena.Instance.m_bInOnlineArena)
            {
                // Left time is read once and used by both the prepare and action branches.
                float LeftTime = Logic.OnlineArena.Instance.GetArenaLeftTime();

                if (Logic.OnlineArena.Instance.InPrepareStage())
                {
                    if (LeftTime >= 1)
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Ready");
                    }
                    else 
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Fight");
                    }
                }
                else if (Logic.OnlineArena.Instance.InActionStage())
                {
                    uiBehaviour.m_Label_ReadyGo.SetText("");

                    int sec = (int)Math.Ceiling(LeftTime);
                    uiBehaviour.m_Label_Countdown.SetText(sec.ToString());
                }
            }
            else if(Logic.GuildBattleArena.Instance.m_bInGuildBattleArena)
            {
                float LeftTime = Logic.GuildBattleArena.Instance.GetGuildBattleArenaLeftTime();

                if (Logic.GuildBattleArena.Instance.InPrepareStage())
                {
                    if (LeftTime >= 1)
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Ready");
                    }
                    else
                    {
                        uiBehaviour.m_Label_ReadyGo.SetText("Fight");
                    }
                }
                else if (Logic.GuildBattleArena.Instance.InActionStage())
                {
                    uiBehaviour.m_Label_ReadyGo.SetText("");

                    int sec = (int)Math.Ceiling(LeftTime);
                    uiBehaviour.m_Label_Countdown.SetText(sec.ToString());
                }
            }
        }
    }
}
