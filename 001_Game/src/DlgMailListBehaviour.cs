/*
 * Binds the mail list: the inbox tab, the mail list, paging, the check-all and delete buttons and the new-mail button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMailListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUICheckBox m_Checkbox_CheckAll;
	public IXUICheckBox m_Checkbox_Inbox;
	public IXUIGroup m_Group_Inbox;
	public IXUIButton m_ImageButton_DeleteChecked;
	public IXUILabel m_Label_Page;
	public IXUIList m_List_Mail;
	public IXUIButton m_Button_NewMail;

	public override void Init()
	{
		base.Init();

		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }

		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		m_Checkbox_CheckAll = FindUIObject("Checkbox_CheckAll") as IXUICheckBox;
		if (m_Checkbox_CheckAll == null) { Debug.Log("Checkbox_CheckAll is null!"); }

		m_Checkbox_Inbox = FindUIObject("Checkbox_Inbox") as IXUICheckBox;
		if (m_Checkbox_Inbox == null) { Debug.Log("Checkbox_Inbox is null!"); }

		m_Group_Inbox = FindUIObject("Group_Inbox") as IXUIGroup;
		if (m_Group_Inbox == null) { Debug.Log("Group_Inbox is null!"); }

		m_ImageButton_DeleteChecked = FindUIObject("ImageButton_DeleteChecked") as IXUIButton;
		if (m_ImageButton_DeleteChecked == null) { Debug.Log("ImageButton_DeleteChecked is null!"); }

		m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		m_List_Mail = FindUIObject("List_Mail") as IXUIList;
		if (m_List_Mail == null) { Debug.Log("List_Mail is null!"); }

		m_Button_NewMail = FindUIObject("Button_NewMail") as IXUIButton;
		if (m_Button_NewMail == null) { Debug.Log("Button_NewMail is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_CheckAll == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Checkbox_CheckAll------ is null. ");
			m_Checkbox_CheckAll = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Inbox == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Checkbox_Inbox------ is null. ");
			m_Checkbox_Inbox = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_Inbox == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Group_Inbox------ is null. ");
			m_Group_Inbox = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_ImageButton_DeleteChecked == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : ImageButton_DeleteChecked------ is null. ");
			m_ImageButton_DeleteChecked = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Mail == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : List_Mail------ is null. ");
			m_List_Mail = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_NewMail == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailList : Button_NewMail------ is null. ");
			m_Button_NewMail = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
