/*
 * Composes an in-game mail. The recipient comes from a friend relation or from a received mail
 * being answered. An optional item attachment comes back from the item selection dialog through
 * SetItemInfo. Sending passes through length checks and a cost confirmation box before a network
 * request goes out. The receiver name and id, the attached item and its count are kept in fields,
 * so they can be set while the dialog is hidden and shown later by OnShow. While an item is
 * attached, the theme input is disabled and the add button switches to removing the item;
 * ClearAllInfo resets all of this, and CloseDlg clears before hiding.
 */
using UnityEngine;
using System.Text;
using Game.UI.UICommon;
using Game.Data;

namespace Game.UI
{
    public class DlgMailNew : DlgBase<DlgMailNew, DlgMailNewBehaviour>
    {
        public override string fileName
        {
            get { return "DlgMailNew.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no attachment slot; it gets the one the item is shown in.
            if (uiBehaviour.m_Group_Item.Count == 0) uiBehaviour.m_Group_Item.AddListItem();
        }
        public override void Reset()
        {

        }

        protected override void  OnShow()
        {
            // In mailbox mode of the main mail dialog, the composer's game object is deactivated
            // even though it is being shown.
            if (DlgMailMain.singleton.m_ShowType == DlgMailMain.ShowType.ShowMailBox)
            {
                uiBehaviour.gameObject.SetActive(false);
            }

            // The cost shown here is the same config value that the confirmation text quotes.
            uiBehaviour.m_Label_Money.SetText(GameConfig.Instance.MailSendMoneyCost.ToString());
            SetAddButtonCaption();
            // The receiver label is restored from the stored name, which may have been set while
            // the dialog was hidden, while the theme and content labels are blanked.
            uiBehaviour.m_Label_ConsigneeMessage.SetText(m_RecieverName);
            uiBehaviour.m_Label_ThemeMessage.SetText(string.Empty);
            uiBehaviour.m_Label_ConcreteContent.SetText(string.Empty);
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(OnClickAddItem);
            uiBehaviour.m_Button_Send.RegisterClickEventHandler(OnClickSendMail);
            uiBehaviour.m_Button_ConsigneeList.RegisterClickEventHandler(OnClickFriendList);
        }

        public bool OnClickAddItem(IXUIButton iXUIButton)
        {
            // The same button opens item selection when nothing is attached, and otherwise removes
            // the attachment and re-enables the theme input that SetItemInfo locked.
            if (!HasAttachment)
            {
                DlgItemSelect.singleton.ShowMail();
            }
            else
            {
                uiBehaviour.m_Group_Item.GetItemByIndex(0).Clear();
                m_ItemData = null;
                m_ItemCount = 0;

                uiBehaviour.m_Input_ThemeMessage.SetEnable(true);
                uiBehaviour.m_Input_ThemeMessage.SetText("");
                uiBehaviour.m_Label_ThemeMessage.SetText("");

                SetAddButtonCaption();
            }

            return true;
        }
        public void SetItemInfo(client.protocol.CItemData itemData, uint count)
        {
            // A selection that arrives while the dialog is hidden or its UI is not yet prepared is
            // dropped entirely.
            if (IsVisible() && Prepared)
            {
                m_ItemData = itemData;
                // The count is narrowed from uint to int for storage and cast back to uint when
                // the request is built.
                m_ItemCount = (int)count;

                IXUIListItem item = uiBehaviour.m_Group_Item.GetItemByIndex(0);
                Item i = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                // If ItemManager does not know the item id, the item data and count still count as
                // an attachment, but the slot and theme are left untouched.
                if (i != null)
                {
                    item.SetIconTexture(i.Base.IconFile);
                    // Holy equipment takes its quality from the item instance data, not from the
                    // base item definition.
                    if (Game.Logic.RoleHolyEquip.Instance.IsHolyEquip(m_ItemData))
                    {
                        item.SetQuality(Game.Logic.RoleHolyEquip.Instance.GetQuality(m_ItemData));
                    }
                    else
                    {
                        item.SetQuality(i.Base.Quality);
                    }
                    item.SetText("Label_Num", count.ToString());
                    item.Data = null;

                    // The theme input stays locked while an attachment is present, and the theme
                    // label shows a description built from the count and the item name.
                    uiBehaviour.m_Input_ThemeMessage.SetEnable(false);
                    uiBehaviour.m_Label_ThemeMessage.SetText(string.Format(LocalString.Instance.Get("Mail_Attachment_Theme"), count, i.Base.ItemName));
                }

                SetAddButtonCaption();
            }
        }

        public bool OnClickFriendList(IXUIButton iXUIButton)
        {
            DlgMailConsigneeList.singleton.SetVisible(true);

            return true;
        }

        public bool OnClickSendMail(IXUIButton iXUIButton)
        {
            // A recipient needs both a name and a non-zero id; if either is missing, a notice is
            // shown and nothing is sent.
            if (string.IsNullOrEmpty(m_RecieverName) || m_RecieverId == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Mail_Send_Choose_Target_First"));
                return true;
            }

            string sTheme = uiBehaviour.m_Input_ThemeMessage.GetText();
            // Lengths are compared in UTF-16 characters (string.Length), not in encoded bytes.
            if (sTheme.Length > GameConfig.Instance.MailThemeMaxChar)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Mail_Theme_Exceed_Limit"), GameConfig.Instance.MailThemeMaxChar));
                return true;
            }

            string sContent = uiBehaviour.m_Input_ConcreteContent.GetText();
            if (sContent.Length > GameConfig.Instance.MailContentMaxChar)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Mail_Content_Exceed_Limit"), GameConfig.Instance.MailContentMaxChar));
                return true;
            }

