/*
 * Binds the message box's title, content and tip labels and its OK and Cancel buttons. In
 * development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class Dlg_MessageBoxBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Content;
	public IXUILabel m_Label_Tip;
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_Cancel;

	public override void Init()
	{
		base.Init();

		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null) { Debug.Log("Label_Title is null!"); }

		m_Label_Content = FindUIObject("Label_Content") as IXUILabel;
		if (m_Label_Content == null) { Debug.Log("Label_Content is null!"); }

		m_Label_Tip = FindUIObject("Label_Tip") as IXUILabel;
		if (m_Label_Tip == null) { Debug.Log("Label_Tip is null!"); }

		m_Button_OK = FindUIObject("Group_Button/Button_OK") as IXUIButton;
		if (m_Button_OK == null) { Debug.Log("Button_OK is null!"); }

		m_Button_Cancel = FindUIObject("Group_Button/Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------Dlg_MessageBox : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Content == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------Dlg_MessageBox : Label_Content------ is null. ");
			m_Label_Content = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------Dlg_MessageBox : Label_Tip------ is null. ");
			m_Label_Tip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_OK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------Dlg_MessageBox : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------Dlg_MessageBox : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
