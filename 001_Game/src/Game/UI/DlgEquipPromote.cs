/*
 * Shows what an equipment upgrade will turn an item into and what it costs. ShowInfo stores the
 * item data and opens the screen. OnShow then looks up the upgrade row for that item's ID and
 * fills the old and new item slots. It also fills one or two material slots with held against
 * needed counts, and shows the money cost, coloured by whether the role can pay it. Promote sends
 * the upgrade request for the stored item's unique ID and closes the screen, and closing clears
 * the stored item.
 */
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    public class DlgEquipPromote : DlgBase<DlgEquipPromote, DlgEquipPromoteBehaviour>
    {
        /// <summary>
        /// Set only by ShowInfo and cleared on close; OnShow and OnClickButtonPromote read it with
        /// no null check, so the screen must be opened through ShowInfo.
        /// </summary>
        private client.protocol.CItemData m_ItemData;

        public override string fileName
        {
            get
            {
                return "DlgEquipPromote.UI";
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
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            // Only the two-material list raises OnClickItem; slots in m_Group_Gem_Sp and
            // m_Group_Gem2 get item data but no click handler here.
            uiBehaviour.m_Group_Gem.RegisterListOnClickEventHandler(OnClickItem);
            uiBehaviour.m_Button_Promote.RegisterClickEventHandler(OnClickButtonPromote);
        }

        protected override void OnShow()
        {
            DataItemupgrade data = DataItemupgradeManager.Instance.GetDataByOldItem((int)m_ItemData.m_oItemBase.m_dwItemID);
            // With no upgrade row for this item, OnShow stops here, and the widgets keep whatever
            // an earlier showing left in them.
            if (data == null)
            {
                return;
            }

            //原装备信息
            IXUIListItem olditem = uiBehaviour.m_Group_Gem_Sp.GetItemByIndex(0);
            Item olditemcacheObject = ItemManager.Instance.GetItem(data.OldItem);
            SetListItemInfo(olditem, olditemcacheObject);
            uiBehaviour.m_Label_Title01.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(olditemcacheObject));
            // The old item's count is the stack count carried in the item data itself, while the
            // material counts below come from bag totals.
            uiBehaviour.m_Label_Num01.SetText(GetItemNumInfo(m_ItemData.m_oItemBase.m_wItemCount, data.OldItemNum));

            //新装备信息
            IXUIListItem newitem = uiBehaviour.m_Group_Gem_Sp.GetItemByIndex(1);
            Item newitemcacheObject = ItemManager.Instance.GetItem(data.NewItem);
            SetListItemInfo(newitem, newitemcacheObject);
            uiBehaviour.m_Label_Title02.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(newitemcacheObject));
            uiBehaviour.m_Label_Num02.SetText(data.NewItemNum.ToString());

            //两个材料信息
            if (data.MaterialItem1 != 0 && data.MaterialItem2 != 0)
            {
                // Layout choice: two materials use m_Function1 with two slots in m_Group_Gem. A
                // single material of either kind uses m_Function2 with the first slot of
                // m_Group_Gem2 and the fifth title and count labels. With no materials, both
                // groups are hidden. A material ID of 0 means no material.
                uiBehaviour.m_Function1.gameObject.SetActive(true);
                uiBehaviour.m_Function2.gameObject.SetActive(false);
                IXUIListItem material1 = uiBehaviour.m_Group_Gem.GetItemByIndex(0);
                if (material1 != null)
                {
                    material1.gameObject.SetActive(true);
                    Item material1cacheObject = ItemManager.Instance.GetItem(data.MaterialItem1);
                    SetListItemInfo(material1, material1cacheObject);
                    uiBehaviour.m_Label_Title03.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(material1cacheObject));
                    uiBehaviour.m_Label_Num03.SetText(GetItemNumInfo((int)Logic.RoleBag.Instance.GetItemNum_2(data.MaterialItem1), data.MaterialNum1));
                }

                IXUIListItem material2 = uiBehaviour.m_Group_Gem.GetItemByIndex(1);
                if (material2 != null)
                {
                    material2.gameObject.SetActive(true);
                    Item material2cacheObject = ItemManager.Instance.GetItem(data.MaterialItem2);
                    SetListItemInfo(material2, material2cacheObject);
                    uiBehaviour.m_Label_Title04.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(material2cacheObject));
                    uiBehaviour.m_Label_Num04.SetText(GetItemNumInfo((int)Logic.RoleBag.Instance.GetItemNum_2(data.MaterialItem2), data.MaterialNum2));
                }
            }
            else if (data.MaterialItem1 != 0)
            {
                uiBehaviour.m_Function1.gameObject.SetActive(false);
                uiBehaviour.m_Function2.gameObject.SetActive(true);
                IXUIListItem material1 = uiBehaviour.m_Group_Gem2.GetItemByIndex(0);
                if (material1 != null)
                {
                    material1.gameObject.SetActive(true);
                    Item material1cacheObject = ItemManager.Instance.GetItem(data.MaterialItem1);
                    SetListItemInfo(material1, material1cacheObject);
                    uiBehaviour.m_Label_Title05.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(material1cacheObject));
                    uiBehaviour.m_Label_Num05.SetText(GetItemNumInfo((int)Logic.RoleBag.Instance.GetItemNum_2(data.MaterialItem1), data.MaterialNum1));
                }
            }
            else if (data.MaterialItem2 != 0)
            {
                uiBehaviour.m_Function1.gameObject.SetActive(false);
                uiBehaviour.m_Function2.gameObject.SetActive(true);
                IXUIListItem material2 = uiBehaviour.m_Group_Gem2.GetItemByIndex(0);
                if (material2 != null)
                {
                    material2.gameObject.SetActive(true);
                    Item material2cacheObject = ItemManager.Instance.GetItem(data.MaterialItem2);
                    SetListItemInfo(material2, material2cacheObject);
                    uiBehaviour.m_Label_Title05.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(material2cacheObject));
                    uiBehaviour.m_Label_Num05.SetText(GetItemNumInfo((int)Logic.RoleBag.Instance.GetItemNum_2(data.MaterialItem2), data.MaterialNum2));
                }
            }
            else
            {
                uiBehaviour.m_Function1.gameObject.SetActive(false);
                uiBehaviour.m_Function2.gameObject.SetActive(false);
            }

            //金币信息
            if (Logic.RoleBag.Instance.Money >= (ulong)data.NeedMoney)
            {
                // Green 00ff00 when money covers NeedMoney, otherwise ff6363; the figure shown is
                // always the cost, never the money held.
                uiBehaviour.m_Label_Money.SetText(Function.GetColoredString(data.NeedMoney.ToString(), "00ff00"));
            }
            else
            {
                uiBehaviour.m_Label_Money.SetText(Function.GetColoredString(data.NeedMoney.ToString(), "ff6363"));
            }
        }

        /// <summary>
        /// Builds a count string in which only the held figure is wrapped in a colour tag closed by
        /// [-]. For example, held 3 of 5 needed gives [ff6363]3[-]/5, and held 5 of 5 gives
        /// [00ff00]5[-]/5, because equal counts already count as enough.
        /// </summary>
        public string GetItemNumInfo(int totalCount, int needCount)
        {
            if (totalCount >= needCount)
            {
                return string.Format("[{0}]{1}[-]/{2}", "00ff00", totalCount, needCount);
            }
            else
            {
                return string.Format("[{0}]{1}[-]/{2}", "ff6363", totalCount, needCount);
            }
        }

        /// <summary>
        /// Does nothing if either argument is null, so a missing item row leaves the slot as it
        /// was. The item is stored on the slot as Data with DataType 1, and OnClickItem hands that
        /// list item to TipManager.
        /// </summary>
        public void SetListItemInfo(IXUIListItem listItem, Item item)
        {
            if ((listItem != null) && (item != null))
            {
                listItem.SetIconTexture(item.Base.IconFile);
                listItem.SetQuality(item.Base.Quality);
                listItem.DataType = 1;
                listItem.Data = item;
            }
        }

        public bool OnClickItem(IXUIListItem listItem)
        {
            Game.Common.Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);

            return true;
        }

        public void ShowInfo(client.protocol.CItemData itemData)
        {
            m_ItemData = itemData;
            SetVisible(true);
        }

        public bool OnClickButtonPromote(IXUIButton iXUIButton)
        {
            // The unique ID must be read before closing, because OnClickButtonClose clears
            // m_ItemData; the screen closes right after sending, without waiting for a reply.
            Logic.RoleEquip.Instance.SendMsgReqItemPromote(m_ItemData.m_oItemBase.m_qwUniqID);
            OnClickButtonClose(null);

            return true;
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            m_ItemData = null;
            SetVisible(false);

            return true;
        }
    }
}
