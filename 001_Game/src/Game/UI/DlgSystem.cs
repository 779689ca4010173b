/*
 * The system settings page: music, sound, effects and head info switches, kept in UserConfig and
 * saved on each change, the button that opens the display settings page, and the buttons that change role or account
 * through Login.
 */
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgSystem : DlgBase<DlgSystem, DlgSystemBehaviour>
    {
        public override string fileName { get { return "DlgSystem.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_CheckBox_Music.RegisterOnCheckEventHandler(OnSettingCheck);
            uiBehaviour.m_CheckBox_Sound.RegisterOnCheckEventHandler(OnSettingCheck);
            uiBehaviour.m_CheckBox_Effect.RegisterOnCheckEventHandler(OnSettingCheck);
            uiBehaviour.m_CheckBox_HeadInfo.RegisterOnCheckEventHandler(OnSettingCheck);
            uiBehaviour.m_Button_ChangeRole.RegisterClickEventHandler(OnChangeRoleClick);
            uiBehaviour.m_Button_ChangeAccount.RegisterClickEventHandler(OnChangeAccountClick);
            uiBehaviour.m_Button_Effect.RegisterClickEventHandler(b => { DlgSystemEffect.singleton.SetVisible(true); return true; });
        }

        // A checked box means the thing is on.
        protected override void OnShow()
        {
            UserConfig config = UserConfig.Instance;
            uiBehaviour.m_CheckBox_Music.bChecked = !config.MuteMusic;
            uiBehaviour.m_CheckBox_Sound.bChecked = !config.MuteSound;
            uiBehaviour.m_CheckBox_Effect.bChecked = !config.NoEffect;
            uiBehaviour.m_CheckBox_HeadInfo.bChecked = !config.HideHeadInfo;
        }

        private bool OnSettingCheck(IXUICheckBox checkBox)
        {
            UserConfig config = UserConfig.Instance;
            bool bOn = checkBox.bChecked;
            if (checkBox == uiBehaviour.m_CheckBox_Music)
            {
                config.MuteMusic = !bOn;
            }
            else if (checkBox == uiBehaviour.m_CheckBox_Sound)
            {
                config.MuteSound = !bOn;
            }
            else if (checkBox == uiBehaviour.m_CheckBox_Effect)
            {
                config.NoEffect = !bOn;
            }
            else if (checkBox == uiBehaviour.m_CheckBox_HeadInfo)
            {
                config.HideHeadInfo = !bOn;
            }
            config.Save();
            return true;
        }

        private bool OnChangeRoleClick(IXUIButton button)
        {
            SetVisible(false);
            Login.Instance.ChangeRole();
            return true;
        }

        private bool OnChangeAccountClick(IXUIButton button)
        {
            SetVisible(false);
            Login.Instance.ChangeAccount();
            return true;
        }
    }
}
