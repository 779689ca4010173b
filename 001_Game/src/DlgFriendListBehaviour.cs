/*
 * Binds the friend list dialog: the four list tabs, the list, the name search and paging.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgFriendListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUICheckBox m_Checkbox_Friend;
	public IXUICheckBox m_Checkbox_TemporaryFriend;
	public IXUICheckBox m_Checkbox_Shield;
	public IXUICheckBox m_Checkbox_Enemy;
	public IXUIList m_List_Friend;
	public IXUIInput m_Input_Name;
	public IXUIButton m_Button_Find;
	public IXUILabel m_Label_Page;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;

	public override void Init()
	{
		base.Init();

		m_Checkbox_Friend = FindUIObject("Group_Tab/Checkbox_Friend") as IXUICheckBox;
		if (m_Checkbox_Friend == null) { Debug.Log("Checkbox_Friend is null!"); }
		m_Checkbox_TemporaryFriend = FindUIObject("Group_Tab/Checkbox_TemporaryFriend") as IXUICheckBox;
		if (m_Checkbox_TemporaryFriend == null) { Debug.Log("Checkbox_TemporaryFriend is null!"); }
		m_Checkbox_Shield = FindUIObject("Group_Tab/Checkbox_Shield") as IXUICheckBox;
		if (m_Checkbox_Shield == null) { Debug.Log("Checkbox_Shield is null!"); }
		m_Checkbox_Enemy = FindUIObject("Group_Tab/Checkbox_Enemy") as IXUICheckBox;
		if (m_Checkbox_Enemy == null) { Debug.Log("Checkbox_Enemy is null!"); }
		m_List_Friend = FindUIObject("Group_List/List_Friend") as IXUIList;
		if (m_List_Friend == null) { Debug.Log("List_Friend is null!"); }
		m_Input_Name = FindUIObject("Group_Find/Input_Name") as IXUIInput;
		if (m_Input_Name == null) { Debug.Log("Input_Name is null!"); }
		m_Button_Find = FindUIObject("Group_Find/Button_Find") as IXUIButton;
		if (m_Button_Find == null) { Debug.Log("Button_Find is null!"); }
		m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }
		m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }
		m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Checkbox_Friend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Checkbox_Friend------ is null. ");
			m_Checkbox_Friend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_TemporaryFriend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Checkbox_TemporaryFriend------ is null. ");
			m_Checkbox_TemporaryFriend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Shield == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Checkbox_Shield------ is null. ");
			m_Checkbox_Shield = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Enemy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Checkbox_Enemy------ is null. ");
			m_Checkbox_Enemy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_List_Friend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : List_Friend------ is null. ");
			m_List_Friend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Input_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Input_Name------ is null. ");
			m_Input_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Button_Find == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Button_Find------ is null. ");
			m_Button_Find = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendList : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
