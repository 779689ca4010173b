/*
 * Reports the outcome of one treasure raid: a finished expedition, a successful raid on another
 * player, or a defended or lost treasure. One of the Show methods stores exactly one raid record
 * and makes the dialog visible, and OnShow then fills the title, text, gain, button label and
 * sprite from that record and resets the chest to its closed state. The Get button works in two
 * stages: the first press asks the server for the award, NotifyGetAward fills the item list from
 * the reply, and a later press closes the dialog. Notices queued through AddAwardList are shown as
 * system info only when a visible dialog is hidden, right after the plunder info is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPlunderAward : DlgBase<DlgPlunderAward,DlgPlunderAwardBehaviour>
	{
        /// <summary>
        /// At most one of these three records is non-null at a time; the Show methods set one and
        /// clear the others, and hiding clears all three.
        /// </summary>
        private client.protocol.ClientOwnerPlunderData m_ExplorePlunderData;
        private client.protocol.ClientOtherPlunderData m_OtherPlunderData;
        private client.protocol.ClientDefendPlunderData m_DefendPlunderData;
        /// <summary>
        /// Stays false until a reply reaches NotifyGetAward while the dialog is shown, and decides
        /// whether the Get button sends a query or closes the dialog.
        /// </summary>
        private bool m_bRecieveResult;
        /// <summary>
        /// Notice texts queued while the dialog is open, shown and emptied when it is hidden.
        /// </summary>
        private List<string> m_AwardList = new List<string>();


        #region Interface Implementation
        public override string fileName
        {
            get { return "DlgPlunderAward.UI"; }
        }	
        #endregion
        public override void Init()
        {
           
        }

        public override void Reset()
        {
           
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Get.RegisterClickEventHandler(OnClickButtonGet);
            uiBehaviour.m_List_AwardItem.RegisterListOnClickEventHandler(OnClickListAwardItem);
            uiBehaviour.m_Button_Open.RegisterClickEventHandler(OnClickButtonOpen);
        }

		/// <summary>
		/// The three blocks are independent checks, but the Show methods leave only one record set,
		/// so only one block runs; with no record set the labels keep their previous text.
		/// </summary>
		protected override void OnShow()
        {
            if (m_ExplorePlunderData != null)
            {
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_ExploreComplete_Title"));
                uiBehaviour.m_Label_1.SetText(string.Format(LocalString.Instance.Get("Plunder_ExploreComplete_Content"), Data.Define.GetStringFromOctets(m_ExplorePlunderData.m_strPlunderName)));
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                uiBehaviour.m_Label_Award.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_ExplorePlunderData.m_dwOutput));
                if (Logic.Plunder.Instance.NeedIdentify((int)m_ExplorePlunderData.m_dwPlunderID))
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_Identify"));
                }
                else
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                }
                uiBehaviour.m_Sprite.SetSprite(Logic.Plunder.Instance.GetTreasureSpriteById(m_ExplorePlunderData.m_dwPlunderID,true));
            }
            if (m_OtherPlunderData != null)
			{
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_PlunderSuccess_Title"));
                uiBehaviour.m_Label_1.SetText(LocalString.Instance.Get("Plunder_PlunderSuccess_Content"));
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                uiBehaviour.m_Label_Award.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_OtherPlunderData.m_dwTreasureNum));
                if (Logic.Plunder.Instance.NeedIdentify((int)m_OtherPlunderData.m_dwPlunderID))
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_Identify"));
                }
                else
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                }
                uiBehaviour.m_Sprite.SetSprite(Logic.Plunder.Instance.GetTreasureSpriteById(m_OtherPlunderData.m_dwPlunderID,true));
			}
            if (m_DefendPlunderData != null)
            {
                // A positive output means the treasure was kept and names it; zero output selects
                // the lost/kicked texts instead.
                if (m_DefendPlunderData.m_dwOutput > 0)
                {
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_DefendComplete_Title"));
                    uiBehaviour.m_Label_1.SetText(string.Format(LocalString.Instance.Get("Plunder_DefendComplete_Content"), Data.Define.GetStringFromOctets(m_DefendPlunderData.m_strPlunderName)));
                }
                else
                {
                    uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_DefendFail_Title"));
                    uiBehaviour.m_Label_1.SetText(LocalString.Instance.Get("Plunder_DefendKicked_Content"));
                }
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                uiBehaviour.m_Label_Award.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_DefendPlunderData.m_dwOutput));
                
                // With zero output there is nothing to identify, so the button reads as complete,
                // though pressing it still sends a query with kind 2.
                if (m_DefendPlunderData.m_dwOutput == 0)
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_Complete"));
                }
                else if (Logic.Plunder.Instance.NeedIdentify((int)m_DefendPlunderData.m_dwPlunderID))
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_Identify"));
                }
                else
                {
                    uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));
                }
                uiBehaviour.m_Sprite.SetSprite(Logic.Plunder.Instance.GetTreasureSpriteById(m_DefendPlunderData.m_dwPlunderID, true));
            }
            // Every show starts unclaimed with the chest closed, so a reused dialog never begins
            // in the claimed state. Clearing the list also drops any notice queued before the
            // dialog was shown.
            m_bRecieveResult = false;
            m_AwardList.Clear();
            uiBehaviour.m_Group_Award.gameObject.SetActive(false);
            uiBehaviour.m_Group_Plunder.gameObject.SetActive(true);
            uiBehaviour.m_List_AwardItem.gameObject.SetActive(false);
            uiBehaviour.m_Button_Open.gameObject.SetActive(true);
            uiBehaviour.m_Open_Effect.gameObject.SetActive(true);
        }

        /// <summary>
        /// The first press, before any reply, sends the query; once the reply has arrived, the same
        /// button shows the success notice and hides the dialog.
        /// </summary>
        public bool OnClickButtonGet(IXUIButton iXUIButton)
        {
            if (!m_bRecieveResult)
            {
                if (m_ExplorePlunderData != null)
                {
                    // The second argument marks the raid kind, 0 for expedition, 1 for raid on
                    // another player, 2 for defence; the reply is handled in NotifyGetAward.
                    Logic.Plunder.Instance.SendMsgReqQueryPlunderAward(m_ExplorePlunderData.m_qwUniqueID, 0);
                }
                if (m_OtherPlunderData != null)
				{
				   Logic.Plunder.Instance.SendMsgReqQueryPlunderAward(m_OtherPlunderData.m_qwUniqueID, 1);
			    }
                if (m_DefendPlunderData != null)
				{
                    Logic.Plunder.Instance.SendMsgReqQueryPlunderAward(m_DefendPlunderData.m_qwUniqueID, 2);
				}
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_GetAward_Success"));
                SetVisible(false);
            }
            return true;
        }
       
        /// <summary>
        /// Purely visual: it reveals the award group and removes the open button and its effect
        /// until the next OnShow restores them.
        /// </summary>
        private bool OnClickButtonOpen(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_Award.gameObject.SetActive(true);
            uiBehaviour.m_Button_Open.gameObject.SetActive(false);
            uiBehaviour.m_Open_Effect.gameObject.SetActive(false);
           
            return true;
        }

        public void NotifyGetAward(client.protocol.PtcG2CRes_QueryPlunderAward msg)
        {
            // A reply that arrives while the dialog is hidden or not yet prepared is ignored, and
            // m_bRecieveResult stays false.
            if (IsVisible() && Prepared)
            {
                m_bRecieveResult = true;
                // If either vector is empty there is nothing to list, so the dialog closes at once
                // with the success notice.
                if (msg.m_oVecItemNum.Count == 0 || msg.m_oVecItemID.Count == 0)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_GetAward_Success"));
                    SetVisible(false);
                    return;
                }

                uiBehaviour.m_Group_Plunder.gameObject.SetActive(false);
                uiBehaviour.m_List_AwardItem.gameObject.SetActive(true);
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_Identify_Success"));
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("Plunder_Button_GetAward"));

                // Every list slot is visited, and only slots below the shorter of the two vectors
                // are shown. For example, with 5 slots, 3 item IDs and 3 counts, slots 0 to 2 are
                // filled and slots 3 and 4 are hidden; with 3 IDs but only 2 counts, just slots 0
                // and 1 show.
                for (int i = 0; i < uiBehaviour.m_List_AwardItem.Count; i++)
                {
                    IXUIListItem item = uiBehaviour.m_List_AwardItem.GetItemByIndex(i);
                    if (i < msg.m_oVecItemID.Count && i < msg.m_oVecItemNum.Count)
                    {
                        item.gameObject.SetActive(true);
                        Item tmpItem = ItemManager.Instance.GetItem(msg.m_oVecItemID[i]);
                        // When the item ID is unknown, the slot is hidden.
                        if (tmpItem != null)
                        {
                            item.SetIconTexture(tmpItem.Base.IconFile);
                            item.SetQuality(tmpItem.Base.Quality);

                            // These values let OnClickListAwardItem pass the slot to the tip
                            // manager, which shows the tip for the stored item.
                            item.DataType = 1;
                            item.Data = tmpItem;
                        }
                        else
                        {
                            item.gameObject.SetActive(false);
                        }

                        item.SetText("Label_Num", msg.m_oVecItemNum[i].ToString());
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
            }
        }
        public bool OnClickListAwardItem(IXUIListItem listItem)
        {
            Common.Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// Hiding clears all three records, so a later show without a Show method finds none of
        /// them set.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            if (!bIsVisible)
            {
                m_ExplorePlunderData = null;
                m_OtherPlunderData = null;
                m_DefendPlunderData = null;
            }
            // This must be read before the base call, because afterwards IsVisible already reports
            // hidden. It is true only for a real change from shown to hidden, so hiding an already
            // hidden dialog neither refreshes nor flushes.
            bool WasVisible = IsVisible() && Prepared && !bIsVisible;
            base.SetVisible(bIsVisible);
            if (WasVisible)
            {
                // The plunder info is refreshed first, then each queued notice is shown once and
                // the queue is emptied.
                Logic.Plunder.Instance.RefreshPlunderInfo();
                for (int i = 0; i < m_AwardList.Count; i++)
                {
                    DlgFlyText.singleton.AddSystemInfo(m_AwardList[i]);
                }
                m_AwardList.Clear();
            }
        }
        /// <summary>
        /// Each Show method stores one record and clears the other two before showing, so OnShow
        /// reads exactly one raid kind.
        /// </summary>
        public void ShowExploreComplete(client.protocol.ClientOwnerPlunderData plunderData)
        {
            m_ExplorePlunderData = plunderData;
            m_OtherPlunderData = null;
            m_DefendPlunderData = null;
            SetVisible(true);
        }

        public void ShowDefendComplete(client.protocol.ClientDefendPlunderData plunderData)
        {
            m_DefendPlunderData = plunderData;
            m_ExplorePlunderData = null;
            m_OtherPlunderData = null;
            SetVisible(true);
        }

        public void ShowOtherComplete(client.protocol.ClientOtherPlunderData plunderData)
        {
            m_OtherPlunderData = plunderData;
            m_ExplorePlunderData = null;
            m_DefendPlunderData = null;
            SetVisible(true);
        }

        /// <summary>
        /// Queued notices are cleared by OnShow, so they must be added after the dialog is shown in
        /// order to appear when it closes.
        /// </summary>
        public void AddAwardList(string info)
        {
            m_AwardList.Add(info);
        }

    }
}
