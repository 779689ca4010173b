/*
 * Gem compose: shows the chosen gem and the gem it composes into with their attributes, the held
 * count against the count needed and the player's money; the compose button asks RoleEquip to
 * compose. Bag and money changes refresh it while it is open.
 */
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgCompound : DlgBase<DlgCompound, DlgCompoundBehaviour>
    {
        private CItemData m_GemData;

        public override string fileName
        {
            get { return "DlgCompound.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Compound.RegisterClickEventHandler(OnClickCompound);
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        public void ShowGemCompare(CItemData itemData)
        {
            m_GemData = itemData;
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshMoneyInfo();
            if (m_GemData == null)
            {
                return;
            }
            int id = (int)m_GemData.m_oItemBase.m_dwItemID;
            GemItem gem = ItemManager.Instance.GetGem(id);
            if (gem == null)
            {
                return;
            }
            GemItem target = ItemManager.Instance.GetGem(gem.Gem.GemComposeTarget);
            ShowGem(gem, 0, uiBehaviour.m_Label_Title, uiBehaviour.m_List_Date1);
            ShowGem(target, 1, uiBehaviour.m_Label_Title1, uiBehaviour.m_List_Date2);
            int have = RoleBag.Instance.GetItemNum(id, true) + RoleBag.Instance.GetItemNum(id, false);
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", have, gem.Gem.GemComposeNum));
        }

        private void ShowGem(GemItem gem, int slot, IXUILabel name, IXUIList attrs)
        {
            attrs.Clear();
            IXUIListItem icon = uiBehaviour.m_Group_Gem.GetItemByIndex(slot);
            if (gem == null)
            {
                name.SetText(string.Empty);
                if (icon != null)
                {
                    icon.Clear();
                }
                return;
            }
            name.SetText(gem.GetColoredItemName());
            if (icon != null)
            {
                icon.SetIconTexture(gem.Base.IconFile);
                icon.SetQuality(gem.Base.Quality);
                icon.Data = gem;
            }
            for (int i = 0; i < gem.Gem.Attr.Count && i < gem.Gem.AttrValue.Count; i++)
            {
                IXUIListItem item = attrs.AddListItem();
                if (item != null)
                {
                    item.SetText("Label_Attr", Function.GetAttrString(gem.Gem.Attr[i], gem.Gem.AttrValue[i]));
                }
            }
        }

        public void NotifyBagChanged()
        {
            if (IsVisible() && Prepared)
            {
                Refresh();
            }
        }

        public void RefreshMoneyInfo()
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
            }
        }

        public bool OnClickCompound(IXUIButton button)
        {
            if (m_GemData != null)
            {
                RoleEquip.Instance.SendMsgGemCompose(m_GemData);
            }
            return true;
        }

        public bool OnClickClose(IXUIButton button)
        {
            m_GemData = null;
            SetVisible(false);
            return true;
        }
    }
}
