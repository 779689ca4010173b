/*
 * The character panel: name, profession, level and the equipped items (RoleEquip.RoleEquipParts),
 * the first half of the parts in the left list and the rest in the right list. A click on an item
 * shows its tip. ShowBag opens the panel together with the bag.
 */
using Game.Common;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgBaseProperty : DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>
    {
        public override string fileName { get { return "DlgBaseProperty.UI"; } }

        // Equipment parts of the left and right lists, split as RefreshEquipInfo splits RoleEquipParts.
        public static readonly byte[] LeftPart = { 0, 1, 2, 3, 4 };
        public static readonly byte[] RightPart = { 5, 6, 7, 8 };

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_ItemList_Left.RegisterListOnClickEventHandler(OnEquipClick);
            uiBehaviour.m_ItemList_Right.RegisterListOnClickEventHandler(OnEquipClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            PlayerRole role = PlayerRole.Instance;
            uiBehaviour.m_Label_Name.SetText(role.Name ?? string.Empty);
            if (role.Profession < Define.TalkHead.Length)
            {
                uiBehaviour.m_Texture_Me.SetTexture(Define.TalkHead[role.Profession]);
            }
            RefreshRoleLevelInfo();
            RefreshEquipInfo();
        }

        public void RefreshRoleLevelInfo()
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_LV.SetText(PlayerRole.Instance.Level.ToString());
            }
        }

        public void RefreshEquipInfo()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            CItemData[] parts = RoleEquip.Instance.RoleEquipParts;
            int nLeft = (parts.Length + 1) / 2;
            FillEquips(uiBehaviour.m_ItemList_Left, parts, 0, nLeft);
            FillEquips(uiBehaviour.m_ItemList_Right, parts, nLeft, parts.Length);
        }

        // Holy equipment changes refresh the equipment icons.
        public void ShowHolyEquipIcon()
        {
            RefreshEquipInfo();
        }

        private static void FillEquips(IXUIList list, CItemData[] parts, int nBegin, int nEnd)
        {
            while (list.Count < nEnd - nBegin && null != list.AddListItem())
            {
            }
            for (int i = nBegin; i < nEnd && i - nBegin < list.Count; ++i)
            {
                IXUIListItem item = list.GetItemByIndex(i - nBegin);
                CItemData equip = parts[i];
                Item itemInfo = null == equip ? null : ItemManager.Instance.GetItem(equip.m_oItemBase.m_dwItemID);
                if (null == itemInfo)
                {
                    item.Clear();
                    item.Data = null;
                    continue;
                }
                if (!string.IsNullOrEmpty(itemInfo.Base.IconFile))
                {
                    item.SetIconTexture(itemInfo.Base.IconFile);
                }
                item.SetQuality(itemInfo.Base.Quality);
                item.Id = (int)equip.m_oItemBase.m_dwItemID;
                item.DataType = (int)enumDataType.BAG;
                item.Data = equip;
            }
        }

        public void ShowBag()
        {
            SetVisible(true);
            DlgBag.singleton.SetVisible(true);
        }

        public void ShowItemBag()
        {
            ShowBag();
        }

        // The panel opens no item-source panel of its own, so a press elsewhere has nothing to close.
        public void ProcessMousePressForItem()
        {
        }

        private bool OnEquipClick(IXUIListItem item)
        {
            if (null != item && null != item.Data)
            {
                Singleton<TipManager>.singleton.OnListClickShowTips(item);
            }
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            DlgBag.singleton.SetVisible(false);
            return true;
        }
    }
}
