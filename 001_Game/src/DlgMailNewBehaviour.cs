/*
 * Binds the mail composer's add, send and consignee-list buttons, the attachment slot, theme and content inputs, and its labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMailNewBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Add;
	public IXUIButton m_Button_ConsigneeList;
	public IXUIButton m_Button_Send;
	public IXUIList m_Group_Item;
	public IXUIInput m_Input_ConcreteContent;
	public IXUIInput m_Input_ThemeMessage;
	public IXUILabel m_Label_ConcreteContent;
	public IXUILabel m_Label_ConsigneeMessage;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_ThemeMessage;

	public override void Init()
	{
		base.Init();

		m_Button_Add = FindUIObject("Group_Item/Button_Add") as IXUIButton;
		if (m_Button_Add == null) { Debug.Log("Button_Add is null!"); }

		m_Button_ConsigneeList = FindUIObject("Button_ConsigneeList") as IXUIButton;
		if (m_Button_ConsigneeList == null) { Debug.Log("Button_ConsigneeList is null!"); }

		m_Button_Send = FindUIObject("Button_Send") as IXUIButton;
		if (m_Button_Send == null) { Debug.Log("Button_Send is null!"); }

		m_Group_Item = FindUIObject("Group_Item") as IXUIList;
		if (m_Group_Item == null) { Debug.Log("Group_Item is null!"); }

		m_Input_ConcreteContent = FindUIObject("Input_ConcreteContent") as IXUIInput;
		if (m_Input_ConcreteContent == null) { Debug.Log("Input_ConcreteContent is null!"); }

		m_Input_ThemeMessage = FindUIObject("Input_ThemeMessage") as IXUIInput;
		if (m_Input_ThemeMessage == null) { Debug.Log("Input_ThemeMessage is null!"); }

		m_Label_ConcreteContent = FindUIObject("Input_ConcreteContent/Label_ConcreteContent") as IXUILabel;
		if (m_Label_ConcreteContent == null) { Debug.Log("Label_ConcreteContent is null!"); }

		m_Label_ConsigneeMessage = FindUIObject("Label_ConsigneeMessage") as IXUILabel;
		if (m_Label_ConsigneeMessage == null) { Debug.Log("Label_ConsigneeMessage is null!"); }

		m_Label_Money = FindUIObject("Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Label_ThemeMessage = FindUIObject("Input_ThemeMessage/Label_ThemeMessage") as IXUILabel;
		if (m_Label_ThemeMessage == null) { Debug.Log("Label_ThemeMessage is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Add == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Button_Add------ is null. ");
			m_Button_Add = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_ConsigneeList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Button_ConsigneeList------ is null. ");
			m_Button_ConsigneeList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Send == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Button_Send------ is null. ");
			m_Button_Send = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Group_Item------ is null. ");
			m_Group_Item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Input_ConcreteContent == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Input_ConcreteContent------ is null. ");
			m_Input_ConcreteContent = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Input_ThemeMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Input_ThemeMessage------ is null. ");
			m_Input_ThemeMessage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Label_ConcreteContent == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Label_ConcreteContent------ is null. ");
			m_Label_ConcreteContent = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ConsigneeMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Label_ConsigneeMessage------ is null. ");
			m_Label_ConsigneeMessage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ThemeMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailNew : Label_ThemeMessage------ is null. ");
			m_Label_ThemeMessage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
