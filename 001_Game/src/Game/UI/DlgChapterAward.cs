/*
 * Chapter reward dialog that shows the first reward tier a chapter's star total reaches and lets
 * the player request it. Callers set the chapter, the star total and the claimed flag through
 * SetChapter, SetStarNum and SetChapterAwardGot before showing it. OnShow then caches the four
 * item slots, and Refresh picks the tier, fills the slots and sets the claim button from the
 * claimed flag. The claim button sends only the chapter id to the server, and only while a tier is
 * selected.
 */
using System.Collections.Generic;
using Game.Common;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgChapterAward : DlgBase<DlgChapterAward, DlgChapterAwardBehaviour>
    {
        /// <summary>
        /// Cached handles to the first four slots of the item list. SetVisible(false) replaces them
        /// with an empty array and OnShow refills them; slots that are null are skipped during
        /// refresh.
        /// </summary>
        private IXUIListItem[] m_AwardItems = new IXUIListItem[4];

        private uint m_StarNum = 0;
        private int m_Chapter = 0;
        //保存当前selected的领取章节奖励
        private DataChapterreward m_CurrentReward = null;

        /// <summary>
        /// Claimed flag per chapter id, filled only by SetChapterAwardGot. RefreshImplement and
        /// GetChapterAwardGot index it directly, so reading a chapter that was never set throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, bool> m_ChapterAwardGot = new Dictionary<int, bool>();
        private List<DataChapterreward> m_ChapterRewardList = new List<DataChapterreward>();

        public override string fileName
        {
            get 
            {
               return "DlgChapterAward.UI";
            }
        }

        public override void Init()
        {
            for(int i = 0 ; i < 4; ++ i )
            {
                m_AwardItems[i] = uiBehaviour.m_Group_Item.GetItemByIndex(i);
            }
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Button_Get.RegisterClickEventHandler(OnButtonGetClick);

            uiBehaviour.m_Group_Item.RegisterListOnClickEventHandler(OnClickAwardList);
        }

        protected override void OnShow()
        {
            for(int i = 0 ; i < 4; ++ i )
            {
                m_AwardItems[i] = uiBehaviour.m_Group_Item.GetItemByIndex(i);
            }
            Refresh();
        }

        protected override void RefreshImplement()
        {
            RefreshGetAwardInfo();

            // Runs after RefreshGetAwardInfo, so the claimed flag has the final say: an unclaimed
            // chapter gets an enabled button only when a tier was reached.
            if (m_ChapterAwardGot[m_Chapter])
            {
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("LocalName_Ectype_AwardGot"));
                uiBehaviour.m_Button_Get.SetEnable(false);
            }
            else
            {
                uiBehaviour.m_Label_Get.SetText(LocalString.Instance.Get("LocalName_Ectype_AwardToGot"));
                uiBehaviour.m_Button_Get.SetEnable(m_CurrentReward != null && m_StarNum >= m_CurrentReward.StarNum);
            }

        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
            if (!bIsVisible)
            {
                m_AwardItems = new IXUIListItem[4];
            }
        }

        bool OnButtonCloseClick(IXUIButton uiButton)
        {
            // Clearing the selection means a later Get click sends nothing until a refresh selects
            // a tier again.
            m_CurrentReward = null;
            SetVisible(false);
            return true;
        }

        bool OnButtonGetClick(IXUIButton uiButton)
        {
            // Nothing is sent when no tier is selected. The request carries the chapter id cast to
            // ushort, not the selected tier.
            if (m_CurrentReward != null && m_StarNum >= m_CurrentReward.StarNum)
            {
                client.protocol.PtcC2GReq_GetChapterAward req = new client.protocol.PtcC2GReq_GetChapterAward();
                req.m_wChapterID = (ushort)m_Chapter;
                Client.Instance.Network.Send(req);
            }
            return true;
        }
      

        public bool CanGetChapterAward(int Chapter, uint starnum)
        {
            // Returns true as soon as any reward row of the chapter needs no more stars than
            // starnum; a chapter with no rows returns false. For example, rows needing 9 and 18
            // stars with starnum 10 give true.
            List<DataChapterreward> listdata = DataChapterrewardManager.Instance.GetDataListByChapter(Chapter);
            for (int i = 0; i < listdata.Count; ++i)
            {
                if (starnum >= listdata[i].StarNum)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the chapter's rows in list order and stops at the first one whose StarNum the star
        /// total reaches, enabling the button. If no row is reached, m_CurrentReward ends on the
        /// last row with the button disabled. Only an empty list leaves it null, which skips the
        /// slots.
        /// </summary>
        void RefreshGetAwardInfo()
        {
            uiBehaviour.m_Button_Get.SetEnable(false);
            int i = 0;
            for (; i < m_ChapterRewardList.Count; ++i)
            {
                m_CurrentReward = m_ChapterRewardList[i];
                if (m_StarNum >= m_CurrentReward.StarNum)
                {
                    uiBehaviour.m_Button_Get.SetEnable(true);
                    break;
                }
            }

            if (m_CurrentReward == null)
                return;

            // Each slot n shows ItemIDn with the count ItemNumn. An unknown item hides the slot,
            // while a known item without an icon file leaves the slot as it was. DataType 1 and
            // Data hold the item so that OnClickAwardList can show its tip.
            if (m_AwardItems[0] != null)
            {
                Item item = ItemManager.Instance.GetItem(m_CurrentReward.ItemID1);
                if (item != null)
                {
                    if(!string.IsNullOrEmpty(item.Base.IconFile))
                    {
                        m_AwardItems[0].SetVisible(true);
                        m_AwardItems[0].SetIconTexture(item.Base.IconFile);
                        m_AwardItems[0].SetText("Label_0Num", m_CurrentReward.ItemNum1.ToString());
                        m_AwardItems[0].SetQuality(item.Base.Quality);

                        m_AwardItems[0].DataType = 1;
                        m_AwardItems[0].Data = item;
                    }
                }
                else
                {
                    m_AwardItems[0].SetVisible(false);
                }
            }

            if (m_AwardItems[1] != null)
            {
                Item item = ItemManager.Instance.GetItem(m_CurrentReward.ItemID2);
                if (item != null)
                {
                    if(!string.IsNullOrEmpty(item.Base.IconFile))
                    {
                        m_AwardItems[1].SetVisible(true);
                        m_AwardItems[1].SetIconTexture(item.Base.IconFile);
                        m_AwardItems[1].SetText("Label_0Num", m_CurrentReward.ItemNum2.ToString());
                        m_AwardItems[1].SetQuality(item.Base.Quality);

                        m_AwardItems[1].DataType = 1;
                        m_AwardItems[1].Data = item;
                    }
                }
                else
                {
                    m_AwardItems[1].SetVisible(false);
                }
            }

            if (m_AwardItems[2] != null)
            {
                Item item = ItemManager.Instance.GetItem(m_CurrentReward.ItemID3);
                if (item != null)
                {
                    if (!string.IsNullOrEmpty(item.Base.IconFile))
                    {
                        m_AwardItems[2].SetVisible(true);
                        m_AwardItems[2].SetIconTexture(item.Base.IconFile);
                        m_AwardItems[2].SetText("Label_0Num", m_CurrentReward.ItemNum3.ToString());
                        m_AwardItems[2].SetQuality(item.Base.Quality);

                        m_AwardItems[2].DataType = 1;
                        m_AwardItems[2].Data = item;
                    }
                }
                else
                {
                    m_AwardItems[2].SetVisible(false);
                }
            }

            if (m_AwardItems[3] != null)
            {
                Item item = ItemManager.Instance.GetItem(m_CurrentReward.ItemID4);
                if (item != null)
                {
                    if(!string.IsNullOrEmpty(item.Base.IconFile))
                    {
                        m_AwardItems[3].SetVisible(true);
                        m_AwardItems[3].SetIconTexture(item.Base.IconFile);
                        m_AwardItems[3].SetText("Label_0Num", m_CurrentReward.ItemNum4.ToString());
                        m_AwardItems[3].SetQuality(item.Base.Quality);

                        m_AwardItems[3].DataType = 1;
                        m_AwardItems[3].Data = item;
                    }
                }
                else
                {
                    m_AwardItems[3].SetVisible(false);
                }
            }
        }

        public void SetChapter(int Chapter)
        {
            m_CurrentReward = null;
            m_Chapter = Chapter; 
            // The selection is cleared here so the next refresh picks a tier from the new
            // chapter's rows only.
            m_ChapterRewardList = DataChapterrewardManager.Instance.GetDataListByChapter(Chapter); 
        }

        public int GetChapter()
        {
            return m_Chapter; 
        }

        public void SetStarNum(uint StarNum)
        {
            m_StarNum = StarNum;
        }

        public bool OnClickAwardList(IXUIListItem uiListItem)
        {
            // The tip is built from the slot's DataType and Data set during refresh, and no
            // buttons are shown with it.
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(uiListItem);
            return true;
        }

        public void SetChapterAwardGot(int Chapter, bool get)
        {
            m_ChapterAwardGot[Chapter] = get; 
        }

        public bool GetChapterAwardGot(int Chapter)
        {
            return m_ChapterAwardGot[Chapter];
        }
    }
}
