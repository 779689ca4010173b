// The help (FAQ) dialog's panel: the category list, and one category's paged entries.
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgFAQBehaviour : XUIPanel
{
	public IXUIList m_List_Function;
	public IXUIList m_List_Activity;
	public IXUIGroup m_Group_FAQFirst;
	public IXUIGroup m_Group_FAQSecond;
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Page;
	public IXUIButton m_Button_Back;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_LeftToEnd;
	public IXUIButton m_Button_RightToEnd;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();
		m_List_Function = FindUIObject("Group_FAQFirst/List_Function") as IXUIList;
		if (null == m_List_Function)
		{
			Debug.Log("List_Function is null!");
		}
		m_List_Activity = FindUIObject("Group_FAQSecond/List_Activity") as IXUIList;
		if (null == m_List_Activity)
		{
			Debug.Log("List_Activity is null!");
		}
		m_Group_FAQFirst = FindUIObject("Group_FAQFirst") as IXUIGroup;
		if (null == m_Group_FAQFirst)
		{
			Debug.Log("Group_FAQFirst is null!");
		}
		m_Group_FAQSecond = FindUIObject("Group_FAQSecond") as IXUIGroup;
		if (null == m_Group_FAQSecond)
		{
			Debug.Log("Group_FAQSecond is null!");
		}
		m_Label_Title = FindUIObject("Group_FAQSecond/Label_Title") as IXUILabel;
		if (null == m_Label_Title)
		{
			Debug.Log("Label_Title is null!");
		}
		m_Label_Page = FindUIObject("Group_FAQSecond/Label_Page") as IXUILabel;
		if (null == m_Label_Page)
		{
			Debug.Log("Label_Page is null!");
		}
		m_Button_Back = FindUIObject("Group_FAQSecond/Button_Back") as IXUIButton;
		if (null == m_Button_Back)
		{
			Debug.Log("Button_Back is null!");
		}
		m_Button_Left = FindUIObject("Group_FAQSecond/Button_Left") as IXUIButton;
		if (null == m_Button_Left)
		{
			Debug.Log("Button_Left is null!");
		}
		m_Button_Right = FindUIObject("Group_FAQSecond/Button_Right") as IXUIButton;
		if (null == m_Button_Right)
		{
			Debug.Log("Button_Right is null!");
		}
		m_Button_LeftToEnd = FindUIObject("Group_FAQSecond/Button_LeftToEnd") as IXUIButton;
		if (null == m_Button_LeftToEnd)
		{
			Debug.Log("Button_LeftToEnd is null!");
		}
		m_Button_RightToEnd = FindUIObject("Group_FAQSecond/Button_RightToEnd") as IXUIButton;
		if (null == m_Button_RightToEnd)
		{
			Debug.Log("Button_RightToEnd is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}
		if (ServiceLocator<UIFactory>.Get().UseNullObjects())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (null == m_List_Function)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : List_Function------ is null. ");
			m_List_Function = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIList") as IXUIList;
			// The prefab's nine category items (DlgFAQ.eClassType.ClassOne to ClassNine).
			for (int i = 0; i < 9; i++) m_List_Function.AddListItem();
		}
		if (null == m_List_Activity)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : List_Activity------ is null. ");
			m_List_Activity = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIList") as IXUIList;
		}
		if (null == m_Group_FAQFirst)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Group_FAQFirst------ is null. ");
			m_Group_FAQFirst = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIGroup") as IXUIGroup;
		}
		if (null == m_Group_FAQSecond)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Group_FAQSecond------ is null. ");
			m_Group_FAQSecond = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIGroup") as IXUIGroup;
		}
		if (null == m_Label_Title)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Page)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Button_Back)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_Back------ is null. ");
			m_Button_Back = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Left)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Right)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_LeftToEnd)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_LeftToEnd------ is null. ");
			m_Button_LeftToEnd = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_RightToEnd)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_RightToEnd------ is null. ");
			m_Button_RightToEnd = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFAQ : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
	}
}
