/*
 * Binds the activity confirm box: title, content and solo labels, the two button groups with the challenge, solo and team buttons, and the close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgActivityConfirmBoxBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Content;
	public IXUILabel m_Label_Solo;
	public IXUIGroup m_Group_Button1;
	public IXUIButton m_Button_Challenge;
	public IXUIGroup m_Group_Button2;
	public IXUIButton m_Button_Solo;
	public IXUIButton m_Button_Team;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null) { Debug.Log("Label_Title is null!"); }

		m_Label_Content = FindUIObject("Label_Content") as IXUILabel;
		if (m_Label_Content == null) { Debug.Log("Label_Content is null!"); }

		m_Label_Solo = FindUIObject("Label_Solo") as IXUILabel;
		if (m_Label_Solo == null) { Debug.Log("Label_Solo is null!"); }

		m_Group_Button1 = FindUIObject("Group_Button1") as IXUIGroup;
		if (m_Group_Button1 == null) { Debug.Log("Group_Button1 is null!"); }

		m_Button_Challenge = FindUIObject("Group_Button1/Button_Challenge") as IXUIButton;
		if (m_Button_Challenge == null) { Debug.Log("Button_Challenge is null!"); }

		m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
		if (m_Group_Button2 == null) { Debug.Log("Group_Button2 is null!"); }

		m_Button_Solo = FindUIObject("Group_Button2/Button_Solo") as IXUIButton;
		if (m_Button_Solo == null) { Debug.Log("Button_Solo is null!"); }

		m_Button_Team = FindUIObject("Group_Button2/Button_Team") as IXUIButton;
		if (m_Button_Team == null) { Debug.Log("Button_Team is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Content == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Label_Content------ is null. ");
			m_Label_Content = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Solo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Label_Solo------ is null. ");
			m_Label_Solo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Group_Button1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Group_Button1------ is null. ");
			m_Group_Button1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Challenge == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Button_Challenge------ is null. ");
			m_Button_Challenge = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_Button2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Group_Button2------ is null. ");
			m_Group_Button2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Solo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Button_Solo------ is null. ");
			m_Button_Solo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Team == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Button_Team------ is null. ");
			m_Button_Team = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityConfirmBox : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
