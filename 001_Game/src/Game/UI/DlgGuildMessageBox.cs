/*
 * Lets the player name a new guild and create it. OnCreate checks the typed name and sends the
 * create request through RoleGuild and hides the dialog only when every check passes. Otherwise a
 * fly-text message explains the failure and the dialog stays open.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game.Logic;
using Game.Data;

namespace Game.UI
{
    public class DlgGuildMessageBox : DlgBase<DlgGuildMessageBox, DlgGuildMessageBoxBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgGuildMessageBox.UI";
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
            uiBehaviour.m_Button_Canel.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_SetUp.RegisterClickEventHandler(OnCreate);
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            uiBehaviour.m_Label_Notice.SetText(LocalString.Instance.Get("Guild_Create_Require"));
            uiBehaviour.m_Label_GuildNeed.SetText(LocalString.Instance.Get("Guild_Create_Notice"));
        }

        /// <summary>
        /// The checks run in order: length, then special characters, then masked words, and the
        /// first failure decides the message. Length is inclusive at both ends: with limits of 2
        /// and 8, names of 2 to 8 characters pass. A name passes the mask check only if MaskWord
        /// returns it unchanged, so any masked part rejects it. The method always returns true.
        /// </summary>
        public bool OnCreate(IXUIButton iButton)
        {
            string strTmp = uiBehaviour.m_Input_Other.GetText();
            if (strTmp.Length <= GameConfig.Instance.MaxGuildNameLength && strTmp.Length >= GameConfig.Instance.MinGuildNameLength)
            {
                // A true result from FilterSpecailChar rejects the name.
                if (!Define.FilterSpecailChar(strTmp))
                {
                    string strFilterResult = Chat.Instance.MaskWord(strTmp);
                    if (strFilterResult == strTmp)
                    {
                        RoleGuild.Instance.SendReqForCreateGuild(strTmp);
                        SetVisible(false);
                    }
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GUILD_INVALID_NAMEMASK"));
                    }
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GUILD_INVALID_NAME_SPECAILCHAR"));
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GUILD_INVALID_NAME_LENGTH"));
            }
            return true;
        }
    }
}
