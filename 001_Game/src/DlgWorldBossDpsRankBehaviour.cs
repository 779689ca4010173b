/*
 * Binds the boss damage ranking panel: the player's own damage, the remaining time, the ranking
 * rows and the auto-fight button. In development mode each part the UI file lacks becomes a fresh
 * placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgWorldBossDpsRankBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_InfoMe;
	public IXUILabel m_Label_RemainingTime;
	public IXUIList m_Label_List;
	public IXUIButton m_Button_Auto;

	public override void Init()
	{
		base.Init();

		m_Label_InfoMe = FindUIObject("Label_InfoMe") as IXUILabel;
		if (m_Label_InfoMe == null) { Debug.Log("Label_InfoMe is null!"); }

		m_Label_RemainingTime = FindUIObject("Label_RemainingTime") as IXUILabel;
		if (m_Label_RemainingTime == null) { Debug.Log("Label_RemainingTime is null!"); }

		m_Label_List = FindUIObject("Label_List") as IXUIList;
		if (m_Label_List == null) { Debug.Log("Label_List is null!"); }

		m_Button_Auto = FindUIObject("Button_Auto") as IXUIButton;
		if (m_Button_Auto == null) { Debug.Log("Button_Auto is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_InfoMe == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossDpsRank : Label_InfoMe------ is null. ");
			m_Label_InfoMe = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RemainingTime == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossDpsRank : Label_RemainingTime------ is null. ");
			m_Label_RemainingTime = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossDpsRank : Label_List------ is null. ");
			m_Label_List = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Auto == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossDpsRank : Button_Auto------ is null. ");
			m_Button_Auto = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
