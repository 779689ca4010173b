/*
 * Wires two event panels to their layout controls and drives one of them. Each behaviour class
 * looks up its named controls once in Init and logs any that are missing. In production mode it
 * then replaces each missing control with a dummy from the UI factory, so later calls on those
 * fields do not meet null. DlgActMonsterInfo reads its labels and button through its behaviour,
 * which it relies on to have run Init before it refreshes or registers events. On show it fills
 * the score labels, Update swaps the week label's content every five seconds, and the buy button
 * opens the purchase dialog.
 */
using UnityEngine;
using Core;
using Platform;
using App.Configuration;
using Game.UI.UICommon;
using a;

    /// <summary>
    /// Only locates the close button and team list; it attaches no handlers of its own.
    /// </summary>
    public class DlgActivityTeamFindBehaviour : XUIPanel
    {
        public IXUIButton m_Button_Close;
        public IXUIList m_List_TeamFind;
        
        public override void Init()
        {
            base.Init();
            // Because of the as cast, a control that exists under this name but has another type
            // also ends up null and counts as missing.
            m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
            if (null == m_Button_Close)
            {
                UnityEngine.Debug.Log("Button_Close is null!");
            }
            m_List_TeamFind = FindUIObject("List_TeamFind") as IXUIList;
            if (null == m_List_TeamFind)
            {
                UnityEngine.Debug.Log("List_TeamFind is null!");
            }
            // Outside production mode, missing controls stay null and are only logged, so any code
            // touching them can fail there.
            if (ServiceLocator<UIFactory>.Instance().IsProductionMode())
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Touches only fields that are still null, so controls found in Init are kept and a second
        /// call changes nothing.
        /// </summary>
        public void HandleNullException()
        {
            if (null == m_Button_Close)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityTeamFind : Button_Close------ is null. ");
                m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUIButton") as IXUIButton;
            }
            if (null == m_List_TeamFind)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityTeamFind : List_TeamFind------ is null. ");
                m_List_TeamFind = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUIList") as IXUIList;
            }
        }
    }
namespace Game.UI
{
    public class DlgActMonsterInfo : DlgBase<DlgActMonsterInfo, DlgActMonsterInfoBehaviour>
    {
        public override string fileName{get {return "ActivityPanel/DlgActMonsterInfo";}}

        /// <summary>
        /// True means the week label shows the week's top score; false means it shows the player's
        /// own rank.
        /// </summary>
        bool _ShowRank = true;
        private const float _SwitchRankInterval = 5.0f;
        /// <summary>
        /// Measured on the Time.time clock and starting at zero, so if more than five seconds have
        /// passed since the game started, the first Update flips _ShowRank at once and the rank
        /// shows first.
        /// </summary>
        private float _lastSwitchTime = 0;

        public override void Update()
        {
            // The test is strictly greater than, so after a switch at 10.0 nothing happens at
            // 15.0, and the next Update after that triggers the switch; the real period is
            // therefore slightly over five seconds and depends on how often Update runs.
            if (Time.time - _lastSwitchTime > _SwitchRankInterval)
            {
                _ShowRank = !_ShowRank;
                _lastSwitchTime = Time.time;
                Refresh();
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// The all-time and today labels always show their top scores, while the week label's
        /// content depends on _ShowRank.
        /// </summary>
        protected override void OnRefresh()
        {
            this.uiBehaviour.m_Label_ScoreFirst.SetText(ScoreManager.Instance().getTotalHistoryRankFirstScore().ToString());
            this.uiBehaviour.m_Label_ScoreToday.SetText(ScoreManager.Instance().getTodayRankFirstScore().ToString());
            if (_ShowRank)
            {
                this.uiBehaviour.m_Label_ScoreWeek.SetText(ScoreManager.Instance().getWeekRankFirstScore().ToString());
            }
            else
            {
                int ranknum = ScoreManager.Instance().getMyRankNum();
                // A rank of zero is treated as not ranked and shows the separate "none" text
                // instead of "rank 0".
                if (ranknum != 0)
                {
                    // The localized description is used as the format string, with the player's
                    // rank as its argument.
                    this.uiBehaviour.m_Label_ScoreWeek.SetText(string.Format(TextLocalizer.Instance().getText(LocalString.ActMonster_HistoryRank_Des), ScoreManager.Instance().getMyRankNum()));
                }
                else
                {
                    this.uiBehaviour.m_Label_ScoreWeek.SetText(string.Format(TextLocalizer.Instance().getText(LocalString.ActMonster_HistoryRank_None)));
                }
            }
        }

        public override void RegisterEvent()
        {
            // In production mode m_Button_Buy is never null here, because a dummy button stands in
            // for a missing one.
            uiBehaviour.m_Button_Buy.RegisterClickEventHandler(OnClickButtonBuy);
        }

        bool OnClickButtonBuy(IXUIButton go)
        {
            // Opens the purchase dialog through its singleton.
            DlgBase<DlgActivityMonsterBuy, DlgActivityMonsterBuyBehaviour>.singleton.SetVisible(true);
            return true;
        }
    }
}
    /// <summary>
    /// Holds the monster-info controls that DlgActMonsterInfo reads and writes.
    /// </summary>
    public class DlgActMonsterInfoBehaviour : XUIPanel
    {
        public IXUIButton m_Button_Buy;
        public IXUILabel m_Label_ScoreWeek;
        public IXUILabel m_Label_ScoreToday;
        public IXUILabel m_Label_ScoreFirst;
        
        public override void Init()
        {
            base.Init();
            m_Button_Buy = FindUIObject("Button_Buy") as IXUIButton;
            if (null == m_Button_Buy)
            {
                UnityEngine.Debug.Log("Button_Buy is null!");
            }
            m_Label_ScoreWeek = FindUIObject("Label_ScoreWeek") as IXUILabel;
            if (null == m_Label_ScoreWeek)
            {
                UnityEngine.Debug.Log("Label_ScoreWeek is null!");
            }
            m_Label_ScoreToday = FindUIObject("Label_ScoreToday") as IXUILabel;
            if (null == m_Label_ScoreToday)
            {
                UnityEngine.Debug.Log("Label_ScoreToday is null!");
            }
            m_Label_ScoreFirst = FindUIObject("Label_ScoreFirst") as IXUILabel;
            if (null == m_Label_ScoreFirst)
            {
                UnityEngine.Debug.Log("Label_ScoreFirst is null!");
            }
            if (ServiceLocator<UIFactory>.Instance().IsProductionMode())
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Each dummy is created with the type its field expects, so the as cast on the factory
        /// result matches that field's interface.
        /// </summary>
        public void HandleNullException()
        {
            if (null == m_Button_Buy)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActMonsterInfo : Button_Buy------ is null. ");
                m_Button_Buy = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUIButton") as IXUIButton;
            }
            if (null == m_Label_ScoreWeek)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActMonsterInfo : Label_ScoreWeek------ is null. ");
                m_Label_ScoreWeek = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUILabel") as IXUILabel;
            }
            if (null == m_Label_ScoreToday)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActMonsterInfo : Label_ScoreToday------ is null. ");
                m_Label_ScoreToday = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUILabel") as IXUILabel;
            }
            if (null == m_Label_ScoreFirst)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgActMonsterInfo : Label_ScoreFirst------ is null. ");
                m_Label_ScoreFirst = ServiceLocator<UIFactory>.Instance().CreateDummyObj("XUILabel") as IXUILabel;
            }
        }
    }
