/*
 * Binds the mail reading panel: title, sender and money labels and the take, delete and close
 * buttons. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMailReceiveBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Sender;
	public IXUILabel m_Label_Money;
	public IXUIButton m_Button_Take;
	public IXUIButton m_Button_Delete;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null) { Debug.Log("Label_Title is null!"); }

		m_Label_Sender = FindUIObject("Label_Sender") as IXUILabel;
		if (m_Label_Sender == null) { Debug.Log("Label_Sender is null!"); }

		m_Label_Money = FindUIObject("Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Button_Take = FindUIObject("Button_Take") as IXUIButton;
		if (m_Button_Take == null) { Debug.Log("Button_Take is null!"); }

		m_Button_Delete = FindUIObject("Button_Delete") as IXUIButton;
		if (m_Button_Delete == null) { Debug.Log("Button_Delete is null!"); }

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
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Sender == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Label_Sender------ is null. ");
			m_Label_Sender = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Take == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Button_Take------ is null. ");
			m_Button_Take = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Delete == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Button_Delete------ is null. ");
			m_Button_Delete = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailReceive : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
