/*
 * Invitation dialog for a treasure raid. ShowInfo stores the raid record and makes the dialog
 * visible. OnShow fills the name, icon and a localized default message. The OK handler builds an
 * emoticon tag and a raid link, combines them with the player's typed text in a localized
 * template, and sends the result to guild chat. It then opens guild chat and hides the dialog. The
 * No handler only hides the dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Games.GlobeDefine;
using Games.LogicObj;
using Game.Logic;
using Game.Data;

namespace Game.UI
{
    public class DlgPlunderInvitationImport : DlgBase<DlgPlunderInvitationImport, DlgPlunderInvitationImportBehaviour>
    {
        public override string fileName
        {
            get { return "DlgPlunderInvitationImport.UI"; }
        }

        /// <summary>
        /// Has no default. It must be set through ShowInfo before the dialog is shown, because
        /// OnShow and OnClickButtonOk dereference it.
        /// </summary>
        client.protocol.ClientOwnerPlunderData m_PlunderData;

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClickButtonOk);
            uiBehaviour.m_Button_No.RegisterClickEventHandler(OnClickButtonNo);
        }

        protected override void OnShow()
        {
            // The raid name arrives as raw octets and is converted to a string for the label. The
            // same conversion feeds the link in the OK handler.
            uiBehaviour.m_Label_Name.SetText(Define.GetStringFromOctets(m_PlunderData.m_strPlunderName));
            uiBehaviour.m_Sprite_TypeIcon.SetSprite(Plunder.Instance.GetTreasureSpriteById(m_PlunderData.m_dwPlunderID, true));

            // Overwrites any text left from an earlier showing, so each invitation starts from the
            // default message.
            uiBehaviour.m_Input_Other.SetText(LocalString.Instance.Get("Plunder_DefaultInviteText"));
        }


        public bool OnClickButtonOk(IXUIButton iXUIButton)
        {
            string emoString = string.Empty;
            // Raid type 1 gets the "gem" emoticon and every other type gets "all_gem". The ID is
            // cast to int for this lookup, while the sprite lookup uses it unconverted.
            if (Plunder.Instance.GetPlunderTypeById((int)m_PlunderData.m_dwPlunderID) == 1)
                emoString = Common.Singleton<UrlManager>.singleton.GenerateEmotion("gem");
            else
                emoString = Common.Singleton<UrlManager>.singleton.GenerateEmotion("all_gem");

            string url = Common.Singleton<UrlManager>.singleton.GeneratePlunderUrl(m_PlunderData.m_qwUniqueID, Define.GetStringFromOctets( m_PlunderData.m_strPlunderName));

            // The template receives the emoticon as {0}, the link as {1} and the player's input
            // text as {2}.
            string plundermsg = string.Format(LocalString.Instance.Get("Plunder_Explore_InviteInfo"), emoString, url, uiBehaviour.m_Input_Other.GetText());

            Debug.Log(uiBehaviour.m_Input_Other.GetText());
            Debug.Log(plundermsg);

            // The message goes only to the guild channel. Guild chat is then opened so the player
            // sees the sent invitation.
            Chat.Instance.SendMsgUserChat((byte)client.protocol.EChatChannel.ECHATCHANNEL_GUILD, plundermsg);
            DlgBase<DlgChat, DlgChatBehaviour>.singleton.ShowGuildChatWithoutVoiceChat();

            SetVisible(false);
            return true;
        }

        public bool OnClickButtonNo(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public void ShowInfo(client.protocol.ClientOwnerPlunderData plunderData)
        {
            // The record is stored before SetVisible(true) so that it is in place when the dialog
            // is shown.
            m_PlunderData = plunderData;

            SetVisible(true);
        }
    }
}
