/*
 * Shows a popup that asks the player to accept or decline a guild invitation. ShowInvitation
 * stores the guild id and the two names, then makes the dialog visible. RefreshLabels writes the
 * stored names into the labels. Each button sends GuildReply with the stored id and its accept
 * flag, then hides the dialog.
 */
using UnityEngine;
using System;
using Game.UI.UICommon;
using Localization;
using App.Tiles;

namespace Game.UI
{
    // 帮派 被邀请（弹出对话框）
    public class DlgGuildBeInvited : DlgBase<DlgGuildBeInvited, DlgGuildBeInvitedBehaviour>
    {
        /// <summary>
        /// Stays 0 until ShowInvitation runs, so a reply sent before that would carry guild id 0.
        /// </summary>
        private UInt32 mGuildId;

        private String mGuildName = StringTable.ResourceString8();
        private String mName = StringTable.ResourceString8();

        public override string fileName
        {
            get
            {
                return StringTable.yN();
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
            // 接受
            getBehaviour().m_ImageButton_OK.RegisterClickEventHandler(OnAcceptClickHandler);
            // 取消
            getBehaviour().m_ImageButton_Cancel.RegisterClickEventHandler(OnRejectClickHandler);
        }

        protected override void RefreshLabels()
        {
            base.RefreshLabels();

            getBehaviour().m_Label_GuildName.SetText(mGuildName);
            getBehaviour().m_Label_Name.SetText(mName);
        }

        /// <summary>
        /// A second call before the player answers overwrites the first invitation, so only the
        /// latest one gets a reply.
        /// </summary>
        public void ShowInvitation(UInt32 guildId, String guildName, String userName)
        {
            mGuildId = guildId;
            mGuildName = guildName;
            mName = userName;

            // 打开dlg
            SetVisible(true);
        }

        /// <summary>
        /// The two handlers differ only in the flag passed; the reply is sent before the dialog
        /// hides.
        /// </summary>
        private bool OnAcceptClickHandler(IXUIButton btn)
        {
            GuildBattleManager.Instance().GuildReply(mGuildId, true);
            SetVisible(false);
            return true;
        }

        private bool OnRejectClickHandler(IXUIButton btn)
        {
            GuildBattleManager.Instance().GuildReply(mGuildId, false);
            SetVisible(false);
            return true;
        }
    }
}
