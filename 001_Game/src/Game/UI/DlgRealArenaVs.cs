/*
 * Drives the online arena matching screen through three states held in public flags: matching,
 * failed and success. While matching, Update cycles the opponent head icon every 0.2 seconds and
 * waits for SetVSData. A match is shown two seconds after that call, followed by a four-second
 * countdown that hides the screen and enters the arena. If no match arrives within the configured
 * match time, the screen either keeps asking the server to resume matching or switches to the
 * failed state, which closes it after its own four-second countdown. Hiding the screen resets
 * every flag and the stored opponent.
 */
using System;
using Game.Data;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;

namespace Game.UI
{
    public class DlgRealArenaVs : DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>
    {
        public override string fileName
        {
            get { return "DlgRealArenaVs.UI"; }
        }

        /// <summary>
        /// Update checks failure first, then success, then matching, and the first two branches
        /// clear the other flags.
        /// </summary>
        public bool InMatchingState { get; set; }
        public bool InFailMatchingState { get; set; }
        public bool InSuccessMatchingState { get; set; }

        /// <summary>
        /// Seconds left before the screen closes in the failed or success state; it is set back to
        /// 4 on every state change.
        /// </summary>
        float m_StartGameCountDownTime = 4.0f;

        float m_RefreshHeadIconTime;
        /// <summary>
        /// Counter that only grows; its remainder selects the head icon shown while matching.
        /// </summary>
        int m_HeadIcon;

        string m_MatchingHeadIcon = String.Empty;
        string m_MatchingName = String.Empty;
        /// <summary>
        /// Time spent in the current state. While matching it is compared with the configured match
        /// time; in the other states it paces label updates.
        /// </summary>
        float m_MatchingTime;
        bool m_MatchingSuccessNotify = false;
        float m_MatchingSuccessNotifyTime;
        const float m_MatchingDelayTime = 2.0f;       //匹配成功后延迟2秒显示界面

