/*
 * Drives the guild-arena matching screen through two phases held in InMatchingState and
 * InSuccessMatchingState. While matching, Update cycles opponent portraits every 0.2 seconds and
 * asks for a reconnect if no match has come some seconds past the configured match time. SetVSData
 * records the matched opponent; two seconds later Update shows that opponent's portrait and name
 * and switches to the success phase. The success phase counts down about four seconds, then hides
 * the screen and enters the arena. Hiding the screen by any path resets both phases and forgets
 * the opponent, so the next showing starts fresh.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildBattleMatching : DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>
    {
        private float m_StartGameCountDownTime = 4.0f;
        private const float m_MatchingDelayTime = 2f;
        private float m_RefreshHeadIconTime = 0f;
        private int m_HeadIcon = 0;
        /// <summary>
        /// Shared timer: while matching it counts time since the last reset and drives the
        /// reconnect check; in the success phase it counts time since the last countdown label
        /// update.
        /// </summary>
        private float m_MatchingTime = 0f;
        private bool m_MatchingSuccessNotify = false;
        private float m_MatchingSuccessNotifyTime = 0f;
        private string m_MatchingHeadIcon = string.Empty;
        private string m_MatchingName = string.Empty;
        public bool m_MatchingSuccessNPC = false;

        public override string fileName
        {
            get
            {
                return "DlgGuildBattleMatching.UI";
            }
        }
        public override void Init()
        {
            uiBehaviour.m_Label_Count.SetVisible(false);
            uiBehaviour.m_Label_Count.SetText("");

            uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("GuildBattleArena_Matching"));
            Reset();
        }
        public override void Reset()
        {
            InMatchingState = true;
            InSuccessMatchingState = false;
            m_MatchingSuccessNPC = false;
            m_MatchingTime = 0;
            m_StartGameCountDownTime = 4;
        }
        public override void RegisterEvent()
        {
            
        }
        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
            // Reset alone keeps a pending opponent. Clearing the notify flag and the opponent data
            // here stops an old match from being shown the next time the screen opens.
            if (bIsVisible == false)
            {
                Reset();
                m_MatchingSuccessNotify = false;
                m_MatchingHeadIcon = string.Empty;
                m_MatchingName = string.Empty;
            }
        }
        protected override void OnShow()
        {
            uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("GuildBattleArena_Matching"));
            Refresh();
        }
        protected override void RefreshImplement()
        {
            uiBehaviour.m_Label_Name.SetText(PlayerRole.Instance.Name);
            uiBehaviour.m_Text_Head.SetTexture(Data.Define.PlayerHead[PlayerRole.Instance.Profession]);
        }
        public bool InMatchingState
        {
            get;
            set;
        }
        public bool InSuccessMatchingState
        {
            get;
            set;
        }
        /// <summary>
        /// The notify time taken here starts the two-second wait that Update keeps before showing
        /// the opponent; VSHeadIconIdx must be a valid index into PlayerHead.
        /// </summary>
        public void SetVSData(int VSHeadIconIdx, string VSName, bool bNPC)
        {
            m_MatchingHeadIcon = Data.Define.PlayerHead[VSHeadIconIdx];
            m_MatchingName = VSName;
            m_MatchingSuccessNotify = true;
            m_MatchingSuccessNotifyTime = Time.time;
            m_StartGameCountDownTime = 4;
            m_MatchingSuccessNPC = bNPC;
        }
        public override void Update()
        {
            if (!Prepared || !IsVisible())
                return;

            if (InSuccessMatchingState)
            {
                InMatchingState = false;

                uiBehaviour.m_Label_Count.SetVisible(true);
                m_MatchingTime += Time.deltaTime;
                m_StartGameCountDownTime -= Time.deltaTime;

                // Trace: on entry the countdown is 4 and the timer is 0, and both move by the same
                // deltaTime. When the timer first passes 1, the countdown is just under 3 and
                // shows 2. A second later it shows 1, then the start text once it falls below 1,
                // and once it drops under 0 the screen hides and the client enters the arena,
                // about four seconds in. The label stays blank for the first second.
                if(m_StartGameCountDownTime < 0)
                {
                    SetVisible(false);
                    Logic.GuildBattleArena.Instance.ClientEnterGuildBattleArena();
                    return;
                }
                else if (m_MatchingTime > 1f)
                {
                    if (m_StartGameCountDownTime < 1)
                    {
                        uiBehaviour.m_Label_Count.SetText(LocalString.Instance.Get("GuildBattleArena_MatchStart"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Count.SetText(((int)m_StartGameCountDownTime).ToString());
                    }
                    m_MatchingTime = 0;
                    return;
                }
            }
            else if (InMatchingState)
            {
                uiBehaviour.m_Label_Count.SetVisible(false);
                uiBehaviour.m_Label_Name1.SetVisible(false);
                // Every 0.2 seconds the portrait moves to the next index modulo
                // ProfessionName.Length, skipping index 0, so the PlayerHead entry at index 0
                // never appears in the cycle.
                if (Time.time - m_RefreshHeadIconTime > 0.2f)
                {
                    m_HeadIcon++;
                    int index = m_HeadIcon % Data.Define.ProfessionName.Length;
                    if(index == 0)
                    {
                        m_HeadIcon++;
                        index = m_HeadIcon % Data.Define.ProfessionName.Length;
                    }
                    uiBehaviour.m_Text_Head1.SetTexture(Data.Define.PlayerHead[index]);
                    m_RefreshHeadIconTime = Time.time;
                }
                m_MatchingTime += Time.deltaTime;
                if (m_MatchingSuccessNotify)
                {
                    if (Time.time - m_MatchingSuccessNotifyTime > m_MatchingDelayTime)
                    {
                        InSuccessMatchingState = true;
                        uiBehaviour.m_Label_Count.SetText("");
                        if (!string.IsNullOrEmpty(m_MatchingHeadIcon))
                        {
                            uiBehaviour.m_Text_Head1.SetTexture(m_MatchingHeadIcon);
                        }
                        if (!string.IsNullOrEmpty(m_MatchingName))
                        {
                            uiBehaviour.m_Label_Name1.SetVisible(true);
                            uiBehaviour.m_Label_Name1.SetText(m_MatchingName);
                        }
                    }
                }
                else
                {
                    // With no match notified, nothing happens until the timer passes the
                    // configured match time. Every 3 seconds after that, it shows a reconnect
                    // message, reconnects if the network is down, sends the reconnect request and
                    // sets the timer back to the match time, so the next attempt waits another 3
                    // seconds. The early return skips the success setup below.
                    if (m_MatchingTime > Logic.GuildBattleArena.Instance.GuildBattleArenaConfig.MatchTime)
                    {
                        if (m_MatchingTime - Logic.GuildBattleArena.Instance.GuildBattleArenaConfig.MatchTime > 3f)
                        {
                            DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                            if (!Client.Instance.Network.IsConnected())
                            {
                                Client.Instance.Network.ManuallyReconnect();
                            }
                            client.protocol.PtcC2GReq_ReconnectGuildBattle reconnect = new client.protocol.PtcC2GReq_ReconnectGuildBattle();
                            Client.Instance.Network.Send(reconnect);
                            m_MatchingTime = Logic.GuildBattleArena.Instance.GuildBattleArenaConfig.MatchTime;
                        }
                        return;
                    }
                }
                // Runs in the same frame the wait ends: it picks the NPC or player message and
                // restarts the countdown at 4 with the timer at 0, so the success branch above
                // starts from a known state on the next frame.
                if (InSuccessMatchingState)
                {
                    if (m_MatchingSuccessNPC)
                    {
                        uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("GuildBattleArena_MatchSuccessNPC"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("GuildBattleArena_MatchSuccessPlayer"));
                    }
                    uiBehaviour.m_Label_Count.SetText("");
                    m_MatchingTime = 0;
                    m_StartGameCountDownTime = 4;
                }
                else
                {
                    InSuccessMatchingState = false;
                }

            }
        }
    }
}
