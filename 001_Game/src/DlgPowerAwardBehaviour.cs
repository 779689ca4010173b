/*
 * Binds the panel's named child widgets (buttons, groups, labels, lists and checkboxes) to typed
 * fields by looking each one up by its hierarchy path in Init, and logs every lookup that comes
 * back null. When the UI factory reports that null objects are in use, Init then calls
 * HandleNullException. That method swaps each field that is still null for a placeholder of the
 * matching widget kind and warns about the mismatch. Without that factory mode, a missing widget
 * leaves its field null, so code that uses these fields must check for it.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgPowerAwardBehaviour : XUIPanel
{
	/// <summary>
	/// Every field is public and set in Init. A path with a slash, such as
	/// "Group_PowerAward/Button_Award", finds a widget nested under a group, so renaming or moving
	/// a node in the panel's hierarchy breaks that lookup.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Award;
	public IXUIGroup m_Group_PowerNotice;
	public IXUIGroup m_Group_PowerAward;
	public IXUIGroup m_Group_PowerMethod;
	public IXUILabel m_Label_PowerTarget;
	public IXUILabel m_Label_MethodTip;
	public IXUILabel m_Label_MethodTip2;
	public IXUILabel m_Label_Power;
	public IXUILabel m_Label_Methods;
	public IXUILabel m_Label_Award;
	public IXUIList m_List_Award;
	public IXUIList m_List_Method;
	public IXUICheckBox m_Checkbox_Methods;
	public IXUICheckBox m_Checkbox_Award;
	/// <summary>
	/// The lookups do not depend on each other, and the null fallback runs only after all of them.
	/// A failed lookup therefore does not stop the remaining fields from being bound.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The "as" cast also gives null when the found object is not an IXUIButton. This log
		// therefore fires for a wrong widget type as well as for a missing one.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Award = FindUIObject("Group_PowerAward/Button_Award") as IXUIButton;
		if (null == m_Button_Award)
		{
			Debug.Log("Button_Award is null!");
		}
		m_Group_PowerNotice = FindUIObject("Group_PowerNotice") as IXUIGroup;
		if (null == m_Group_PowerNotice)
		{
			Debug.Log("Group_PowerNotice is null!");
		}
		m_Group_PowerAward = FindUIObject("Group_PowerAward") as IXUIGroup;
		if (null == m_Group_PowerAward)
		{
			Debug.Log("Group_PowerAward is null!");
		}
		m_Group_PowerMethod = FindUIObject("Group_PowerMethod") as IXUIGroup;
		if (null == m_Group_PowerMethod)
		{
			Debug.Log("Group_PowerMethod is null!");
		}
		m_Label_PowerTarget = FindUIObject("Group_PowerAward/Label_PowerTarget") as IXUILabel;
		if (null == m_Label_PowerTarget)
		{
			Debug.Log("Label_PowerTarget is null!");
		}
		m_Label_MethodTip = FindUIObject("Group_PowerMethod/Label_MethodTip") as IXUILabel;
		if (null == m_Label_MethodTip)
		{
			Debug.Log("Label_MethodTip is null!");
		}
		m_Label_MethodTip2 = FindUIObject("Group_PowerMethod/Label_MethodTip2") as IXUILabel;
		if (null == m_Label_MethodTip2)
		{
			Debug.Log("Label_MethodTip2 is null!");
		}
		m_Label_Power = FindUIObject("Label_Power") as IXUILabel;
		if (null == m_Label_Power)
		{
			Debug.Log("Label_Power is null!");
		}
		// Label_Methods sits under the Checkbox_Methods node. The checkbox and its label are
		// looked up separately, and either can fail on its own.
		m_Label_Methods = FindUIObject("Checkbox_Methods/Label_Methods") as IXUILabel;
		if (null == m_Label_Methods)
		{
			Debug.Log("Label_Methods is null!");
		}
		m_Label_Award = FindUIObject("Checkbox_Award/Label_Award") as IXUILabel;
		if (null == m_Label_Award)
		{
			Debug.Log("Label_Award is null!");
		}
		m_List_Award = FindUIObject("Group_PowerAward/List_Award") as IXUIList;
		if (null == m_List_Award)
		{
			Debug.Log("List_Award is null!");
		}
		// This list is nested one level deeper than the other group children, under a Panel node
		// inside Group_PowerMethod.
		m_List_Method = FindUIObject("Group_PowerMethod/Panel/List_Method") as IXUIList;
		if (null == m_List_Method)
		{
			Debug.Log("List_Method is null!");
		}
		m_Checkbox_Methods = FindUIObject("Checkbox_Methods") as IXUICheckBox;
		if (null == m_Checkbox_Methods)
		{
			Debug.Log("Checkbox_Methods is null!");
		}
		m_Checkbox_Award = FindUIObject("Checkbox_Award") as IXUICheckBox;
		if (null == m_Checkbox_Award)
		{
			Debug.Log("Checkbox_Award is null!");
		}
		// The fallback runs only when the factory's UseNullObjects returns true. Otherwise every
		// failed field stays null after Init.
		if (ServiceLocator<UIFactory>.Get().UseNullObjects())
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Replaces only fields that are still null, so fields that are already set are never
	/// overwritten, whether they hold real widgets or earlier placeholders. Because it is public
	/// and checks each field, calling it again is harmless. The string passed to CreateNullObject
	/// names the widget kind. It must agree with the field's interface, or the "as" cast turns the
	/// placeholder back into null.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Button_Close------ is null. ");
			// For example, a panel without Button_Close gets here with a null field, logs the
			// warning, and receives a button placeholder. That lets later calls on m_Button_Close
			// go ahead without a null check.
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Button_Award------ is null. ");
			m_Button_Award = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIButton") as IXUIButton;
		}
		if (null == m_Group_PowerNotice)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Group_PowerNotice------ is null. ");
			m_Group_PowerNotice = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIGroup") as IXUIGroup;
		}
		if (null == m_Group_PowerAward)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Group_PowerAward------ is null. ");
			m_Group_PowerAward = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIGroup") as IXUIGroup;
		}
		if (null == m_Group_PowerMethod)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Group_PowerMethod------ is null. ");
			m_Group_PowerMethod = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIGroup") as IXUIGroup;
		}
		if (null == m_Label_PowerTarget)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_PowerTarget------ is null. ");
			m_Label_PowerTarget = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_MethodTip)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_MethodTip------ is null. ");
			m_Label_MethodTip = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_MethodTip2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_MethodTip2------ is null. ");
			m_Label_MethodTip2 = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Power)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Methods)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_Methods------ is null. ");
			m_Label_Methods = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Label_Award------ is null. ");
			m_Label_Award = ServiceLocator<UIFactory>.Get().CreateNullObject("XUILabel") as IXUILabel;
		}
		// Lists get an "XUIList" placeholder, as m_List_Method below does, so code that fills
		// these lists finds an object even when the panel lacks them.
		if (null == m_List_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : List_Award------ is null. ");
			m_List_Award = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIList") as IXUIList;
		}
		if (null == m_List_Method)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : List_Method------ is null. ");
			m_List_Method = ServiceLocator<UIFactory>.Get().CreateNullObject("XUIList") as IXUIList;
		}
		if (null == m_Checkbox_Methods)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Checkbox_Methods------ is null. ");
			m_Checkbox_Methods = ServiceLocator<UIFactory>.Get().CreateNullObject("XUICheckBox") as IXUICheckBox;
		}
		// As with every field here, if CreateNullObject returns something that is not an
		// IXUICheckBox, the field stays null and no further message is logged.
		if (null == m_Checkbox_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAward : Checkbox_Award------ is null. ");
			m_Checkbox_Award = ServiceLocator<UIFactory>.Get().CreateNullObject("XUICheckBox") as IXUICheckBox;
		}
	}
}
