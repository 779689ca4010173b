/*
 * Shows the player's arena portrait, level and name, then updates the health and energy bars every
 * frame. It also offers an auto-fight toggle that appears only in guild battles. ShowInfo must set
 * the player before the dialog becomes visible, because OnShow and Update read m_Player.
 */
using Game.UI.UICommon;
using Game.Common;
using Game.Data;

namespace Game.UI
{
    class DlgArenaMe : DlgBase<DlgArenaMe, DlgArenaMeBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgArenaMe.UI";
            }
        }

        /// <summary>
        /// Set only by ShowInfo; it must be assigned before showing.
        /// </summary>
        private Player m_Player;

        public override void Init()
        {
            m_BKRatio = 1f;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Auto.RegisterClickEventHandler(OnClickButtonAuto);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Lv.SetText("Lv " + m_Player.Level.ToString());
            uiBehaviour.m_Label_Name.SetText(m_Player.Name);
            uiBehaviour.m_Texture_Head.SetTexture(Define.PlayerHead[m_Player.Profession]);
            SetAutoButtonState();
        }

        /// <summary>
        /// Last health ratio drawn. In online or guild battle arenas the bar only moves down from
        /// this value.
        /// </summary>
        private float m_BKRatio = 1f;

        public override void Update()
        {
            if (IsVisible() && Prepared)
            {
                // When maximum health is 0 or less, the ratio becomes a full bar instead of
                // dividing by zero.
                float r = m_Player.HpMax > 0 ? m_Player.Hp / (float)m_Player.HpMax : 1f;
                
                if (Logic.OfflineArena.Instance.m_bInOfflineArena && Logic.OfflineArena.Instance.m_bArenaWin)
                {
                    // A won offline fight never draws less than 8% health.
                    if (r < 0.08f) r = 0.08f;
                }

                // In online or guild battle arenas, a higher ratio is ignored. For example, after
                // showing 0.5, a value of 0.6 leaves the bar at 0.5, while 0.4 updates it. Outside
                // those modes every value is drawn.
                if (!Logic.OnlineArena.Instance.m_bInOnlineArena || r <= m_BKRatio)
                {
                    if (!Logic.GuildBattleArena.Instance.m_bInGuildBattleArena || r <= m_BKRatio)
                    {
                        uiBehaviour.m_ProgressBar_HP.value = r;
                        m_BKRatio = r;
                    }
                }

                // Energy is scaled against 1000, so a magic value of 1000 fills the bar.
                float e = (float)m_Player.MagicValue / 1000.0f;
                uiBehaviour.m_ProgressBar_EXP.value = e;
            }
        }

        /// <summary>
        /// Does nothing unless the dialog is visible and prepared. It shows the button only in
        /// guild battles, with cancel or start text depending on whether auto-fight is running.
        /// </summary>
        public void SetAutoButtonState()
        {
            if (IsVisible() && Prepared)
            {
                if (Logic.GuildBattleArena.Instance.m_bInGuildBattleArena)
                {
                    uiBehaviour.m_Button_Auto.gameObject.SetActive(true);
                    if (Logic.FightAssistant.Instance.m_bStart)
                    {
                        uiBehaviour.m_Label_Auto.SetText(LocalString.Instance.Get("WorldBoss_Button_CancelAutoFight"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Auto.SetText(LocalString.Instance.Get("WorldBoss_Button_AutoFight"));
                    }
                }
                else
                {
                    uiBehaviour.m_Button_Auto.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Toggles the fight assistant. The button text is only set by SetAutoButtonState.
        /// </summary>
        public bool OnClickButtonAuto(IXUIButton iXUIButton)
        {
            if (!Logic.FightAssistant.Instance.m_bStart)
            {
                Logic.FightAssistant.Instance.StartManual();
            }
            else
            {
                Logic.FightAssistant.Instance.StopManual();
            }

            return true;
        }

        public void ShowInfo(Player p)
        {
            m_Player = p;
            SetVisible(true);
        }
    }
}
