/*
 * Binds the world boss award info panel: the award tips label and the close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgWorldBossAwardInfoBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_AwardInfo;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Label_AwardInfo = FindUIObject("Label_AwardInfo") as IXUILabel;
		if (m_Label_AwardInfo == null) { Debug.Log("Label_AwardInfo is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_AwardInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAwardInfo : Label_AwardInfo------ is null. ");
			m_Label_AwardInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAwardInfo : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
