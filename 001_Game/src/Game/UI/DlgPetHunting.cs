/*
 * Shows the items won from a pet hunt and reports the ectype to the server as won. The report is
 * sent when the player presses the continue button or when a ten-second countdown reaches zero.
 * ShowResult must be called first, because it stores the result that OnShow reads to fill the
 * reward slots. After the first report, Update sends it again every four seconds, reconnecting
 * first if the network is down, for as long as Update keeps being called.
 */
using System;
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    public class DlgPetHunting : DlgBase<DlgPetHunting, DlgPetHuntingBehaviour>
    {
        public override string fileName
        {
            get { return "DlgPetHunting.UI"; }
        }
        private PtcG2CRes_NewPetHuntResult m_HuntResult = null;
        /// <summary>
        /// Seconds left on the on-screen countdown; OnShow sets it to 10 and Update lowers it by
        /// one each second.
        /// </summary>
        int m_iCountDownTime = 10;
        /// <summary>
        /// Time of the last report sent. Zero means nothing has been sent since OnShow, which keeps
        /// the four-second resend in Update idle.
        /// </summary>
        float m_fClickLeaveTime = 0.0f;
        float m_fLastCountDownTime = 0.0f;

        public override void Init()
        {
        }

        public override void Reset()
        {
        }
        public override void RegisterEvent()
        {
            // 点击继续狩猎
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickButtonGoOn);
            // 点击物品item
            uiBehaviour.m_List_AwardItem.RegisterListOnClickEventHandler(OnClickListAward);
        }

        protected override void OnShow()
        {
            for (int i = 0; i < uiBehaviour.m_List_AwardItem.Count; ++i)
            {
                IXUIListItem listItem = uiBehaviour.m_List_AwardItem.GetItemByIndex(i);
                // Slots past the reward count are hidden, so with 3 rewards and 5 slots, slots 3
                // and 4 are turned off.
                if (i < m_HuntResult.m_oVecRewardList.Count)
                {
                    listItem.gameObject.SetActive(true);
                    ClientItemBrief LootData = m_HuntResult.m_oVecRewardList[i];
                    Item itemdata = ItemManager.Instance.GetItem(LootData.m_dwItemID);
                    if (itemdata != null)
                    {
                        listItem.Data = itemdata;
                        listItem.DataType = (int)ItemTipsDataType.ITEM_TYPE_ITEM;
                        listItem.SetQuality(itemdata.Base.Quality);
                        listItem.SetIconTexture(itemdata.Base.IconFile);
                        listItem.SetText("Label_Num1", LootData.m_dwItemNum.ToString());
                    }
                    else
                    {
                        listItem.gameObject.SetActive(false);
                    }
                }
                else
                {
                    listItem.gameObject.SetActive(false);
                }
            }
            m_fClickLeaveTime = 0.0f;
            m_fLastCountDownTime = Time.time;
            m_iCountDownTime = 10;
            uiBehaviour.m_Label_CountDown.SetText(String.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCountDownTime));
        }

        public bool OnClickListAward(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        public void ShowResult(PtcG2CRes_NewPetHuntResult result)
        {
            m_HuntResult = result;
            SetVisible(true);
        }

        public bool OnClickButtonGoOn(IXUIButton iXUIButton)
        {
            // Ignores presses within half a second of the last report, so a double click sends one
            // request.
            if (Time.time - m_fClickLeaveTime >= 0.5f)
            {
                SendResultToServer();
            }
            return true;
        }

        public void SendResultToServer()
        {
            PtcC2GReq_EndSingleEctype req = new PtcC2GReq_EndSingleEctype();
            req.m_wEctypeID = (ushort)SingleEctype.Instance.EctypeID;
            req.m_btStar = 3;                                     // 战胜
            // Deaths are counted as total revives minus revives left, clamped at zero: 3 total
            // with 1 left gives 2.
            req.m_btDeadCount = (byte)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
            Client.Instance.Network.Send(req);

            // Marks the send time, which both the click guard and the four-second resend in Update
            // measure from.
            m_fClickLeaveTime = Time.time;
        }
        public override void Update()
        {
            // Repeats the report every four seconds after a send, because each send moves
            // m_fClickLeaveTime forward.
            if (m_fClickLeaveTime != 0 && (Time.time - m_fClickLeaveTime) >= 4f)
            {
                if (!Client.Instance.Network.IsConnected())
                {
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                    Client.Instance.Network.ManuallyReconnect();
                }
                SendResultToServer();
            }

            if (Time.time - m_fLastCountDownTime >= 1f)
            {
                m_fLastCountDownTime = Time.time;
                // Stops at zero, so the automatic report fires once, when the count goes from 1 to
                // 0.
                if (m_iCountDownTime > 0)
                {
                    --m_iCountDownTime;
                    uiBehaviour.m_Label_CountDown.SetText(String.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCountDownTime));
                    if (m_iCountDownTime == 0)
                    {
                        SendResultToServer();
                    }
                }
            }
        }
    }
}
