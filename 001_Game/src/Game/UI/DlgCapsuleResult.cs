/*
 * Shows the outcome of a capsule draw and sends the player back to the capsule shop. A caller
 * passes in the server result through SetResultData, and OnRefresh reads that stored result, so it
 * must be set before the dialog refreshes. OnShow starts the redraw, and the OK button hides this
 * dialog and shows DlgCapsule again.
 */
using Game.UI.UICommon;
using UnityEngine;
using Localization;
namespace Game.UI
{
    public class DlgCapsuleResult : DlgBase<DlgCapsuleResult, DlgCapsuleResultBehaviour>
    {
        /// <summary>
        /// Holds the last draw result. Its result field picks the single or the eleven-fold layout,
        /// and addItemResult holds the won items in slot order.
        /// </summary>
        private Frames.CapsuleResultData m_ItemResult;
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2358();
            }
        }

        public override void Init()
        {
           
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent() { 
            //返回探宝首页
             GetBehaviour().m_Button_OK.RegisterClickEventHandler(ReturnCapsuleMain);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
         
            // Any nonzero result means a single draw, so only the first entry of addItemResult is
            // drawn. Zero selects the eleven-slot layout.
            if (m_ItemResult.result != 0)
            {
                //单抽
                GetBehaviour().m_List_one.SetVisible(true);
                GetBehaviour().m_List_eleven.SetVisible(false);
                IXUIList m_List = GetBehaviour().m_List_one;
                IXUIListItem m_Item = m_List.GetUIObject(StringTable.CachedString2359()) as IXUIListItem;

                // If the slot lookup by name fails, the slot is left as it was.
                if (m_Item != null)
                {
                    uint  id= m_ItemResult.addItemResult[0].itemDataID;
                    D.ItemTemplateRow ItemConfig = D.ItemTemplateTable.Instance().GetCapsuleItemConfig((int)id);
                    
                    m_Item.SetText(StringTable.CachedString2159(), ItemConfig.GetName());
                    m_Item.SetText(StringTable.CachedString2352(), m_ItemResult.addItemResult[0].itemCounts.ToString());
                    m_Item.SetIconTexture(ItemConfig.GetItemPicResPath());
                    m_Item.SetQuality(ItemConfig.GetQuality());
                    
                }
                
            }else
            {
                //十一连抽
                GetBehaviour().m_List_one.SetVisible(false);
                GetBehaviour().m_List_eleven.SetVisible(true);
                // Slots are numbered from one and entries are indexed from zero. So i = 0 fills
                // slot 1 from addItemResult[0], and i = 10 fills slot 11 from addItemResult[10].
                for (int i = 0; i < 11; ++i)
                {
                    string name = string.Format(StringTable.CachedString2360(), (i+1));

                    IXUIListItem m_Item = GetBehaviour().m_List_eleven.GetUIObject(name) as IXUIListItem;
                    if (m_Item != null)
                    {
                        uint id = m_ItemResult.addItemResult[i].itemDataID;
                        // Name, icon and quality come from the SoulJade table by data id. Only the
                        // count comes from the server result.
                        D.ItemTemplateRow ItemConfig = D.ItemTemplateTable.Instance().GetCapsuleItemConfig((int)id);
                        m_Item.SetText(string.Format(StringTable.CachedString2361(), (i + 1)), ItemConfig.GetName());
                        m_Item.SetText(string.Format(StringTable.CachedString2362(), (i + 1)), m_ItemResult.addItemResult[i].itemCounts.ToString());
                        m_Item.SetIconTexture(ItemConfig.GetItemPicResPath());
                        m_Item.SetQuality(ItemConfig.GetQuality());

                    }
                }
              
            }    
               
        }
        /// <summary>
        /// Hides this result, shows the DlgCapsule singleton and reports the click as handled.
        /// </summary>
        private bool ReturnCapsuleMain(IXUIButton button) {
            SetVisible(false);
            DlgCapsule.singleton.SetVisible(true);
            return true;
        }
        public void SetResultData(Frames.CapsuleResultData Itemresult)
        {
            m_ItemResult = Itemresult;
        }

    }
}
