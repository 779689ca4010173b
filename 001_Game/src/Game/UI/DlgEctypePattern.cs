/*
 * Result panel shown at the end of a single-player dungeon run. OnShow reads the run's kill count
 * or survival time from SingleEctype and picks a one-to-three star tier from the matching reward
 * table. It then fills in the money, experience, item slots and star sprites. Clicking Go On sends
 * the end-of-run report with that star count and starts a timer. Update uses the timer to check
 * the connection while the panel stays visible. m_iStarNum carries the tier from OnShow to the
 * report.
 */
using UnityEngine;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEctypePattern : DlgBase<DlgEctypePattern, DlgEctypePatternBehaviour>
    {
        /// <summary>
        /// Tier chosen in OnShow and sent by OnClickGoOn. It stays 0 when the run type matches
        /// neither branch or no reward row exists, which hides every star and reports zero.
        /// </summary>
        public int m_iStarNum = 0;
        private float m_fLastNetWorkConnectTime;         //上次网络重连的时间
        /// <summary>
        /// Real-time stamp of the last accepted Go On click, used by the half-second guard.
        /// </summary>
        private float m_fClickTime = 0f;

        public override string fileName
        {
            get 
            {
                return "DlgEctypePattern.UI";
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
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickGoOn);
        }

        public override void Update()
        {
            if (IsVisible() && Prepared)
            {
                // Zero means no report has been sent since the panel opened, so no check runs.
                // After a send, every SingleEctypeReconnectPeriod seconds of game time it shows a
                // notice, reconnects only if the link is down, and restarts the period.
                if (m_fLastNetWorkConnectTime != 0.0f
                    && Time.time - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                    if (!Client.Instance.Network.IsConnected())
                    {
                        Client.Instance.Network.ManuallyReconnect();
                    }
                    m_fLastNetWorkConnectTime = Time.time;
                }
            }
        }

        protected override void OnShow()
        {
            m_fLastNetWorkConnectTime = 0.0f;  //每次打开窗口时重置重连时间
            int iMoney = 0;
            int iExp = 0;
            m_iStarNum = 0;
            string strItem = string.Empty;

            if (SingleEctype.Instance.m_EctypeType == EctypeType.TimeLimit)
            {
                uiBehaviour.m_Label_Win.SetText(LocalString.Instance.Get("LocalName_Ectype_TotalKillCount"));
                uiBehaviour.m_Label_Result.SetText(SingleEctype.Instance.m_nKillCount.ToString());
            
                DataTimechallengereward data = DataTimechallengerewardManager.Instance.GetDataByEctypeID(SingleEctype.Instance.EctypeID);
                if (data != null)
                {
                    // Tiers are tested from best to worst and each threshold is an "at least"
                    // value. With S3_KillNum 50 and S2_KillNum 30, 40 kills earns two stars and
                    // anything under 30 still earns one.
                    if (SingleEctype.Instance.m_nKillCount >= data.S3_KillNum)
                    {
                        m_iStarNum = 3;
                        iMoney = data.S3_Money;
                        iExp = data.S3_Exp;
                        strItem = data.S3_Item;
                    }
                    else if (SingleEctype.Instance.m_nKillCount >= data.S2_KillNum)
                    {
                        m_iStarNum = 2;
                        iMoney = data.S2_Money;
                        iExp = data.S2_Exp;
                        strItem = data.S2_Item;
                    }
                    else
                    {
                        m_iStarNum = 1;
                        iMoney = data.S1_Money;
                        iExp = data.S1_Exp;
                        strItem = data.S1_Item;
                    }
                }

                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else if (SingleEctype.Instance.m_EctypeType == EctypeType.OneLifeSurvival)
            {
                uiBehaviour.m_Label_Win.SetText(LocalString.Instance.Get("LocalName_Ectype_TotalSurviveTime"));
                // Survival time is truncated to whole seconds, and that value is used both for
                // display and for the tier thresholds.
                int iTime = (int)SingleEctype.Instance.m_SurviveTime;
                string strTime;
                // The hours field appears only from one hour upward: 3725 seconds shows 01:02:05
                // and 125 seconds shows 02:05.
                if (iTime >= 3600)
                {
                    strTime = string.Format("{0:00}:{1:00}:{2:00}", iTime / 3600, iTime % 3600 / 60, iTime % 60);
                }
                else
                {
                    strTime = string.Format("{0:00}:{1:00}", iTime / 60, iTime % 60);
                }
                uiBehaviour.m_Label_Result.SetText(strTime);
                DataSurvivalreward data = DataSurvivalrewardManager.Instance.GetDataByEctypeID(SingleEctype.Instance.EctypeID);
                if (data != null)
                {
                    if (iTime >= data.S3_Time)
                    {
                        m_iStarNum = 3;

                        iMoney = data.S3_Money;
                        iExp = data.S3_Exp;
                        strItem = data.S3_Item;
                    }
                    else if (iTime >= data.S2_Time)
                    {
                        m_iStarNum = 2;
                        iMoney = data.S2_Money;
                        iExp = data.S2_Exp;
                        strItem = data.S2_Item;
                    }
                    else
                    {
                        m_iStarNum = 1;
                        iMoney = data.S1_Money;
                        iExp = data.S1_Exp;
                        strItem = data.S1_Item;
                    }
                }
            }
            // The money and experience rows are hidden when the tier grants zero, which includes
            // the case where no reward row was found.
            uiBehaviour.m_Label_Exp.SetText(iExp.ToString());
            uiBehaviour.m_Label_Money.SetText(iMoney.ToString());
            uiBehaviour.m_Exp.gameObject.SetActive(iExp>0);
            uiBehaviour.m_Money.gameObject.SetActive(iMoney>0);
            //奖励道具
            string[] astrAward = string.IsNullOrEmpty(strItem) ? new string[0] : strItem.Split(';');
            // The item string is a ';'-separated list of id=count pairs, and each pair fills the
            // list slot at the same index. Slots beyond the number of pairs are hidden. For
            // "101=2;205=1", slot 0 shows item 101 with count 2 and slot 1 shows item 205 with
            // count 1.
            for (int i = 0; i < uiBehaviour.m_List_AwardItem.Count; i++)
            {
                IXUIListItem listItem = uiBehaviour.m_List_AwardItem.GetItemByIndex(i);
                if (i < astrAward.Length)
                {
                    listItem.gameObject.SetActive(true);
                    string[] astrItem = astrAward[i].Split('=');
                    if (astrItem.Length == 2)
                    {
                        // Convert.ToInt32 throws FormatException when the id part is not a number,
                        // so the table must hold numeric ids.
                        int itemId = System.Convert.ToInt32(astrItem[0]);
                        Item item = ItemManager.Instance.GetItem(itemId);
                        if (item != null)
                        {
                            listItem.SetIconTexture(item.Base.IconFile);
                            listItem.SetQuality(item.Base.Quality);
                            listItem.SetText("Label_Num1", astrItem[1]);
                        }
                    }
                }
                else
                {
                    listItem.gameObject.SetActive(false);
                }
            }

            // Sprite 2 is the centre star. One star shows it alone; two stars show sprites 1 and 3
            // at 20 units either side of it; three stars show all three, spaced 40 units apart.
            switch (m_iStarNum)
            {
                case 0:
                    uiBehaviour.m_Sprite_1.gameObject.SetActive(false);
                    uiBehaviour.m_Sprite_2.gameObject.SetActive(false);
                    uiBehaviour.m_Sprite_3.gameObject.SetActive(false);
                    break;
                case 1:
                    uiBehaviour.m_Sprite_1.gameObject.SetActive(false);
                    uiBehaviour.m_Sprite_2.gameObject.SetActive(true);
                    uiBehaviour.m_Sprite_3.gameObject.SetActive(false);
                    break;
                case 2:
                    uiBehaviour.m_Sprite_1.gameObject.SetActive(true);
                    uiBehaviour.m_Sprite_2.gameObject.SetActive(false);
                    uiBehaviour.m_Sprite_3.gameObject.SetActive(true);

                    uiBehaviour.m_Sprite_1.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new Vector3(-20f, 0f, 0f);
                    uiBehaviour.m_Sprite_3.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new Vector3(20f, 0f, 0f);
                    break;
                case 3:
                    uiBehaviour.m_Sprite_1.gameObject.SetActive(true);
                    uiBehaviour.m_Sprite_2.gameObject.SetActive(true);
                    uiBehaviour.m_Sprite_3.gameObject.SetActive(true);

                    uiBehaviour.m_Sprite_1.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new Vector3(-40f, 0f, 0f);
                    uiBehaviour.m_Sprite_3.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new Vector3(40f, 0f, 0f);
                    break;
                default:
                    break;
            }       
        }

        public bool OnClickGoOn(IXUIButton iXUIButton)
        {
            // Clicks within half a second of the last accepted one are swallowed. Real time is
            // used, so the guard is unaffected by Unity's time scale.
            if (Time.realtimeSinceStartup - m_fClickTime < 0.5f ) //防止快速点击断连
            {
                return true;
            }

            client.protocol.PtcC2GReq_EndSingleEctype ptc = new client.protocol.PtcC2GReq_EndSingleEctype();
            ptc.m_wEctypeID = (ushort)SingleEctype.Instance.EctypeID;
            ptc.m_btStar = (byte)m_iStarNum;
            // The dead count is GetEctypeTotalReliveTime minus ReliveTime, clamped at zero, so 3
            // and 1 give 2. The byte cast keeps only the low eight bits, so values above 255 wrap.
            ptc.m_btDeadCount = (byte)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
            Client.Instance.Network.Send(ptc);

            // Starting the reconnect clock here makes Update check the link one period after the
            // report is sent.
            m_fLastNetWorkConnectTime = Time.time;
            m_fClickTime = Time.realtimeSinceStartup;

            return true;
        }

    }
}
