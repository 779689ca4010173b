/*
 * Shows a tooltip panel for holy equipment and, depending on where it was opened from, a second
 * panel beside it that compares it with another item. ShowTip, ShowTipWithoutButtons and
 * ShowTipForItemCsv only store the item, an optional config-only entry, the source and whether
 * buttons are allowed, then call SetVisible(true). OnShow reads that state, picks the item to
 * compare against, positions and fills one or both groups, and builds the action buttons for the
 * source. The filled content lists fire reposition events that AdjustGroupTip and
 * AdjustGroupCompareTip use to restack the lower sections under the variable-height skill lists.
 * Button handlers send requests through RoleHolyEquip, open other dialogs, or add an item link to
 * chat, and then hide the tip.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Game.UI.UICommon;
using client.protocol;
using System;
using Game.Logic;
using Game.Data;
using Game.Common;

namespace Game.UI
{
    /// <summary>
    /// Dialog controller paired with DlgHolyTipBehaviour, which holds the widget references used
    /// below; the base class loads the layout named by fileName.
    /// </summary>
    public class DlgHolyTip : DlgBase<DlgHolyTip, DlgHolyTipBehaviour>
    {
        public override string fileName
        {
            get
            {
                // Layout resource name returned to the base dialog class when it loads this panel.
                return "DlgHolyTip.UI";
            }
        }
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the icon slot of the tip and of
            // the compared item that SetGroupTipInfo and SetGroupCompareTipInfo fill.
            for (int i = uiBehaviour.m_Equip_Icon.Count; i < 1; i++) uiBehaviour.m_Equip_Icon.AddListItem();
            for (int i = uiBehaviour.m_Equip_Icon_Compare.Count; i < 1; i++) uiBehaviour.m_Equip_Icon_Compare.AddListItem();
        }
        public override void Reset()
        {
        }

        /// <summary>
        /// Wires list repositioning to the two layout adjusters and clicks to closing; all three
        /// content lists of a group share one adjuster, so a change in any of them restacks the
        /// whole group.
        /// </summary>
        public override void RegisterEvent()
        {
            // Adding rows to these lists in SetGroupTipInfo or SetCsvGroupTipInfo triggers a
            // reposition, which runs AdjustGroupTip after the new heights are known.
            uiBehaviour.m_List_Label_Content.RegisterListOnRepositionEventHandler(AdjustGroupTip);
            uiBehaviour.m_List_Label_Content2.RegisterListOnRepositionEventHandler(AdjustGroupTip);
            uiBehaviour.m_List_Label_Content3.RegisterListOnRepositionEventHandler(AdjustGroupTip);
            uiBehaviour.m_List_Label_Content_Compare.RegisterListOnRepositionEventHandler(AdjustGroupCompareTip);
            uiBehaviour.m_List_Label_Content2_Compare.RegisterListOnRepositionEventHandler(AdjustGroupCompareTip);
            uiBehaviour.m_List_Label_Content3_Compare.RegisterListOnRepositionEventHandler(AdjustGroupCompareTip);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            // Clicks on the base map close the tip, subject to the short delay check in
            // OnClickBaseMap.
            uiBehaviour.m_Base_Map.RegisterSpriteClickEventHandler(OnClickBaseMap);
        }

        #region Tip

        /// <summary>
        /// Divisor applied to the accumulated list heights before moving the split lines in
        /// AdjustGroupTip and AdjustGroupCompareTip; the list positions themselves are moved by the
        /// undivided offset.
        /// </summary>
        private float m_MultiFactor = 2.4f;
        /// <summary>
        /// Item shown in the main group; set by ShowTip or ShowTipWithoutButtons, cleared by
        /// ShowTipForItemCsv, and swapped with the worn item for SeePlayer in OnShow.
        /// </summary>
        private CItemData m_ItemData = null;
        /// <summary>
        /// Item shown in the compare group; null means only the main group is shown.
        /// </summary>
        private CItemData m_CompareItemData = null;
        /// <summary>
        /// Config-only entry used when no item instance exists; OnShow reaches it only when
        /// m_ItemData is null.
        /// </summary>
        private HolyEquipItem m_HolyEquipItem = null;
        /// <summary>
        /// Layout x positions of the two groups, captured once in OnShow before any move so later
        /// shows can restore them or centre between them.
        /// </summary>
        private float m_GroupTipX;
        private float m_GroupCompareTipX;
        /// <summary>
        /// Guards the one-time capture of the group x positions.
        /// </summary>
        private bool m_bInitialized = false;
        /// <summary>
        /// Public so callers can change it between a Show call and OnShow; GenerateButtons shows no
        /// buttons while it is false.
        /// </summary>
        public  bool CanGenerateButtons = false;
        /// <summary>
        /// Chooses the button set in GenerateButtons and the comparison rule in OnShow; None gives
        /// no buttons and no comparison.
        /// </summary>
        private TipSourceEnum m_TipSourceEnum = TipSourceEnum.None;
        /// <summary>
        /// Fight power of the compared item, written by SetGroupCompareTipInfo and read by
        /// SetGroupTipInfo to print the difference; it is only read while m_CompareItemData is set.
        /// </summary>
        private int m_CompareFightPower = 0;
        /// <summary>
        /// Time.time at the end of OnShow, used by OnClickBaseMap to ignore taps that arrive just
        /// after opening.
        /// </summary>
        private float m_fTipShowTime;

        /// <summary>
        /// Builds up to four actions for the current source and binds them to the fixed buttons
        /// from the end of the row: Equip gives 3 actions, Bag 4, Auction and ItemSelect 1 each,
        /// and any other source or CanGenerateButtons false gives none, which hides all four
        /// buttons.
        /// </summary>
        public void GenerateButtons()
        {
            List<TipButtonData> buttonDataList = new List<TipButtonData>();
            if (CanGenerateButtons)
            {
                switch (m_TipSourceEnum)
                {
                    case TipSourceEnum.Equip:
                        buttonDataList.Add(new TipButtonData("DlgTipButton_UnEquip", ButtonClickUnEquip));
                        buttonDataList.Add(new TipButtonData("DlgTipButton_Train", ButtonClickTrain));
                        buttonDataList.Add(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickDisplay));
                        break;
                    case TipSourceEnum.Bag:
                        buttonDataList.Add(new TipButtonData("DlgTipButton_Equip", ButtonClickEquip));
                        buttonDataList.Add(new TipButtonData("DlgTipButton_Train", ButtonClickTrain));
                        buttonDataList.Add(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickDisplay));
                        buttonDataList.Add(new TipButtonData("DlgTipButton_Destroy", ButtonClickDestroy));
                        break;
                    case TipSourceEnum.Auction:
                        buttonDataList.Add(new TipButtonData("DlgTipButton_ItemBuy", DlgAuction.singleton.OnClickBuyItem));
                        break;
                    case TipSourceEnum.ItemSelect:
                        buttonDataList.Add(new TipButtonData("DlgTipButton_AddItem", DlgItemSelect.singleton.OnClickAddItem));
                        break;
                }
            }

            // Fixed order of the four slots; the list of actions must not exceed this length,
            // which the largest case, Bag with four, meets exactly.
            IXUIButton[] buttonList = new IXUIButton[] 
            { 
                uiBehaviour.m_Button1, uiBehaviour.m_Button2, uiBehaviour.m_Button3, uiBehaviour.m_Button4
            };

            // Hides the leading slots that get no action, e.g. with 3 actions only m_Button1 is
            // hidden.
            for (int i = 0; i < buttonList.Length - buttonDataList.Count; ++i)
            {
                buttonList[i].gameObject.SetActive(false);
            }

            for (int j = buttonList.Length - buttonDataList.Count; j < buttonList.Length; ++j)
            {
                // Maps slot j back to action index j minus the number of hidden slots; with 3
                // actions, m_Button2 to m_Button4 receive actions 0 to 2, and with 1 action only
                // m_Button4 is used.
                TipButtonData data = buttonDataList[j - (buttonList.Length - buttonDataList.Count)];
                buttonList[j].gameObject.SetActive(true);
                buttonList[j].SetCaption(data.m_Name);
                buttonList[j].RegisterClickEventHandler(data.m_Handler);
            }
        }

        /// <summary>
        /// Sends the take-off request for the shown item by its unique id, then hides the tip
        /// whether or not an item was set.
        /// </summary>
        public bool ButtonClickUnEquip(IXUIButton iXUIButton)
        {
            if (m_ItemData != null)
            {
                RoleHolyEquip.Instance.SendMsgReqPutOffHolyEquip(m_ItemData.m_oItemBase.m_qwUniqID);
            }
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Sends the put-on request for the shown item by its unique id, then hides the tip.
        /// </summary>
        public bool ButtonClickEquip(IXUIButton iXUIButton)
        {
            if (m_ItemData != null)
            {
                RoleHolyEquip.Instance.SendMsgReqPutOnHolyEquip(m_ItemData.m_oItemBase.m_qwUniqID);
            }
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Opens the holy equipment screen on the recast page for this item, passing whether the
        /// tip came from the bag, then hides the tip.
        /// </summary>
        public bool ButtonClickTrain(IXUIButton iXUIButton)
        {
            DlgHolyMain.singleton.OpenDlg(m_ItemData, HolyTrainType.Recast, m_TipSourceEnum == TipSourceEnum.Bag);
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Looks up the config entry by item id to describe what destroying returns, asks for
        /// confirmation, and hides the tip straight away; if the config entry is missing no
        /// confirmation appears and the tip just closes.
        /// </summary>
        public bool ButtonClickDestroy(IXUIButton iXUIButton)
        {
            HolyEquipItem holy = ItemManager.Instance.GetHolyEquip((int)m_ItemData.m_oItemBase.m_dwItemID);
            if (holy != null)
            {
                string returnString = string.Empty;
                // The return text is built only when ReturnItem holds exactly an item id and a
                // count, e.g. entries 5001 and 3 give the localized name of item 5001 with count
                // 3; otherwise the confirmation shows an empty return part.
                if (holy.Holyequip.ReturnItem.Count == 2)
                {
                    Item item = ItemManager.Instance.GetItem(holy.Holyequip.ReturnItem[0]);
                    if (item != null)
                    {
                        returnString = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), item.Base.ItemName, holy.Holyequip.ReturnItem[1]);
                    }
                }
                // The answer arrives after the tip is hidden, so DestroyHolyEquipHandler reads
                // m_ItemData at that later time and depends on it still holding this item.
                DlgWorldBossConfirmBox.singleton.ShowInfo(
                    string.Format(LocalString.Instance.Get("HolyEquip_DestroyConfirm"), returnString),
                    DestroyHolyEquipHandler);
            }
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Sends the decompose request only on confirmation, passing the unique id and whether the
        /// item was opened from the bag.
        /// </summary>
        public void DestroyHolyEquipHandler(bool bOK)
        {
            if(bOK)
            {
                Game.Logic.RoleHolyEquip.Instance.SendMsgReqDecomposeHolyEquip(m_ItemData.m_oItemBase.m_qwUniqID, m_TipSourceEnum == TipSourceEnum.Bag);
            }
        }

        /// <summary>
        /// Builds an item link from the player id, unique id, item id and display name, and inserts
        /// it into the private chat if that is open, otherwise into the main chat.
        /// </summary>
        public bool ButtonClickDisplay(IXUIButton iXUIButton)
        {
            string itemName = RoleHolyEquip.Instance.GetItemName(m_ItemData);
            string url = Singleton<UrlManager>.singleton.GenerateItemUrl(PlayerRole.Instance.Id, m_ItemData.m_oItemBase.m_qwUniqID, m_ItemData.m_oItemBase.m_dwItemID, itemName);

            // With private chat already visible the link goes there and no other panel changes.
            if (DlgChatPrivately.singleton.IsVisible())
            {
                DlgChatPrivately.singleton.AddInput(url);
            }
            else
            {
                // Otherwise the main chat is shown and refreshed and the property, bag and
                // attribute panels are hidden so the chat is in view.
                DlgChat.singleton.AddInput(url);
                DlgChat.singleton.SetVisible(true);
                DlgChat.singleton.Refresh();
                DlgBaseProperty.singleton.SetVisible(false);
                DlgBag.singleton.SetVisible(false);
                DlgAttribute.singleton.SetVisible(false);
            }

            CloseDlg();
            return true;
        }



        #region Button Event

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            CloseDlg();
            return true;
        }

        /// <summary>
        /// Closes the tip on a base map tap, except in the first 0.5 seconds after it was shown.
        /// </summary>
        public bool OnClickBaseMap(IXUISprite sprite)
        {
            // m_fTipShowTime is stamped at the end of OnShow, so a tap at 0.3 seconds is ignored
            // and one at 0.6 seconds closes the tip.
            if (Time.time - m_fTipShowTime < 0.5f)
                return true;

            CloseDlg();

            return true;
        }

        #endregion

        /// <summary>
        /// All button handlers end here; hiding the dialog does not clear the stored item fields in
        /// the code shown.
        /// </summary>
        public void CloseDlg()
        {
            SetVisible(false);
        }

        /// <summary>
        /// Picks the comparison item from the source, lays out one or two groups, fills them, then
        /// rebuilds the buttons and stamps the show time; it runs on every SetVisible(true).
        /// </summary>
        protected override void OnShow()
        {
            // The positions are taken from the layout on the first show only, because later shows
            // move m_Group_Tip and would otherwise record a moved value.
            if (!m_bInitialized)
            {
                m_bInitialized = true;
                m_GroupTipX = uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.x;
                m_GroupCompareTipX = uiBehaviour.m_Group_CompareTip.gameObject.transform.localPosition.x;
            }

            // For bag and auction items the compare group shows whatever the player wears in the
            // same part; if nothing is worn the lookup gives null and only the main group is
            // shown.
            if (m_TipSourceEnum == TipSourceEnum.Bag || m_TipSourceEnum == TipSourceEnum.Auction)
            {
                int part = RoleHolyEquip.Instance.GetPartIDByHolyEquip(m_ItemData);
                m_CompareItemData = RoleHolyEquip.Instance.GetHolyEquipByPart(part);
            }

            // For another player's item, the player's own worn item of the same part moves into
            // the main group and the viewed item into the compare group; if the player wears
            // nothing there, the viewed item stays alone in the main group.
            if (m_TipSourceEnum == TipSourceEnum.SeePlayer)
            {
                int part = RoleHolyEquip.Instance.GetPartIDByHolyEquip(m_ItemData);
                CItemData remplate = RoleHolyEquip.Instance.GetHolyEquipByPart(part);
                if (remplate != null)
                {
                    m_CompareItemData = m_ItemData;
                    m_ItemData = remplate;
                }
            }

            // With one item the main group is centred between the two recorded positions, e.g. x
            // values -200 and 200 place it at 0, and the compare group is hidden.
            if (m_ItemData != null && m_CompareItemData == null)
            {
                uiBehaviour.m_Group_Tip.gameObject.transform.localPosition = new Vector3(
                    (m_GroupTipX + m_GroupCompareTipX) * 0.5f,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.y,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.z);
                uiBehaviour.m_Group_Tip.gameObject.SetActive(true);
                uiBehaviour.m_Group_CompareTip.gameObject.SetActive(false);
                SetGroupTipInfo();
            }
            else if (m_ItemData != null && m_CompareItemData != null)
            {
                // With two items both groups return to their recorded layout positions.
                uiBehaviour.m_Group_Tip.gameObject.transform.localPosition = new Vector3(
                    m_GroupTipX,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.y,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.z);
                uiBehaviour.m_Group_CompareTip.gameObject.transform.localPosition = new Vector3(
                    m_GroupCompareTipX,
                    uiBehaviour.m_Group_CompareTip.gameObject.transform.localPosition.y,
                    uiBehaviour.m_Group_CompareTip.gameObject.transform.localPosition.z);
                uiBehaviour.m_Group_Tip.gameObject.SetActive(true);
                uiBehaviour.m_Group_CompareTip.gameObject.SetActive(true);
                // The compare group is filled first because that stores m_CompareFightPower, which
                // SetGroupTipInfo then uses for the power difference.
                SetGroupCompareTipInfo();
                SetGroupTipInfo();
            }
            else if (m_HolyEquipItem != null)
            {
                // With only a config entry the main group is centred as in the single-item case
                // and filled from config data; if all three sources are null neither group is
                // touched and only the buttons are rebuilt.
                uiBehaviour.m_Group_Tip.gameObject.transform.localPosition = new Vector3(
                    (m_GroupTipX + m_GroupCompareTipX) * 0.5f,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.y,
                    uiBehaviour.m_Group_Tip.gameObject.transform.localPosition.z);
                uiBehaviour.m_Group_Tip.gameObject.SetActive(true);
                uiBehaviour.m_Group_CompareTip.gameObject.SetActive(false);

                SetCsvGroupTipInfo();
            }

            // Buttons are rebuilt on every show so a new source never keeps the previous source's
            // actions.
            GenerateButtons();
            m_fTipShowTime = Time.time;
        }

        /// <summary>
        /// Opens the tip with buttons for the given source; clearing the compare item and config
        /// entry ensures OnShow takes an item branch and recomputes the comparison.
        /// </summary>
        public void ShowTip(CItemData itemData, TipSourceEnum source)
        {
            m_ItemData = itemData;
            m_CompareItemData = null;
            m_HolyEquipItem = null;
            CanGenerateButtons = true;
            m_TipSourceEnum = source;
            SetVisible(true);
        }

        /// <summary>
        /// Opens the tip for an item with no buttons and source None, so OnShow does no comparison.
        /// </summary>
        public void ShowTipWithoutButtons(CItemData itemData)
        {
            m_ItemData = itemData;
            m_CompareItemData = null;
            m_HolyEquipItem = null;
            CanGenerateButtons = false;
            m_TipSourceEnum = TipSourceEnum.None;
            SetVisible(true);
        }

        /// <summary>
        /// Looks up the config entry by id and opens the config-only tip; an unknown id leaves the
        /// tip unchanged and closed.
        /// </summary>
        public void ShowTipForItemCsv(int itemID)
        {
            HolyEquipItem takeItem = ItemManager.Instance.GetHolyEquip(itemID);
            if (takeItem != null)
            {
                ShowTipForItemCsv(takeItem);
            }
        }

        /// <summary>
        /// Opens the tip from config data alone; clearing m_ItemData is what sends OnShow to the
        /// config branch. A null entry returns without showing anything.
        /// </summary>
        public void ShowTipForItemCsv(HolyEquipItem equipItem)
        {
            if (equipItem == null)
            {
                return;
            }
            m_HolyEquipItem = equipItem;
            m_ItemData = null;
            m_CompareItemData = null;
            CanGenerateButtons = false;
            m_TipSourceEnum = TipSourceEnum.None;
            SetVisible(true);
        }

        /// <summary>
        /// Fills the main group from m_ItemData and its config entry; if the item detail is not
        /// holy equipment or the config entry is missing it returns early and the group keeps its
        /// previous contents.
        /// </summary>
        private void SetGroupTipInfo()
        {
            CItemData itemData = m_ItemData;
            // A failed cast gives null here rather than an exception, which the check below relies
            // on.
            ItemDetail_HolyEquip holyEquip = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquip == null)
            {
                return;
            }

            HolyEquipItem holyItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (holyItem == null)
            {
                return;
            }

            uiBehaviour.m_Label_Name.SetText(RoleHolyEquip.Instance.GetItemName(holyEquip, holyItem));
            int quality = RoleHolyEquip.Instance.GetQuality(holyEquip, holyItem);
            // Uses the single icon slot made sure of in Init.
            IXUIListItem listItem = uiBehaviour.m_Equip_Icon.GetItemByIndex(0);
            listItem.SetQuality(quality);
            listItem.SetIconTexture(holyItem.Base.IconFile);

            // Power is shown as a plain number, and with a compared item the difference is
            // appended, e.g. 1200 against 1000 adds the up-arrow text and 200 in green, 900
            // against 1000 adds the down-arrow text and 100 in red, and equal powers add nothing.
            int holyEquipPower = RoleHolyEquip.Instance.GetHolyEquipFightPower(itemData);
            string strPower = holyEquipPower.ToString();
            if (m_CompareItemData != null)
            {
                if (holyEquipPower > m_CompareFightPower)
                {
                    strPower += Function.GetColoredString(string.Format("  {0}{1}", LocalString.Instance.Get("DlgTip_UpArrow"), holyEquipPower - m_CompareFightPower), "00ff00");
                }
                else if (holyEquipPower < m_CompareFightPower)
                {
                    strPower += Function.GetColoredString(string.Format("  {0}{1}", LocalString.Instance.Get("DlgTip_DownArrow"), m_CompareFightPower - holyEquipPower), "ff6363");
                }
            }
            uiBehaviour.m_Label_EquipPower.SetText(string.Format(LocalString.Instance.Get("HolyEquip_FightPower"), strPower));

            // The type label is four lines: tradability, part type, talent and boost level, each
            // taken from a localized format string.
            string tagString = string.Empty;
            if (RoleBag.Instance.IsUnBind(m_ItemData))
            {
                tagString = string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CanDeal"));
            }
            else
            {
                tagString = string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CannotDeal"));
            }
            tagString += "\n";

            //槽位类型
            string partName = LocalString.Instance.Get(string.Format("HolyEquip_Type_{0}", holyItem.Holyequip.Type));
            // The part name key is built from the config type, e.g. type 3 reads the key
            // HolyEquip_Type_3.
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Type"), partName);
            tagString += "\n";

            //槽位天赋
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Talent"), holyItem.Holyequip.TalentText);

            tagString += "\n";
            //等级
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_EquipLevel"), (int)(holyEquip.m_btBoostLvl));
            // The boost level is stored as a byte and printed as an integer.
            uiBehaviour.m_Label_Type.SetText(tagString);

            string attrString = string.Empty;
            string attrLocalString = string.Empty;
            // Builds two parallel multi-line labels, one with growth captions and one with
            // attribute names, adding a newline before every entry except the first.
            for (int i = 0; i < holyItem.Holyequip.Attr_Type.Count; i++)
            {
                if (!string.IsNullOrEmpty(attrString))
                {
                    attrString += "\n";
                }

                if (!string.IsNullOrEmpty(attrLocalString))
                {
                    attrLocalString += "\n";
                }

                attrString += string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]));
                attrLocalString += Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]);
            }
            uiBehaviour.m_Label_TypeGrow.SetText(attrString);
            uiBehaviour.m_Label_TypeProperty.SetText(attrLocalString);

            // Each bar shows the growth ratio of one of the first four attributes; this and the
            // rand-attribute labels below index 0 to 3 directly, so the item needs at least four
            // entries.
            uiBehaviour.m_Completeness1.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 0);
            uiBehaviour.m_Completeness2.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 1);
            uiBehaviour.m_Completeness3.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 2);
            uiBehaviour.m_Completeness4.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 3);

            // Shows the rolled value of each of the four attributes as a plain number.
            uiBehaviour.m_Label_Completeness1.SetText(holyEquip.m_oVecRandAttrs[0].ToString());
            uiBehaviour.m_Label_Completeness2.SetText(holyEquip.m_oVecRandAttrs[1].ToString());
            uiBehaviour.m_Label_Completeness3.SetText(holyEquip.m_oVecRandAttrs[2].ToString());
            uiBehaviour.m_Label_Completeness4.SetText(holyEquip.m_oVecRandAttrs[3].ToString());

            // The perfect ratio is shown as a percentage with one decimal, e.g. 0.8734 becomes
            // 87.34 and then 87.3, coloured by the item quality.
            float perfectRatio = RoleHolyEquip.Instance.GetPerfectRatio(holyEquip, holyItem);
            perfectRatio *= 100;
            perfectRatio = (float)Math.Round(perfectRatio, 1);
            uiBehaviour.m_Label_Perfect.SetText(Function.GetColoredString(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), perfectRatio), Define.GetColorByQuality(quality)));

            //强化效果
            DataHolyboost boost = DataHolyboostManager.Instance.GetDataByBoostLv(holyEquip.m_btBoostLvl);
            // A missing boost row for this level leaves the ratio at 0, which shows base values
            // only.
            float boostRatio = 0f;
            if (boost != null)
            {
                boostRatio = boost.GrowthRate;
            }
            string strAttr = string.Empty;
            // Always four lines; with a ratio each line is the base value plus the boosted part in
            // orange, e.g. ratio 0.5 and rolled value 37 give (int)18.5 = 18, shown as +18.
            for (int i = 0; i < 4; i++)
            {
                if (!string.IsNullOrEmpty(strAttr))
                {
                    strAttr += "\n";
                }

                string baseValue = Function.GetAttrValueString(holyItem.Holyequip.Attr_Type[i], holyItem.Holyequip.Attr_BaseValue[i]);

                if (boostRatio != 0)
                {
                    string boostValue = Function.GetAttrValueString(holyItem.Holyequip.Attr_Type[i], (int)(boostRatio * holyEquip.m_oVecRandAttrs[i]));
                    strAttr += string.Format("{0}[{1}]+{2}[-]", baseValue, "ff8800", boostValue);
                }
                else
                {
                    strAttr += baseValue;
                }
            }
            uiBehaviour.m_Label_IntensifyValue.SetText(strAttr);
            // The boost ratio is printed as a percentage, e.g. 0.5 becomes 50.
            uiBehaviour.m_Label_Intensify.SetText(string.Format(LocalString.Instance.Get("HolyEquip_BoostRatio"), boostRatio * 100));

            //星星
            uiBehaviour.m_List_Star.Clear();
            // The star list is cleared and rebuilt so its item count equals the config star count.
            for (int i = 0; i < holyItem.Holyequip.Star; i++)
            {
                uiBehaviour.m_List_Star.AddListItem();
            }

            // First content list: a heading row then one row for the innate skill.
            uiBehaviour.m_List_Label_Content.Clear();

            listItem = uiBehaviour.m_List_Label_Content.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BornSkill"));

            listItem = uiBehaviour.m_List_Label_Content.AddListItem();
            // A zero skill id shows the localized none text; a non-zero id whose skill row is
            // missing leaves the added row with no text set here.
            if (holyEquip.m_dwBornSkillID == 0)
            {
                listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00bfff"));
            }
            else
            {
                DataHolyskill holySkill = DataHolyskillManager.Instance.GetDataByHolySkillID((int)holyEquip.m_dwBornSkillID);
                if (holySkill != null)
                {
                    string skillInfo = string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), holySkill.HolySkillName, holySkill.Info);
                    listItem.SetText("Label", Function.GetColoredString(skillInfo, "00bfff"));
                }
            }

            uiBehaviour.m_List_Label_Content2.Clear();
            listItem = uiBehaviour.m_List_Label_Content2.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BookSkill"));
            bool hasBookSkill = false;
            // Each non-zero entry in the skill book slots adds a green row; zero entries are
            // skipped and do not count as a skill.
            if (holyEquip.m_oVecHolySkillBooks.Count > 0)
            {
                for (int i = 0; i < holyEquip.m_oVecHolySkillBooks.Count; i++)
                {
                    if (holyEquip.m_oVecHolySkillBooks[i] != 0)
                    {
                        hasBookSkill = true;
                        // The row is added before the lookups, so a book or skill that is not
                        // found still takes a row with no text set here.
                        listItem = uiBehaviour.m_List_Label_Content2.AddListItem();
                        DataHolyskillbook skillBook = DataHolyskillbookManager.Instance.GetDataByItemID((int)holyEquip.m_oVecHolySkillBooks[i]);
                        if (skillBook != null)
                        {
                            DataHolyskill holySkill = DataHolyskillManager.Instance.GetDataByHolySkillID(skillBook.HolySkillID);
                            if (holySkill != null)
                            {
                                string skillInfo = string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), holySkill.HolySkillName, holySkill.Info);
                                listItem.SetText("Label", Function.GetColoredString(skillInfo, "00ff00"));
                            }
                        }
                    }
                }
            }

            // When every slot is empty or zero, one none row is added so the section is never only
            // a heading.
            if (!hasBookSkill)
            {
                listItem = uiBehaviour.m_List_Label_Content2.AddListItem();
                listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00ff00"));
            }

            uiBehaviour.m_List_Label_Content3.Clear();
            listItem = uiBehaviour.m_List_Label_Content3.AddListItem();
            listItem.SetText("Label", holyItem.Holyequip.BackGroundText);

            uiBehaviour.m_SplitLine4.gameObject.SetActive(true);
            uiBehaviour.m_SplitLine5.gameObject.SetActive(true);
            // The equipped tag is shown only when this item is worn by the player.
            uiBehaviour.m_Group_EquipTag.gameObject.SetActive(RoleHolyEquip.Instance.IsEquipedOn(itemData));
        }

        /// <summary>
        /// Fills the main group from config data alone, with every instance-dependent value fixed:
        /// no tradability line, boost level 0, empty growth bars, minimum growth values, perfect
        /// ratio 0, base values only, and no skills.
        /// </summary>
        private void SetCsvGroupTipInfo()
        {
            HolyEquipItem holyItem = m_HolyEquipItem;
            if (holyItem == null)
            {
                return;
            }

            uiBehaviour.m_Label_Name.SetText(Singleton<TipManager>.singleton.GetNameByItemCsv(holyItem));

            IXUIListItem listItem = uiBehaviour.m_Equip_Icon.GetItemByIndex(0);
            listItem.SetQuality(holyItem.Base.Quality);
            listItem.SetIconTexture(holyItem.Base.IconFile);

            // The power comes from the config-based overload, and no comparison is added since the
            // compare group is never shown in this mode.
            int holyEquipPower = RoleHolyEquip.Instance.GetHolyEquipFightPower(holyItem);
            string strPower = holyEquipPower.ToString();

            uiBehaviour.m_Label_EquipPower.SetText(string.Format(LocalString.Instance.Get("HolyEquip_FightPower"), strPower));

            string tagString = string.Empty;

            //槽位类型
            string partName = LocalString.Instance.Get(string.Format("HolyEquip_Type_{0}", holyItem.Holyequip.Type));
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Type"), partName);
            tagString += "\n";

            //槽位天赋
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Talent"), holyItem.Holyequip.TalentText);

            tagString += "\n";
            //等级
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_EquipLevel"), 0);
            // Unlike SetGroupTipInfo the type label starts with the part type, as there is no item
            // instance to check for binding.
            uiBehaviour.m_Label_Type.SetText(tagString);

            string attrString = string.Empty;
            string attrLocalString = string.Empty;
            for (int i = 0; i < holyItem.Holyequip.Attr_Type.Count; i++)
            {
                if (!string.IsNullOrEmpty(attrString))
                {
                    attrString += "\n";
                }

                if (!string.IsNullOrEmpty(attrLocalString))
                {
                    attrLocalString += "\n";
                }

                attrString += string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]));
                attrLocalString += Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]);
            }
            uiBehaviour.m_Label_TypeGrow.SetText(attrString);
            uiBehaviour.m_Label_TypeProperty.SetText(attrLocalString);

            // Bars are empty and the labels show Attr_GrowthMin for indices 0 to 3, so the config
            // entry needs at least four of these as well as four attribute types and base values.
            uiBehaviour.m_Completeness1.value = 0;
            uiBehaviour.m_Completeness2.value = 0;
            uiBehaviour.m_Completeness3.value = 0;
            uiBehaviour.m_Completeness4.value = 0;

            uiBehaviour.m_Label_Completeness1.SetText((holyItem.Holyequip.Attr_GrowthMin[0]).ToString());
            uiBehaviour.m_Label_Completeness2.SetText((holyItem.Holyequip.Attr_GrowthMin[1]).ToString());
            uiBehaviour.m_Label_Completeness3.SetText((holyItem.Holyequip.Attr_GrowthMin[2]).ToString());
            uiBehaviour.m_Label_Completeness4.SetText((holyItem.Holyequip.Attr_GrowthMin[3]).ToString());

            // The perfect ratio label shows 0 without the quality colour.
            float perfectRatio = 0;
            uiBehaviour.m_Label_Perfect.SetText(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), perfectRatio));

            //强化效果
            string strAttr = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                if (!string.IsNullOrEmpty(strAttr))
                {
                    strAttr += "\n";
                }

                string baseValue = Function.GetAttrValueString(holyItem.Holyequip.Attr_Type[i], holyItem.Holyequip.Attr_BaseValue[i]);
                strAttr += baseValue;
            }
            uiBehaviour.m_Label_IntensifyValue.SetText(strAttr);
            // The boost label shows 0 and the value label holds base values only, matching a zero
            // boost ratio in SetGroupTipInfo.
            uiBehaviour.m_Label_Intensify.SetText(string.Format(LocalString.Instance.Get("HolyEquip_BoostRatio"), 0));

            //星星
            uiBehaviour.m_List_Star.Clear();
            for (int i = 0; i < holyItem.Holyequip.Star; i++)
            {
                uiBehaviour.m_List_Star.AddListItem();
            }

            uiBehaviour.m_List_Label_Content.Clear();

            listItem = uiBehaviour.m_List_Label_Content.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BornSkill"));

            listItem = uiBehaviour.m_List_Label_Content.AddListItem();
            listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00bfff"));

            uiBehaviour.m_List_Label_Content2.Clear();
            listItem = uiBehaviour.m_List_Label_Content2.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BookSkill"));

            listItem = uiBehaviour.m_List_Label_Content2.AddListItem();
            listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00ff00"));

            uiBehaviour.m_List_Label_Content3.Clear();
            listItem = uiBehaviour.m_List_Label_Content3.AddListItem();
            listItem.SetText("Label", holyItem.Holyequip.BackGroundText);

            uiBehaviour.m_SplitLine4.gameObject.SetActive(true);
            uiBehaviour.m_SplitLine5.gameObject.SetActive(true);
            // A config-only tip is never marked as equipped.
            uiBehaviour.m_Group_EquipTag.gameObject.SetActive(false);
        }

        /// <summary>
        /// Fills the compare group the same way SetGroupTipInfo fills the main group, with its own
        /// widgets; it also records the compared power and shows no power difference itself. It
        /// returns early on a non-holy detail or missing config entry.
        /// </summary>
        private void SetGroupCompareTipInfo()
        {
            CItemData itemData = m_CompareItemData;
            ItemDetail_HolyEquip holyEquip = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquip == null)
            {
                return;
            }

            HolyEquipItem holyItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (holyItem == null)
            {
                return;
            }

            uiBehaviour.m_Label_Name_Compare.SetText(RoleHolyEquip.Instance.GetItemName(holyEquip, holyItem));
            int quality = RoleHolyEquip.Instance.GetQuality(holyEquip, holyItem);
            IXUIListItem listItem = uiBehaviour.m_Equip_Icon_Compare.GetItemByIndex(0);
            listItem.SetQuality(quality);
            listItem.SetIconTexture(holyItem.Base.IconFile);

            int holyEquipPower = RoleHolyEquip.Instance.GetHolyEquipFightPower(itemData);
            // Stored before SetGroupTipInfo runs, as OnShow orders the two calls.
            m_CompareFightPower = holyEquipPower;
            uiBehaviour.m_Label_EquipPower_Compare.SetText(string.Format(LocalString.Instance.Get("HolyEquip_FightPower"), holyEquipPower));

            string tagString = string.Empty;
            if (RoleBag.Instance.IsUnBind(itemData))
            {
                tagString = string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CanDeal"));
            }
            else
            {
                tagString = string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CannotDeal"));
            }
            tagString += "\n";

            //槽位类型
            string partName = LocalString.Instance.Get(string.Format("HolyEquip_Type_{0}", holyItem.Holyequip.Type));
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Type"), partName);
            tagString += "\n";

            //槽位天赋
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_Talent"), holyItem.Holyequip.TalentText);

            tagString += "\n";
            //等级
            tagString += string.Format(LocalString.Instance.Get("HolyEquip_EquipLevel"), (int)(holyEquip.m_btBoostLvl));
            uiBehaviour.m_Label_Type_Compare.SetText(tagString);

            string attrString = string.Empty;
            string attrLocalString = string.Empty;
            for (int i = 0; i < holyItem.Holyequip.Attr_Type.Count; i++)
            {
                if (!string.IsNullOrEmpty(attrString))
                {
                    attrString += "\n";
                }

                if (!string.IsNullOrEmpty(attrLocalString))
                {
                    attrLocalString += "\n";
                }

                attrString += string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]));
                attrLocalString += Define.GetAttrLocalName(holyItem.Holyequip.Attr_Type[i]);
            }
            uiBehaviour.m_Label_TypeGrow_Compare.SetText(attrString);
            uiBehaviour.m_Label_TypeProperty_Compare.SetText(attrLocalString);

            uiBehaviour.m_Completeness1_Compare.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 0);
            uiBehaviour.m_Completeness2_Compare.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 1);
            uiBehaviour.m_Completeness3_Compare.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 2);
            uiBehaviour.m_Completeness4_Compare.value = RoleHolyEquip.Instance.GetGrowUpRatio(holyEquip, holyItem, 3);

            uiBehaviour.m_Label_Completeness1_Compare.SetText(holyEquip.m_oVecRandAttrs[0].ToString());
            uiBehaviour.m_Label_Completeness2_Compare.SetText(holyEquip.m_oVecRandAttrs[1].ToString());
            uiBehaviour.m_Label_Completeness3_Compare.SetText(holyEquip.m_oVecRandAttrs[2].ToString());
            uiBehaviour.m_Label_Completeness4_Compare.SetText(holyEquip.m_oVecRandAttrs[3].ToString());

            float perfectRatio = RoleHolyEquip.Instance.GetPerfectRatio(holyEquip, holyItem);
            perfectRatio *= 100;
            perfectRatio = (float)Math.Round(perfectRatio, 1);
            uiBehaviour.m_Label_Perfect_Compare.SetText(Function.GetColoredString(string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), perfectRatio), Define.GetColorByQuality(quality)));

            //强化效果
            DataHolyboost boost = DataHolyboostManager.Instance.GetDataByBoostLv(holyEquip.m_btBoostLvl);
            float boostRatio = 0f;
            if (boost != null)
            {
                boostRatio = boost.GrowthRate;
            }
            string strAttr = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                if (!string.IsNullOrEmpty(strAttr))
                {
                    strAttr += "\n";
                }

                string baseValue = Function.GetAttrValueString(holyItem.Holyequip.Attr_Type[i], holyItem.Holyequip.Attr_BaseValue[i]);

                if (boostRatio != 0)
                {
                    string boostValue = Function.GetAttrValueString(holyItem.Holyequip.Attr_Type[i], (int)(boostRatio * holyEquip.m_oVecRandAttrs[i]));
                    strAttr += string.Format("{0}[{1}]+{2}[-]", baseValue, "ff8800", boostValue);
                }
                else
                {
                    strAttr += baseValue;
                }
            }
            uiBehaviour.m_Label_IntensifyValue_Compare.SetText(strAttr);
            uiBehaviour.m_Label_Intensify_Compare.SetText(string.Format(LocalString.Instance.Get("HolyEquip_BoostRatio"), boostRatio * 100));

            //星星
            uiBehaviour.m_List_Star_Compare.Clear();
            for (int i = 0; i < holyItem.Holyequip.Star; i++)
            {
                uiBehaviour.m_List_Star_Compare.AddListItem();
            }

            uiBehaviour.m_List_Label_Content_Compare.Clear();

            listItem = uiBehaviour.m_List_Label_Content_Compare.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BornSkill"));

            listItem = uiBehaviour.m_List_Label_Content_Compare.AddListItem();
            if (holyEquip.m_dwBornSkillID == 0)
            {
                listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00bfff"));
            }
            else
            {
                DataHolyskill holySkill = DataHolyskillManager.Instance.GetDataByHolySkillID((int)holyEquip.m_dwBornSkillID);
                if (holySkill != null)
                {
                    string skillInfo = string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), holySkill.HolySkillName, holySkill.Info);
                    listItem.SetText("Label", Function.GetColoredString(skillInfo, "00bfff"));
                }
            }

            uiBehaviour.m_List_Label_Content2_Compare.Clear();
            listItem = uiBehaviour.m_List_Label_Content2_Compare.AddListItem();
            listItem.SetText("Label", LocalString.Instance.Get("HolyEquip_BookSkill"));
            bool hasBookSkill = false;
            if (holyEquip.m_oVecHolySkillBooks.Count > 0)
            {
                for (int i = 0; i < holyEquip.m_oVecHolySkillBooks.Count; i++)
                {
                    if (holyEquip.m_oVecHolySkillBooks[i] != 0)
                    {
                        hasBookSkill = true;
                        listItem = uiBehaviour.m_List_Label_Content2_Compare.AddListItem();
                        DataHolyskillbook skillBook = DataHolyskillbookManager.Instance.GetDataByItemID((int)holyEquip.m_oVecHolySkillBooks[i]);
                        if (skillBook != null)
                        {
                            DataHolyskill holySkill = DataHolyskillManager.Instance.GetDataByHolySkillID(skillBook.HolySkillID);
                            if (holySkill != null)
                            {
                                string skillInfo = string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), holySkill.HolySkillName, holySkill.Info);
                                listItem.SetText("Label", Function.GetColoredString(skillInfo, "00ff00"));
                            }
                        }
                    }
                }
            }
            if (!hasBookSkill)
            {
                listItem = uiBehaviour.m_List_Label_Content2_Compare.AddListItem();
                listItem.SetText("Label", Function.GetColoredString(LocalString.Instance.Get("HolyEquip_NoneSkill"), "00ff00"));
            }

            uiBehaviour.m_List_Label_Content3_Compare.Clear();
            listItem = uiBehaviour.m_List_Label_Content3_Compare.AddListItem();
            listItem.SetText("Label", holyItem.Holyequip.BackGroundText);

            uiBehaviour.m_SplitLine4_Compare.gameObject.SetActive(true);
            uiBehaviour.m_SplitLine5_Compare.gameObject.SetActive(true);
            // Shows the equipped tag when the compared item is worn by the player, which is the
            // usual case for bag and auction comparisons.
            uiBehaviour.m_CompareGroup_EquipTag.gameObject.SetActive(RoleHolyEquip.Instance.IsEquipedOn(itemData));
        }

        private void AdjustGroupTip()
        {
            // The 20 adds spacing after each list and the 10 added later adds spacing after each
            // split line.
            float yOffsetTotal = uiBehaviour.m_List_Label_Content.RelativeSize.y + 20;
            uiBehaviour.m_SplitLine4.gameObject.transform.localPosition = uiBehaviour.m_SplitLine3.gameObject.transform.localPosition - new Vector3(0, yOffsetTotal / m_MultiFactor, 0);

            yOffsetTotal += 10;
            // Lists are placed relative to the first list's y, keeping their own x and z.
            uiBehaviour.m_List_Label_Content2.gameObject.transform.localPosition = new Vector3(
                uiBehaviour.m_List_Label_Content2.gameObject.transform.localPosition.x,
                uiBehaviour.m_List_Label_Content.gameObject.transform.localPosition.y - yOffsetTotal,
                uiBehaviour.m_List_Label_Content2.gameObject.transform.localPosition.z);

            yOffsetTotal += uiBehaviour.m_List_Label_Content2.RelativeSize.y + 20;
            uiBehaviour.m_SplitLine5.gameObject.transform.localPosition = uiBehaviour.m_SplitLine3.gameObject.transform.localPosition - new Vector3(0, yOffsetTotal / m_MultiFactor, 0);

            yOffsetTotal += 10;
            uiBehaviour.m_List_Label_Content3.gameObject.transform.localPosition = new Vector3(
                uiBehaviour.m_List_Label_Content3.gameObject.transform.localPosition.x,
                uiBehaviour.m_List_Label_Content.gameObject.transform.localPosition.y - yOffsetTotal,
                uiBehaviour.m_List_Label_Content3.gameObject.transform.localPosition.z);
        }

        /// <summary>
        /// Same stacking as AdjustGroupTip applied to the compare group widgets, run when any
        /// compare content list repositions.
        /// </summary>
        private void AdjustGroupCompareTip()
        {
            float yOffsetTotal = uiBehaviour.m_List_Label_Content_Compare.RelativeSize.y + 20;
            uiBehaviour.m_SplitLine4_Compare.gameObject.transform.localPosition = uiBehaviour.m_SplitLine3_Compare.gameObject.transform.localPosition - new Vector3(0, yOffsetTotal / m_MultiFactor, 0);

            yOffsetTotal += 10;
            uiBehaviour.m_List_Label_Content2_Compare.gameObject.transform.localPosition = new Vector3(
                uiBehaviour.m_List_Label_Content2_Compare.gameObject.transform.localPosition.x,
                uiBehaviour.m_List_Label_Content_Compare.gameObject.transform.localPosition.y - yOffsetTotal,
                uiBehaviour.m_List_Label_Content2_Compare.gameObject.transform.localPosition.z);

            yOffsetTotal += uiBehaviour.m_List_Label_Content2_Compare.RelativeSize.y + 20;
            uiBehaviour.m_SplitLine5_Compare.gameObject.transform.localPosition = uiBehaviour.m_SplitLine3_Compare.gameObject.transform.localPosition - new Vector3(0, yOffsetTotal / m_MultiFactor, 0);

            yOffsetTotal += 10;
            uiBehaviour.m_List_Label_Content3_Compare.gameObject.transform.localPosition = new Vector3(
                uiBehaviour.m_List_Label_Content3_Compare.gameObject.transform.localPosition.x,
                uiBehaviour.m_List_Label_Content_Compare.gameObject.transform.localPosition.y - yOffsetTotal,
                uiBehaviour.m_List_Label_Content3_Compare.gameObject.transform.localPosition.z);
        }

        #endregion
    }
}