            string sSendConfirm = string.Empty;
            // With an attachment, the confirmation names the receiver, item, count and cost;
            // without one, it names only the receiver and the cost.
            if (HasAttachment)
            {
                Item item = ItemManager.Instance.GetItem(m_ItemData.m_oItemBase.m_dwItemID);
                // If the attached item id is not found, the confirmation text stays empty but the
                // box is still shown.
                if (item != null)
                {
                    sSendConfirm = string.Format(LocalString.Instance.Get("Mail_Send_Confirm2"), m_RecieverName, item.Base.ItemName, m_ItemCount, GameConfig.Instance.MailSendMoneyCost);
                }
            }
            else
            {
                sSendConfirm = string.Format(LocalString.Instance.Get("Mail_Send_Confirm1"), m_RecieverName, GameConfig.Instance.MailSendMoneyCost);
            }
            
            // Nothing is sent at this point; MailSendHandler is the callback, and it sends only
            // when OK is pressed.
            Dlg_MessageBox.singleton.Show(LocalString.Instance.Get("Mail_MessageBox_Title"), sSendConfirm, 0, MailSendHandler);

            return true;
        }
        public void MailSendHandler(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.OkBox)
            {
                client.protocol.PtcC2GReq_SendMail ptc = new client.protocol.PtcC2GReq_SendMail();
                // The sender is the logged-in role id and the target is the stored receiver id.
                ptc.m_dwSenderID = Game.Logic.Login.Instance.m_RoleId;
                ptc.m_dwTargetID = m_RecieverId;
                // Theme and content are read again from the inputs when the user confirms, and
                // empty values fall back to configured defaults before being UTF-8 encoded into
                // the request.
                string sTheme = uiBehaviour.m_Input_ThemeMessage.GetText();
                if (string.IsNullOrEmpty(sTheme))
                {
                    sTheme = GameConfig.Instance.MailDefaultTheme;
                }
                ptc.m_strTitle.replace(System.Text.UTF8Encoding.UTF8.GetBytes(sTheme));
                string sContent = uiBehaviour.m_Input_ConcreteContent.GetText();
                if (string.IsNullOrEmpty(sContent))
                {
                    sContent = GameConfig.Instance.MailDefaultContent;
                }
                ptc.m_strContent.replace(System.Text.UTF8Encoding.UTF8.GetBytes(sContent));
                // Without an attachment, the unique id and the count are both sent as zero.
                if (m_ItemData != null)
                {
                    ptc.m_qwUniqID = m_ItemData.m_oItemBase.m_qwUniqID;
                    ptc.m_dwCount = (uint)m_ItemCount;
                }
                else
                {
                    ptc.m_qwUniqID = 0;
                    ptc.m_dwCount = 0;
                }
                Client.Instance.Network.Send(ptc);
            }
        }

        public void SetAddButtonCaption()
        {
            if (HasAttachment)
            {
                uiBehaviour.m_Button_Add.SetCaption(LocalString.Instance.Get("Mail_Delete_Attachment"));
            }
            else
            {
                uiBehaviour.m_Button_Add.SetCaption(LocalString.Instance.Get("Mail_Add_Attachment"));
            }
        }
        /// <summary>
        /// Whether an attachment exists depends on m_ItemData alone; m_ItemCount is not checked.
        /// </summary>
        public bool HasAttachment
        {
            get { return null != m_ItemData ; }
        }

        /// <summary>
        /// Sets the target from a friend relation; the stored name and id change even while the
        /// dialog is hidden, and the label is updated only when the UI is ready.
        /// </summary>
        public void SetMailReciever(Game.Logic.RelationWrapper relation)
        {
            Define.GetStringFromOctets(relation.info.m_strname, ref m_RecieverName);
            m_RecieverId = relation.info.m_dwPlayerID;

            if(IsVisible() && Prepared)
            {
                uiBehaviour.m_Label_ConsigneeMessage.SetText(m_RecieverName);
            }
        }

        /// <summary>
        /// For a reply, the original sender becomes the target and, when the dialog is visible, the
        /// theme input is prefilled from the reply template with the sender's name.
        /// </summary>
        public void SetMailReciever(client.protocol.ClientMail mail)
        {
            Define.GetStringFromOctets(mail.m_oMail.m_strSenderName, ref m_RecieverName);
            m_RecieverId = mail.m_oMail.m_dwSenderID;

            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Label_ConsigneeMessage.SetText(m_RecieverName);
                uiBehaviour.m_Input_ThemeMessage.SetText(string.Format(LocalString.Instance.Get("Mail_Reply_ThemeTitle"), m_RecieverName));
                uiBehaviour.m_Label_ConcreteContent.SetText(string.Empty);
            }
        }

        /// <summary>
        /// The fields are always reset, while the input fields and the item slot are cleared only
        /// when the dialog is visible and prepared.
        /// </summary>
        public void ClearAllInfo()
        {
            m_RecieverName = string.Empty;
            m_RecieverId = 0;
            m_ItemData = null;

            uiBehaviour.m_Input_ThemeMessage.SetEnable(true); ;
            m_ItemCount = 0;

            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Label_ConsigneeMessage.SetText(string.Empty);
                uiBehaviour.m_Input_ThemeMessage.SetText(string.Empty);
                uiBehaviour.m_Input_ConcreteContent.SetText(string.Empty);
                uiBehaviour.m_Group_Item.GetItemByIndex(0).Clear();
            }
            SetAddButtonCaption();
        }

        /// <summary>
        /// Clearing before hiding means the next opening starts with no receiver and no attachment.
        /// </summary>
        public void CloseDlg()
        {
            ClearAllInfo();
            SetVisible(false);
        }


        /// <summary>
        /// Composer state kept across show and hide; a receiver id of zero means no recipient has
        /// been chosen.
        /// </summary>
        string m_RecieverName = string.Empty;
        uint m_RecieverId = 0;
        client.protocol.CItemData m_ItemData;
        int m_ItemCount = 0;

        
    }
}
