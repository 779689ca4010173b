/*
 * Binds the equipment-transfer panel's widgets to typed fields in the same way as the soul-temper
 * panel. Init finds each widget by path, casts it and logs misses, and when the UI factory's
 * protection is enabled, HandleNullException replaces each still-null field with a new component
 * of the matching kind. Unlike that panel it has no close button or rate label, but it has two
 * property lists, one per equipment slot.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;
public class DlgEquipTransBehaviour : XUIPanel
{
	public IXUIButton m_Button_Information;
	public IXUIButton m_ImageButton_ConFirm;
	public IXUIList m_Group_PropertyText1;
	public IXUIList m_List_FirstItem;
	/// <summary>
	/// Spelled Propety in both the field and its path; the dialog fills this list with the second
	/// slot's affix lines.
	/// </summary>
	public IXUIList m_Group_PropetyText2;
	public IXUIList m_List_ScondItem;
	public IXUILabel m_Label_Cost;
	public override void Init()
	{
		base.Init();
		this.m_Button_Information = this.FindUIObject("Button_Information") as IXUIButton;
		if (this.m_Button_Information == null)
		{
			Debug.Log("Button_Information is null!");
		}
		this.m_ImageButton_ConFirm = this.FindUIObject("ImageButton_ConFirm") as IXUIButton;
		if (this.m_ImageButton_ConFirm == null)
		{
			Debug.Log("ImageButton_ConFirm is null!");
		}
		this.m_Group_PropertyText1 = this.FindUIObject("Group_FirstEquip/Group_PropertyText1") as IXUIList;
		if (this.m_Group_PropertyText1 == null)
		{
			Debug.Log("Group_PropertyText1 is null!");
		}
		this.m_List_FirstItem = this.FindUIObject("Group_FirstEquip/List_FirstItem") as IXUIList;
		if (this.m_List_FirstItem == null)
		{
			Debug.Log("List_FirstItem is null!");
		}
		// The path spelling must match the child's name in the panel asset exactly, or the cast
		// yields null.
		this.m_Group_PropetyText2 = this.FindUIObject("Group_SecondEquip/Group_PropetyText2") as IXUIList;
		if (this.m_Group_PropetyText2 == null)
		{
			Debug.Log("Group_PropetyText2 is null!");
		}
		this.m_List_ScondItem = this.FindUIObject("Group_SecondEquip/List_ScondItem") as IXUIList;
		if (this.m_List_ScondItem == null)
		{
			Debug.Log("List_ScondItem is null!");
		}
		this.m_Label_Cost = this.FindUIObject("Label_Cost") as IXUILabel;
		if (this.m_Label_Cost == null)
		{
			Debug.Log("Label_Cost is null!");
		}
		// Must run after all lookups, because the fallback decides what to replace purely by
		// checking each field for null.
		if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
		{
			this.HandleNullException();
		}
	}
	/// <summary>
	/// Replacements are created by type name through the factory; widgets that were found keep
	/// their asset instances.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Information == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : Button_Information------ is null. ");
			this.m_Button_Information = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_ImageButton_ConFirm == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : ImageButton_ConFirm------ is null. ");
			this.m_ImageButton_ConFirm = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Group_PropertyText1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : Group_PropertyText1------ is null. ");
			this.m_Group_PropertyText1 = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_List_FirstItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : List_FirstItem------ is null. ");
			this.m_List_FirstItem = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_Group_PropetyText2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : Group_PropetyText2------ is null. ");
			this.m_Group_PropetyText2 = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_List_ScondItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : List_ScondItem------ is null. ");
			this.m_List_ScondItem = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_Label_Cost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipTrans : Label_Cost------ is null. ");
			this.m_Label_Cost = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel);
		}
	}
}
