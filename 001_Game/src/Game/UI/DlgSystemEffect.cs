// The display/sound settings window; it edits UserConfig, which refreshes it after a reset to defaults or minimal settings.
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgSystemEffect : DlgBase<DlgSystemEffect, DlgSystemEffectBehaviour>
	{
		public override string fileName { get { return "DlgSystemEffect.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_CheckBox_HideHeadInfo.RegisterOnCheckEventHandler(OnCheck);
			uiBehaviour.m_CheckBox_UnvisiblePlayer.RegisterOnCheckEventHandler(OnCheck);
			uiBehaviour.m_CheckBox_NoEffect.RegisterOnCheckEventHandler(OnCheck);
			uiBehaviour.m_CheckBox_MuteMusic.RegisterOnCheckEventHandler(OnCheck);
			uiBehaviour.m_CheckBox_MuteSound.RegisterOnCheckEventHandler(OnCheck);
			uiBehaviour.m_Button_Default.RegisterClickEventHandler(OnDefaultClick);
			uiBehaviour.m_Button_Minimal.RegisterClickEventHandler(OnMinimalClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow() { OnRefresh(); }

		protected override void OnRefresh()
		{
			UserConfig config = UserConfig.Instance;
			uiBehaviour.m_CheckBox_HideHeadInfo.bChecked = config.HideHeadInfo;
			uiBehaviour.m_CheckBox_UnvisiblePlayer.bChecked = config.UnvisiblePlayer;
			uiBehaviour.m_CheckBox_NoEffect.bChecked = config.NoEffect;
			uiBehaviour.m_CheckBox_MuteMusic.bChecked = config.MuteMusic;
			uiBehaviour.m_CheckBox_MuteSound.bChecked = config.MuteSound;
		}

		// Only the switch that changed: OnRefresh checks the boxes one by one, each calling this.
		private bool OnCheck(IXUICheckBox checkBox)
		{
			UserConfig config = UserConfig.Instance;
			bool b = checkBox.bChecked;
			if (checkBox == uiBehaviour.m_CheckBox_HideHeadInfo) config.HideHeadInfo = b;
			else if (checkBox == uiBehaviour.m_CheckBox_UnvisiblePlayer) config.UnvisiblePlayer = b;
			else if (checkBox == uiBehaviour.m_CheckBox_NoEffect) config.NoEffect = b;
			else if (checkBox == uiBehaviour.m_CheckBox_MuteMusic) config.MuteMusic = b;
			else if (checkBox == uiBehaviour.m_CheckBox_MuteSound) config.MuteSound = b;
			return true;
		}

		private bool OnDefaultClick(IXUIButton button)
		{
			UserConfig.Instance.ResetToDefaults();
			return true;
		}

		private bool OnMinimalClick(IXUIButton button)
		{
			UserConfig.Instance.ApplyMinimalSettings();
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
