/*
 * Shows the result of a guild dungeon run: the kill count, a medal rank drawn with one to three
 * sprites, and the reward items for that rank. The ranks and rewards come from the challenge
 * reward table for the configured guild dungeon. ShowAward stores the outcome and makes the dialog
 * visible; OnShow then refreshes, and RefreshImplement rebuilds all text, items and sprites from
 * the two stored fields. The continue button returns the player to the main city and tells the
 * server whether the run was left unfinished.
 */
using System;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildEctypeRsult : DlgBase<DlgGuildEctypeRsult, DlgGuildEctypeRsultBehaviour>
    {
        #region Base

        public override string fileName
        {
            get
            {
                return "DlgGuildEctypeRsult.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        #endregion

        #region Event
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickLeaveEctype);
        }
        #endregion

        #region Handle
        /// <summary>
        /// Holds the Time.time of the last accepted click. Ignored clicks do not update it, so the
        /// 0.5 s window always counts from the last click that actually left.
        /// </summary>
        float m_fLastClickTime = 0;     //上次点击离开按钮的时间
        public bool OnClickLeaveEctype(IXUIButton iXUIButton)
        {
            // Example: after a click accepted at 10.0 s, a click at 10.3 s is ignored (0.3 < 0.5)
            // and one at 10.6 s leaves again.
            if(UnityEngine.Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }
            m_fLastClickTime = UnityEngine.Time.time;
            LeaveGuildEctpe();
            return true;
        }

        /// <summary>
        /// Local state changes first: the player is moved to the main city and the UI switches to
        /// the main group before the request is sent, without waiting for a reply. The flag sent is
        /// the inverse of the stored success, so a failed run is reported as not finished.
        /// </summary>
        public void LeaveGuildEctpe()
        {
            Game.Logic.Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

            client.protocol.PtcC2GReq_LeaveEctype toSendMsg = new client.protocol.PtcC2GReq_LeaveEctype();
            toSendMsg.m_bEctypeNotFinish = !m_bSuccess;
            Client.Instance.Network.Send(toSendMsg);
        }
        #endregion

        #region Property

        private bool m_bSuccess = false;
        private int m_nKillnum = 0;

        #endregion
        #region Modle

        #endregion

        /// <summary>
        /// Both fields are assigned before SetVisible so that any refresh run while showing the
        /// dialog reads this result. The matching success or failure voice plays afterwards.
        /// </summary>
        public void ShowAward(bool bSuccess, int killNum)
        {
            m_bSuccess = bSuccess;
            m_nKillnum = killNum;

            SetVisible(true);

            if ( m_bSuccess )
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            else
                EffectManager.Instance.PlayFightFailedVoiceEffect();
        }
        #region Refresh

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // rank stays 0 and item stays empty only when no reward row exists for the guild
            // dungeon id. Otherwise the thresholds below always give 1, 2 or 3.
            int rank = 0;
            String item = String.Empty;
            //显示公会副本结果所要显示的文本提示
            uiBehaviour.m_Label_Win.SetText(LocalString.Instance.Get("LocalName_Ectype_TotalKillCount"));
            uiBehaviour.m_Label_Result.SetText(m_nKillnum.ToString());

            //弹出排名信息
            DataTimechallengereward rankInfo = DataTimechallengerewardManager.Instance.GetDataByEctypeID(GameConfig.Instance.GuildEctypeId);
            if (null != rankInfo)
            {
                // Thresholds are checked from the highest down. Example: with S3_KillNum 100 and
                // S2_KillNum 50, 120 kills gives rank 3, 70 gives 2 and 30 gives 1.
                if (m_nKillnum >= rankInfo.S3_KillNum)
                {
                    rank = 3;
                    long money = rankInfo.S3_Money;
                    long exp = rankInfo.S3_Exp;
                    item = rankInfo.S3_Item;
                }
                else if (m_nKillnum >= rankInfo.S2_KillNum)
                {
                    rank = 2;
                    long money = rankInfo.S2_Money;
                    long exp = rankInfo.S2_Exp;
                    item = rankInfo.S2_Item;
                }
                else
                {
                    rank = 1;
                    long money = rankInfo.S1_Money;
                    long exp = rankInfo.S1_Exp;
                    item = rankInfo.S1_Item;
                }
            }


            //弹出物品
            string[] itemArry = string.IsNullOrEmpty(item) ? new string[0] : item.Split(';');
            IXUIListItem listItem;
            for (int i = 0; i < uiBehaviour.m_List_ShowItem.Count; ++i)
            {
                listItem = uiBehaviour.m_List_ShowItem.GetItemByIndex(i);
                if (i < itemArry.Length)
                {
                    listItem.gameObject.SetActive(true);
                    string[] itemValue = itemArry[i].Split('=');
                    if (itemValue.Length == 2)
                    {
                        int itemId = Convert.ToInt32(itemValue[0]);
                        Item itemTmp = ItemManager.Instance.GetItem(itemId);
                        if (null != itemTmp)
                        {
                            listItem.SetIconTexture(itemTmp.Base.IconFile);
                            listItem.SetQuality(itemTmp.Base.Quality);
                            if (listItem.Labels.Count > 0)
                                listItem.Labels[0].SetText(itemValue[1].ToString());
                        }
                    }
                }
                else
                {
                    listItem.gameObject.SetActive(false);
                }
            }

            // The rank is the number of medal sprites shown, with sprite 2 as the centre. For two
            // medals, sprites 1 and 3 sit 20 units either side of sprite 2's current local
            // position; for three medals they sit 40 units either side.
            switch (rank)
            {
                case 0: //没有排名
                    {
                        uiBehaviour.m_Sprite_1.gameObject.SetActive(false);
                        uiBehaviour.m_Sprite_2.gameObject.SetActive(false);
                        uiBehaviour.m_Sprite_3.gameObject.SetActive(false);
                        break;
                    }
                case 1: //青铜
                    {
                        uiBehaviour.m_Sprite_1.gameObject.SetActive(false);
                        uiBehaviour.m_Sprite_2.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_3.gameObject.SetActive(false);
                        break;
                    }
                case 2: //银牌
                    {
                        uiBehaviour.m_Sprite_1.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_2.gameObject.SetActive(false);
                        uiBehaviour.m_Sprite_3.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_1.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new UnityEngine.Vector3(-20, 0, 0);
                        uiBehaviour.m_Sprite_3.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new UnityEngine.Vector3(20, 0, 0);
                        break;
                    }
                case 3:  //金牌
                    {
                        uiBehaviour.m_Sprite_1.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_2.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_3.gameObject.SetActive(true);
                        uiBehaviour.m_Sprite_1.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new UnityEngine.Vector3(-40, 0, 0);
                        uiBehaviour.m_Sprite_3.gameObject.transform.localPosition = uiBehaviour.m_Sprite_2.gameObject.transform.localPosition + new UnityEngine.Vector3(40, 0, 0);
                        break;
                    }
            }
        }
        #endregion
    }
}
