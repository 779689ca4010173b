/*
 * Binds the party confirm box: level, difficulty and room labels and its buttons. In development
 * mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPartyConfirmBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Cancel;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_CreateJoin;
	public IXUILabel m_Label_Difficulty;
	public IXUILabel m_Label_LevelName;
	public IXUILabel m_Label_Room;

	public override void Init()
	{
		base.Init();

		m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_CreateJoin = FindUIObject("Button_CreateJoin") as IXUIButton;
		if (m_Button_CreateJoin == null) { Debug.Log("Button_CreateJoin is null!"); }

		m_Label_Difficulty = FindUIObject("Label_Difficulty") as IXUILabel;
		if (m_Label_Difficulty == null) { Debug.Log("Label_Difficulty is null!"); }

		m_Label_LevelName = FindUIObject("Label_LevelName") as IXUILabel;
		if (m_Label_LevelName == null) { Debug.Log("Label_LevelName is null!"); }

		m_Label_Room = FindUIObject("Label_Room") as IXUILabel;
		if (m_Label_Room == null) { Debug.Log("Label_Room is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_CreateJoin == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Button_CreateJoin------ is null. ");
			m_Button_CreateJoin = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Difficulty == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Label_Difficulty------ is null. ");
			m_Label_Difficulty = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_LevelName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Label_LevelName------ is null. ");
			m_Label_LevelName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Room == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyConfirm : Label_Room------ is null. ");
			m_Label_Room = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
