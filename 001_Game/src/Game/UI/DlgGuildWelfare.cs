/*
 * Shows the guild weekly welfare dialog in one of three modes, chosen by the Show methods before
 * the dialog becomes visible and rebuilt by RefreshImplement. Acceptable mode shows last week's
 * guild level, the medal and item costs next to what the player holds, and the first reward item.
 * Forbidden mode switches to the second panel and shows a reason text taken from RoleGuild's
 * WelfareInfo. Accepted mode writes the awarded level back into WelfareInfo and then reuses the
 * Acceptable layout. Accepting only sends a request through RoleGuild, and the dialog stays open
 * until a close or cancel control hides it.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
namespace Game.UI
{
    public class DlgGuildWelfare : DlgBase<DlgGuildWelfare, DlgGuildWelfareBehaviour>
    {
        /// <summary>
        /// Decides which Refresh method RefreshImplement runs.
        /// </summary>
        enum ShowMode
        {
            Acceptable,
            Accepted,
            Forbidden
        }

        ShowMode m_eShowMode;

        /// <summary>
        /// Guild level passed to ShowAward; only the Accepted mode reads it.
        /// </summary>
        public int m_iLevel;

        public override string fileName { get { return "DlgGuildWelfare.UI"; } }

        public override void Init()
        {
            
        }

        /// <summary>
        /// Each Show method sets the mode before SetVisible, so any refresh that showing triggers
        /// already sees the right layout.
        /// </summary>
        public void ShowForbidden()
        {
            m_eShowMode = ShowMode.Forbidden;
            SetVisible(true);
        }

        public void ShowAccpetable()
        {
            m_eShowMode = ShowMode.Acceptable;
            SetVisible(true);
        }

        public void ShowAward(int level)
        {
            m_iLevel = level;
            m_eShowMode = ShowMode.Accepted;
            SetVisible(true);
        }

        /// <summary>
        /// Rebuilds the layout every time the dialog opens, so costs and bag counts reflect the
        /// current state.
        /// </summary>
        protected override void OnShow()
        {
            this.Refresh();
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            // Ok and No2 both only hide the dialog; Ok2 is the control that sends the welfare
            // request.
            this.uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnCancel);
            this.uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnCancel);
            this.uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnAccept);
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            this.uiBehaviour.m_Sprite_BGStretch.RegisterSpriteClickEventHandler(OnCloseWelware);
            this.uiBehaviour.m_List_ShowItem.RegisterListOnClickEventHandler(OnItemClick);
        }

        /// <summary>
        /// Opens the item tip for a reward slot. Data holds the DataItem that RefreshAcceptable
        /// stored there, and slots with no data or data of another type are ignored.
        /// </summary>
        public bool OnItemClick(IXUIListItem uiListItem)
        {
            if (uiListItem != null)
            {
                if (uiListItem.Data != null)
                {
                    DataItem item  = uiListItem.Data as DataItem;
                    if (item != null)
                    {
                        Game.Item xItem = Game.ItemManager.Instance.GetItem(item.ID);
                        Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(xItem);
                    }
                    
                }
            }
            return false;
        }
        public bool OnCloseWelware(IXUISprite iXSprite)
        {
            this.SetVisible(false);
            return true;
        }

        public bool OnClose(IXUIButton iXButton)
        {
            this.SetVisible(false);
            return true;
        }

        public bool OnAccept(IXUIButton iXButton)
        {
            // Only sends the request; the dialog stays visible and is not refreshed here.
            Game.Logic.RoleGuild.Instance.SendReqForWelfare();
            
            return false;
        }

        public bool OnCancel(IXUIButton iXButton)
        {
            this.SetVisible(false);
            return false;
        }
        protected override void RefreshImplement()
        {
            switch (m_eShowMode)
            {
                case ShowMode.Acceptable:
                    this.RefreshAcceptable();
                    break;
                case ShowMode.Accepted:
                    this.RefreshAccepted();
                    break;
                case ShowMode.Forbidden:
                    this.RefreshForbidden();
                    break;
            }
            
        }

        void RefreshForbidden()
        {
            // Without WelfareInfo nothing is toggled, so both panels keep their previous state.
            if (Game.Logic.RoleGuild.Instance.WelfareInfo == null)
                return;

            uiBehaviour.m_Function1.gameObject.active = false;
            uiBehaviour.m_Function2.gameObject.active = true;


            // A tag of 1 or 4 selects the reason text; any other value leaves the label with
            // whatever text it already had.
            if (Game.Logic.RoleGuild.Instance.WelfareInfo.m_btTeag == 1)
            {
                uiBehaviour.m_LabelInfoSp.SetText(LocalString.Instance.Get("Guild_Welfare_CanNotGet"));
            }
            if (Game.Logic.RoleGuild.Instance.WelfareInfo.m_btTeag == 4)
            {
                uiBehaviour.m_LabelInfoSp.SetText(LocalString.Instance.Get("Guild_Welfare_AleardGet"));
            
            }

        }
        void RefreshAccepted()
        {
            this.uiBehaviour.m_Function1.gameObject.active = true;
            this.uiBehaviour.m_Message1.gameObject.active = true;

            // Rewards are looked up by the level passed to ShowAward, not by WelfareInfo. Only the
            // first reward item and its count are shown, for example a name followed by X5.
            DataGuildwelfare dataGuildWelfare = DataGuildwelfareManager.Instance.GetDataByGuildLevel(m_iLevel);
            if (dataGuildWelfare != null)
            {
                string showValue = "";
                DataItem item = null;
                if (dataGuildWelfare.ItemID.Count > 0 && dataGuildWelfare.ItemNums.Count > 0)
                {
                    item = DataItemManager.Instance.GetDataByID(dataGuildWelfare.ItemID[0]);
                    if (item != null)
                    {
                        showValue = showValue + (item.ItemName + "X" + dataGuildWelfare.ItemNums[0].ToString());
                        

                    }
                }
                this.uiBehaviour.m_Label_TowerAwardInfo.SetText(showValue);

                
                if (Game.Logic.RoleGuild.Instance.WelfareInfo != null)
                {
                    // Writes the awarded level into the shared WelfareInfo, so RefreshAcceptable,
                    // which reads m_btLastWeekLevel, shows costs and rewards for the same level.
                    // The byte cast keeps the low eight bits, so a level of 256 would be stored as
                    // 0. When WelfareInfo is null the Acceptable part is skipped entirely.
                    Game.Logic.RoleGuild.Instance.WelfareInfo.m_btLastWeekLevel = (byte)this.m_iLevel;                  
                    
                    this.RefreshAcceptable();
                }
            }
        }

        void RefreshAcceptable()
        {
            int iLevel = 0;
            if (Game.Logic.RoleGuild.Instance.WelfareInfo == null)
                return;
            // The level shown and used for the cost lookup comes from WelfareInfo, not from
            // m_iLevel.
            iLevel = Game.Logic.RoleGuild.Instance.WelfareInfo.m_btLastWeekLevel;
            uiBehaviour.m_Function1.gameObject.active = true;
            uiBehaviour.m_Function2.gameObject.active = false;


            DataGuildwelfare dataGuildWelfare = DataGuildwelfareManager.Instance.GetDataByGuildLevel(iLevel);
          
            uiBehaviour.m_Label_TitleValue.SetText(iLevel.ToString());
            
            if (dataGuildWelfare != null)
            {
                DataItem item = DataItemManager.Instance.GetDataByID(dataGuildWelfare.CostID);
                if (item != null)
                {
                    int itemNumber = Game.Logic.RoleBag.Instance.GetItemNum(dataGuildWelfare.CostID);
                    // Guild_Welfare_CostValue takes the required amount first and the amount owned
                    // second. The item cost line is only set when the cost item exists in the item
                    // table, while the medal line is always set.
                    uiBehaviour.m_LabelCostValue2.SetText(string.Format(LocalString.Instance.Get("Guild_Welfare_CostValue"), (dataGuildWelfare.CostNums),itemNumber));
                }
                long dwMedal = Game.Logic.RoleGuild.Instance.PlayerGuildInfo.m_dwMedal;
                uiBehaviour.m_LabelCostValue1.SetText(string.Format(LocalString.Instance.Get("Guild_Welfare_CostValue"),dataGuildWelfare.CostMedal,dwMedal));

                // Counts list slots already filled. It only advances when slot 0 was found, so
                // when there is no reward the loop below hides every slot.
                int index = 0;
                if (dataGuildWelfare.ItemID.Count > 0 && dataGuildWelfare.ItemNums.Count > 0)
                {
                    item = DataItemManager.Instance.GetDataByID(dataGuildWelfare.ItemID[0]);
                    if (item != null)
                    {
                      
                        IXUIListItem listItem = uiBehaviour.m_List_ShowItem.GetItemByIndex(0);
                        if (listItem != null)
                        {
                            listItem.gameObject.SetActive(true);
                            listItem.Clear();
                            listItem.SetIconTexture(item.IconFile);
                            listItem.SetQuality(item.Quality);
                            listItem.Data = item;
                            index++;
                        }
                        // The count label is set even when slot 0 could not be found.
                        this.uiBehaviour.m_LabelBox.SetText("X" + dataGuildWelfare.ItemNums[0].ToString());
                    }
                }

                // Clears and hides every remaining slot so that entries from an earlier refresh do
                // not stay on screen.
                while (index < uiBehaviour.m_List_ShowItem.Count)
                {
                    IXUIListItem otherListItem= uiBehaviour.m_List_ShowItem.GetItemByIndex(index);
                    if (otherListItem != null)
                    {
                        otherListItem.Clear();
                        otherListItem.gameObject.SetActive(false);
                    }
                    index++;
                }
            }
        }

    
    }
}
