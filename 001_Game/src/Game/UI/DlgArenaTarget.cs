/*
 * Shows an arena opponent's level, name, head picture, health and energy. ShowInfo stores the
 * player and shows the dialog, OnShow fills the fixed texts, and Update refreshes both bars every
 * frame while the dialog is open and prepared. m_BKRatio holds the last health ratio drawn; in
 * online and guild battle arenas it lets the bar fall but not rise.
 */
using UnityEngine;

namespace Game.UI
{
    // 在线挑战别人面板
    internal class DlgArenaTarget : DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgArenaTarget.UI";
            }
        }

        public override void Init()
        {
            // Starts the last drawn ratio at full, so the first reading at or below full is drawn.
            m_BKRatio = 1f;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        protected override void OnShow()
        {
            if (null != m_Player)
            {
                uiBehaviour.m_Label_Lv.SetText("Lv " + m_Player.Level.ToString());
                uiBehaviour.m_Label_Name.SetText(m_Player.Name);

                // The profession cast to int indexes Define.PlayerHead.
                uiBehaviour.m_Texture_Head.SetTexture(Game.Data.Define.PlayerHead[m_Player.Profession]);
            }
        }

        public override void Update()
        {
            if (IsVisible() && Prepared)
            {
                if (null != m_Player)
                {
                    // Hp
                    float fHpRatio = (m_Player.HpMax > 0) ? (m_Player.Hp / (float)m_Player.HpMax) : 1f;
                    // A zero HpMax counts as full health. In an offline arena not yet won, the bar
                    // never shows below 0.08, so 50 of 1000 (0.05) is drawn as 0.08.
                    if ((Logic.OfflineArena.Instance.m_bInOfflineArena && !Logic.OfflineArena.Instance.m_bArenaWin) && (fHpRatio < 0.08f))
                    {
                        fHpRatio = 0.08f;
                    }
                    // In online or guild battle arenas a rise above the last drawn ratio is
                    // skipped: with 0.4 drawn, a new 0.6 leaves the bar at 0.4.
                    if ((Logic.OnlineArena.Instance.m_bInOnlineArena) && (fHpRatio > m_BKRatio))
                    {

                    }
                    else if ((Logic.GuildBattleArena.Instance.m_bInGuildBattleArena) && (fHpRatio > m_BKRatio))
                    {

                    }
                    else
                    {
                        uiBehaviour.m_ProgressBar_HP.value = fHpRatio;
                        m_BKRatio = fHpRatio;
                    }

                    // Mp
                    float fMpRatio = (float)m_Player.MagicValue / 1000.0f;
                    // MagicValue is divided by 1000, so a value of 250 sets the bar to 0.25.
                    uiBehaviour.m_ProgressBar_EXP.value = fMpRatio;
                }
            }
        }

        public void ShowInfo(Player player)
        {
            m_Player = player;
            m_BKRatio = 1f;
            SetVisible(true);
        }

        private Player m_Player = null;

        private float m_BKRatio = 1f;
    }
}