        public override void Init()
        {
            uiBehaviour.m_Label_Count.SetVisible(false);
            uiBehaviour.m_Label_Count.SetText("");
            uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("OnlineArena_Matching"));
            Reset();
        }
        public override void Reset()
        {
            InMatchingState = true;
            InFailMatchingState = false;
            InSuccessMatchingState = false;
            m_MatchingTime = 0.0f;
            m_StartGameCountDownTime = 4.0f;
        }
        public override void RegisterEvent()
        {
        }
        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);

            if (!bIsVisible)
            {
                Reset();
                // Clears the stored opponent so a later show starts matching from scratch rather
                // than reusing an old result.
                m_MatchingSuccessNotify = false;
                m_MatchingHeadIcon = String.Empty;
                m_MatchingName = String.Empty;
            }
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("OnlineArena_Matching"));
            Refresh();
        }
        protected override void RefreshImplement()
        {
            // 头像 姓名
            uiBehaviour.m_Label_Name.SetText(PlayerRole.Instance.Name);
            uiBehaviour.m_Text_Head.SetTexture(Define.PlayerHead[PlayerRole.Instance.Profession]);
        }
        public override void Update()
        {
            if (!this.Prepared || !this.IsVisible())
            {
                return;
            }

            if (InFailMatchingState)
            {
                InMatchingState = false;
                InSuccessMatchingState = false;

                uiBehaviour.m_Label_Count.SetVisible(true);
                // The label refreshes every half second and shows the truncated seconds left, so 4
                // seconds count down as 3, 2, 1, 0 before the screen closes.
                m_MatchingTime += Time.deltaTime;
                m_StartGameCountDownTime -= Time.deltaTime;
                if (m_StartGameCountDownTime < 0)
                {
                    SetVisible(false);
                }
                else if (m_MatchingTime > 0.5f)
                {
                    uiBehaviour.m_Label_Count.SetText(String.Format(LocalString.Instance.Get("OnlineArena_MatchFailCountDown"), (int)m_StartGameCountDownTime));
                    m_MatchingTime = 0.0f;
                }
                return;
            }

            if (InSuccessMatchingState)
            {
                InMatchingState = false;
                InFailMatchingState = false;

                uiBehaviour.m_Label_Count.SetVisible(true);
                m_MatchingTime += Time.deltaTime;
                m_StartGameCountDownTime -= Time.deltaTime;
                if (m_StartGameCountDownTime < 0)
                {
                    SetVisible(false);

                    // Hides first, which resets all state, then asks the arena logic to enter the
                    // match.
                    Logic.OnlineArena.Instance.ClientEnterOnlineArena();
                    return;
                }
                else if (m_MatchingTime > 1.0f)
                {
                    // The last second shows the start text instead of a number. The timer was
                    // reset on entering this state, so refreshes after about 1, 2 and 3 seconds
                    // show 2, 1 and then the start text.
                    if (m_StartGameCountDownTime < 1.0f)
                    {
                        uiBehaviour.m_Label_Count.SetText(LocalString.Instance.Get("OnlineArena_MatchStart"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Count.SetText(((int)m_StartGameCountDownTime).ToString());
                    }
                    m_MatchingTime = 0.0f;
                }
                return;
            }

            if (InMatchingState)
            {
                uiBehaviour.m_Label_Count.SetVisible(false);
                uiBehaviour.m_Label_Name1.SetVisible(false);

                if (Time.time - m_RefreshHeadIconTime > 0.2f)
                {
                    m_HeadIcon++;
                    // Index 0 is skipped, so with a length of 4 the icons cycle 1, 2, 3, 1.
                    // Define.PlayerHead needs at least as many entries as Define.ProfessionName.
                    int headIdx = m_HeadIcon % Define.ProfessionName.Length;
                    if (headIdx == 0)
                    {
                        m_HeadIcon++;
                        headIdx = m_HeadIcon % Define.ProfessionName.Length;
                    }
                    uiBehaviour.m_Text_Head1.SetTexture(Define.PlayerHead[headIdx]);
                    m_RefreshHeadIconTime = Time.time;
                }

                m_MatchingTime += Time.deltaTime;

                if (m_MatchingSuccessNotify)
                {
                    //匹配到对手  延时2秒显示
                    if (Time.time - m_MatchingSuccessNotifyTime > m_MatchingDelayTime)
                    {
                        // Once the delay has passed, the success flag is set here, and the block
                        // below resets the timers and shows the success text in the same frame.
                        InSuccessMatchingState = true;
                        uiBehaviour.m_Label_Count.SetText("");
                        if (!String.IsNullOrEmpty(m_MatchingHeadIcon))
                        {
                            uiBehaviour.m_Text_Head1.SetTexture(m_MatchingHeadIcon);
                        }
                        if (!String.IsNullOrEmpty(m_MatchingName))
                        {
                            uiBehaviour.m_Label_Name1.SetVisible(true);
                            uiBehaviour.m_Label_Name1.SetText(m_MatchingName);
                        }
                    }
                }
                else
                {
                    //未匹配到对手
                    if (m_MatchingTime > Logic.OnlineArena.Instance.OnlineArenaConfig.MatchTime)
                    {
                        //判断为断线重练类型   重练过后再次判断匹配时间  如果未超时则等待服务器返回匹配消息   否则表示匹配失败
                        if (Logic.OnlineArena.Instance.IsNormalType())
                        {
                            // When IsNormalType() is true the screen never fails. Every 3 seconds
                            // past the match time it shows the reconnect notice, reconnects if
                            // needed and asks the server to resume matching. Setting
                            // m_MatchingTime back to the match time schedules the next try 3
                            // seconds later.
                            if (m_MatchingTime - Logic.OnlineArena.Instance.OnlineArenaConfig.MatchTime > 3)//匹配超时 并且超时3秒后 尝试重连
                            {
                                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                                if (!Client.Instance.Network.IsConnected())
                                {
                                    Client.Instance.Network.ManuallyReconnect();
                                }

                                PtcC2XGReq_ReconnectOnlineArena req = new PtcC2XGReq_ReconnectOnlineArena();
                                Client.Instance.Network.Send(req);
                                m_MatchingTime = Logic.OnlineArena.Instance.OnlineArenaConfig.MatchTime; //重置时间 表示已经尝试了重连
                            }
                            return;
                        }

                        //如果是非重连匹配断线时间  则表示匹配超时  显示匹配失败界面
                        uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("OnlineArena_MatchFail"));
                        uiBehaviour.m_Label_Count.SetText("");
                        // Entering the failed state resets the timers so its countdown starts from
                        // 4 on the next frame.
                        InFailMatchingState = true;
                        m_MatchingTime = 0;
                        m_StartGameCountDownTime = 4.0f;
                        return;
                    }
                }

                // Runs on a state change made in this frame or set from outside. It shows the
                // result text and restarts the timers used by the countdown branches above.
                if (InSuccessMatchingState || InFailMatchingState)
                {
                    if (InSuccessMatchingState)
                    {
                        uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("OnlineArena_MatchSuccess"));
                    }
                    if (InFailMatchingState)
                    {
                        uiBehaviour.m_Label_Matching.SetText(LocalString.Instance.Get("OnlineArena_MatchFail"));
                    }
                    uiBehaviour.m_Label_Count.SetText("");
                        
                    m_MatchingTime = 0;
                    m_StartGameCountDownTime = 4.0f;
                }
                else
                {
                    InSuccessMatchingState = false;
                    InFailMatchingState = false;
                }
            }
        }

        public void SetVSData(int VSHeadIconIdx, string VSName)
        {
            // VSHeadIconIdx must be a valid index into Define.PlayerHead. The opponent is only
            // shown after m_MatchingDelayTime has passed and only while the screen is in the
            // matching state.
            m_MatchingHeadIcon = Define.PlayerHead[VSHeadIconIdx];
            m_MatchingName = VSName;
            m_MatchingSuccessNotify = true;
            m_MatchingSuccessNotifyTime = Time.time;

            m_StartGameCountDownTime = 4.0f;
        }
    }
}
