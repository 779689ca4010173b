/*
 * Binds the login dialog's account input, current server label and buttons, and the server list
 * group with its list. In development mode each part the UI file lacks becomes a fresh
 * placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgLoginNewBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIInput m_Input_Account;
	public IXUILabel m_Label_ServerName;
	public IXUIButton m_Button_Server;
	public IXUIButton m_Button_Login;
	public IXUIGroup m_Group_ServList;
	public IXUIList m_List_Server;
	public IXUIButton m_Button_CloseServList;

	public override void Init()
	{
		base.Init();

		m_Input_Account = FindUIObject("Group_Login/Input_Account") as IXUIInput;
		if (m_Input_Account == null) { Debug.Log("Input_Account is null!"); }

		m_Label_ServerName = FindUIObject("Group_Login/Button_Server/Label_ServerName") as IXUILabel;
		if (m_Label_ServerName == null) { Debug.Log("Label_ServerName is null!"); }

		m_Button_Server = FindUIObject("Group_Login/Button_Server") as IXUIButton;
		if (m_Button_Server == null) { Debug.Log("Button_Server is null!"); }

		m_Button_Login = FindUIObject("Group_Login/Button_Login") as IXUIButton;
		if (m_Button_Login == null) { Debug.Log("Button_Login is null!"); }

		m_Group_ServList = FindUIObject("Group_ServList") as IXUIGroup;
		if (m_Group_ServList == null) { Debug.Log("Group_ServList is null!"); }

		m_List_Server = FindUIObject("Group_ServList/List_Server") as IXUIList;
		if (m_List_Server == null) { Debug.Log("List_Server is null!"); }

		m_Button_CloseServList = FindUIObject("Group_ServList/Button_Close") as IXUIButton;
		if (m_Button_CloseServList == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Input_Account == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Input_Account------ is null. ");
			m_Input_Account = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Label_ServerName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Label_ServerName------ is null. ");
			m_Label_ServerName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Server == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Button_Server------ is null. ");
			m_Button_Server = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Login == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Button_Login------ is null. ");
			m_Button_Login = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_ServList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Group_ServList------ is null. ");
			m_Group_ServList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_List_Server == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : List_Server------ is null. ");
			m_List_Server = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_CloseServList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLoginNew : Button_Close------ is null. ");
			m_Button_CloseServList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
