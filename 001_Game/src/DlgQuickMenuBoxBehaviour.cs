/*
 * Binds the radial quick menu's controls by path in Init: two side buttons, highlight and multi
 * groups nested under each side button, two labels and the function list. Each lookup that finds
 * nothing is logged. In debug mode, HandleNullException runs only after every lookup, so it sees
 * the final set of missing controls. It replaces each null field with a component the UI factory
 * builds from the type name. Outside debug mode, a control that was not found stays null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgQuickMenuBoxBehaviour : XUIPanel
{
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	/// <summary>
	/// Shown by DlgQuickMenuBox only while the stick points Left; the matching Right group behaves
	/// the same way for Right.
	/// </summary>
	public IXUIGroup m_Group_Highlight_Left;
	public IXUIGroup m_Group_Multi_Left;
	public IXUIGroup m_Group_Highlight_Right;
	public IXUIGroup m_Group_Multi_Right;
	public IXUILabel m_Label_LeftName;
	public IXUILabel m_Label_BtnName;
	/// <summary>
	/// DlgQuickMenuBox reads the first six items of this list as function slots. It expects each
	/// item to contain Group_FunctionSelect, Sprite_Icon and a Text_Name label.
	/// </summary>
	public IXUIList m_List_Function;

	public override void Init()
	{
		base.Init();
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if (m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if (m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}
		// These paths are relative to the panel, so the groups and the left name label must stay
		// children of their side buttons in the UI resource.
		m_Group_Highlight_Left = FindUIObject("Button_Left/Group_Highlight_Left") as IXUIGroup;
		if (m_Group_Highlight_Left == null)
		{
			Debug.Log("Group_Highlight_Left is null!");
		}
		m_Group_Multi_Left = FindUIObject("Button_Left/Group_Multi_Left") as IXUIGroup;
		if (m_Group_Multi_Left == null)
		{
			Debug.Log("Group_Multi_Left is null!");
		}
		m_Group_Highlight_Right = FindUIObject("Button_Right/Group_Highlight_Right") as IXUIGroup;
		if (m_Group_Highlight_Right == null)
		{
			Debug.Log("Group_Highlight_Right is null!");
		}
		m_Group_Multi_Right = FindUIObject("Button_Right/Group_Multi_Right") as IXUIGroup;
		if (m_Group_Multi_Right == null)
		{
			Debug.Log("Group_Multi_Right is null!");
		}
		m_Label_LeftName = FindUIObject("Button_Left/Label_LeftName") as IXUILabel;
		if (m_Label_LeftName == null)
		{
			Debug.Log("Label_LeftName is null!");
		}
		m_Label_BtnName = FindUIObject("Label_BtnName") as IXUILabel;
		if (m_Label_BtnName == null)
		{
			Debug.Log("Label_BtnName is null!");
		}
		m_List_Function = FindUIObject("List_Function") as IXUIList;
		if (m_List_Function == null)
		{
			Debug.Log("List_Function is null!");
		}
		if (ServiceLocator<UIFactory>.Instance().DebugMode)
			HandleNullException();
	}
	/// <summary>
	/// The checks are independent, so several fields can be substituted in one call. Each
	/// substitute is a separate factory component, not attached to this panel's hierarchy.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Instance().GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Instance().GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Group_Highlight_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Group_Highlight_Left------ is null. ");
			m_Group_Highlight_Left = ServiceLocator<UIFactory>.Instance().GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_Multi_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Group_Multi_Left------ is null. ");
			m_Group_Multi_Left = ServiceLocator<UIFactory>.Instance().GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_Highlight_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Group_Highlight_Right------ is null. ");
			m_Group_Highlight_Right = ServiceLocator<UIFactory>.Instance().GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_Multi_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Group_Multi_Right------ is null. ");
			m_Group_Multi_Right = ServiceLocator<UIFactory>.Instance().GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Label_LeftName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Label_LeftName------ is null. ");
			m_Label_LeftName = ServiceLocator<UIFactory>.Instance().GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_BtnName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : Label_BtnName------ is null. ");
			m_Label_BtnName = ServiceLocator<UIFactory>.Instance().GetComponent("XUILabel") as IXUILabel;
		}
		if(m_List_Function == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgQuickMenuBox : List_Function------ is null. ");
			m_List_Function = ServiceLocator<UIFactory>.Instance().GetComponent("XUIList") as IXUIList;
		}
	}
}
