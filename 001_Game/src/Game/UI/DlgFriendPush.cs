/*
 * Shows a prompt about one player and a reward entry, and on a confirmed add sends a friend
 * request by that player's role name. The caller must first pass in the player with SetFriendInfo,
 * because both the refresh and the add handler read that stored info. Init fills the reward list
 * once from AwardManager and the item catalog. RefreshContent writes the player's head, name,
 * level, VIP and fighting value into the behaviour's widgets. Pressing add opens a confirmation
 * message box. Its callback sends the request and hides the dialog only when the player answers
 * Yes.
 */
namespace Game.UI
{
    using App.Configuration;
    using App.Messages;
    using App.Tiles;
    using B;
    using Catalog;
    using Core;
    using Dispatch;
    using Flags;
    using Game.UI.UICommon;
    using Localization;
    using Platform;
    using System.Text;
    using UnityEngine;

    /// <summary>
    /// 确认是否添加好友 Dlg Logic
    /// </summary>
    public class DlgFriendPush : DlgBase<DlgFriendPush, DlgFriendPushBehaviour>
    {
        /// <summary>
        /// Stored by SetFriendInfo and read without a null check by RefreshContent and
        /// OnAddClicked.
        /// </summary>
        private PlayerInfo mInfo;

        public override string fileName
        {
            get { return StringTable.FriendPushFileName(); }
        }

        /// <summary>
        /// Initialization only builds the reward list; event wiring happens in RegisterEvent.
        /// </summary>
        public override void Init()
        {
            InitUI();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // Only the add and close buttons get handlers; the behaviour's ImageButton_Friend has
            // none here.
            getBehaviour().m_ImageButton_Add.RegisterClickEventHandler(OnAddClicked);
            getBehaviour().m_Button_Close.RegisterClickEventHandler(OnCloseClicked);
        }

        protected override void RefreshContent()
        {
            // The icon table is indexed by career, then sex.
            getBehaviour().m_Texture_Head.SetTexture(AttributeFormatter.PlayerIcons[mInfo.m_career, mInfo.m_sex]);
            // The role name arrives as UTF-8 bytes and is decoded before formatting; every label
            // here is wrapped with the same ResourceString36 format.
            string nameData = string.Format(StringTable.ResourceString36(), Encoding.UTF8.GetString(mInfo.m_rolename));
            getBehaviour().m_Label_Name.SetText(nameData);
            string levelData = string.Format(StringTable.ResourceString36(), mInfo.m_level);
            getBehaviour().m_Label_Level.SetText(levelData);
            // A VIP level of 0 or below shows the localized no-VIP text instead of a number.
            if (mInfo.m_viplvl > 0)
            {
                string vipData = string.Format(StringTable.ResourceString36(), mInfo.m_viplvl);
                getBehaviour().m_Label_Vip.SetText(vipData);
            }
            else
            {
                string s = TextLocalizer.Instance().GetDictString(StringTable.NoVipKey());
                getBehaviour().m_Label_Vip.SetText(s);
            }
            string fightData = string.Format(StringTable.ResourceString36(), mInfo.m_fightvalue);
            getBehaviour().m_Label_Fighting.SetText(fightData);
        }

        /// <summary>
        /// Only the role name goes into the request; it rides along as the message box's data and
        /// comes back to OnClick_ADD.
        /// </summary>
        protected bool OnAddClicked(IXUIButton button)
        {
            FriendMessage msg = new FriendMessage();
            msg.m_rolename = mInfo.m_rolename;
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMutilModel(string.Format(TextLocalizer.Instance().GetDictString(StringTable.AddFriendConfirmKey()), Encoding.UTF8.GetString(mInfo.m_rolename)),
                                                                                             TextLocalizer.Instance().GetDictString(StringTable.AddFriendTitleKey()),
                                                                                             OnClick_ADD,
                                                                                             msg);
            return true;
        }


        /// <summary>
        /// Any answer other than Yes leaves the prompt open. On Yes the prompt hides even when the
        /// data is not a FriendMessage, in which case no request is sent.
        /// </summary>
        private void OnClick_ADD(Dlg_MessageBox.MessageBoxReturn result, object data)
        {
            if (result == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                //如果是.YES
                FriendMessage msg = data as FriendMessage;

                if (msg != null)
                {
                    NetworkManager.Instance().PlayerDataPool().FriendOperationRequest(msg);
                }
                SetVisible(false);
            }
        }

        //关闭
        protected bool OnCloseClicked(IXUIButton button)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Stores the reference only; the widgets change at the next RefreshContent.
        /// </summary>
        public void SetFriendInfo(PlayerInfo info)
        {
            mInfo = info;
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitUI()
        {
            // The reward entry is looked up by the role id from AwardManager; when the catalog
            // returns null, the list stays empty.
            RewardInfo data = AwardManager.GetAddedInfo();
            ItemData tmpinfo = global::Catalog.ItemManager.Instance().GetFriendInfo(data.GetRoleId());
            if (tmpinfo != null)
            {
                // Clicking the entry shows an item tip through TipManager.
                getBehaviour().m_List.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
                IXUIListItem item = getBehaviour().m_List.AddListItem();
                if (item != null)
                {
                    item.Data = tmpinfo;
                    item.DataType = 1;
                    item.SetText(StringTable.ItemNameLabel(), tmpinfo.GetBaseInfo().GetRoleName());
                    // The value column shows the friend value from the reward info, not a catalog
                    // field.
                    item.SetText(StringTable.ItemValueLabel(), data.GetFriendValue().ToString());
                    item.SetIconTexture(tmpinfo.GetBaseInfo().GetTexture());
                }
            }
        }
    }
}
