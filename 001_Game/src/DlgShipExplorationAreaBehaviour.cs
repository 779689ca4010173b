/*
 * Binds the ship exploration area dialog's widgets to typed fields so the dialog logic can reach
 * them through its behaviour. Init looks up each widget by its path under the panel, casts it to
 * the matching widget interface and logs any lookup that comes back null, either because the path
 * is absent or because the object is not that widget type. When the UI factory reports debug mode,
 * Init then calls HandleNullException, which fills each still-null field with a generic prefab of
 * the same widget type. Init has to run before any code reads these fields.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgShipExplorationAreaBehaviour : XUIPanel
{
	/// <summary>
	/// These public fields are written by Init and read by the dialog class through its behaviour.
	/// After Init a field can still be null when its lookup failed and no debug replacement was
	/// made.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Information;
	public IXUIButton m_Button_OK;
	public IXUIGroup m_Group_Award;
	public IXUIGroup m_Group_HourSelect;
	public IXUIList m_List_Award;
	public IXUIList m_List_Label_Request;
	public IXUIList m_List_Skill;
	public IXUIList m_List_Label_Attr;
	public IXUIList m_List_Map;
	public IXUILabel m_Label_Skill;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Des;
	public IXUICheckBox m_CheckBox_Hour1;
	public IXUICheckBox m_CheckBox_Hour4;
	public IXUICheckBox m_CheckBox_Hour3;
	public IXUICheckBox m_CheckBox_Hour2;

	/// <summary>
	/// Every lookup follows the same pattern: find by path, cast with as, log when null. A missing
	/// path and a wrong widget type look the same here, since as yields null in both cases. No
	/// lookup depends on another, so their order does not matter.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Close = this.FindUIObject("Button_Close") as IXUIButton;
		if (null == this.m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Button_Information = this.FindUIObject("Button_Information") as IXUIButton;
		if (null == this.m_Button_Information)
		{
			Debug.Log("Button_Information is null!");
		}
		this.m_Button_OK = this.FindUIObject("Button_OK") as IXUIButton;
		if (null == this.m_Button_OK)
		{
			Debug.Log("Button_OK is null!");
		}
		this.m_Group_Award = (this.FindUIObject("Group_Award") as IXUIGroup);
		if (null == this.m_Group_Award)
		{
			Debug.Log("Group_Award is null!");
		}
		this.m_Group_HourSelect = (this.FindUIObject("Group_HourSelect") as IXUIGroup);
		if (null == this.m_Group_HourSelect)
		{
			Debug.Log("Group_HourSelect is null!");
		}
		// The path names the parent group first, so this list is found only while it sits under
		// Group_Award in the prefab; moving it in the hierarchy means changing this string.
		this.m_List_Award = (this.FindUIObject("Group_Award/List_Award") as IXUIList);
		if (null == this.m_List_Award)
		{
			Debug.Log("List_Award is null!");
		}
		// This lookup and the two that share the XXX_xxx_Delete parent path all come back null if
		// that parent is renamed or removed in the prefab.
		this.m_List_Label_Request = (this.FindUIObject("XXX_xxx_Delete/List_Label_Request") as IXUIList);
		if (null == this.m_List_Label_Request)
		{
			Debug.Log("List_Label_Request is null!");
		}
		this.m_List_Skill = (this.FindUIObject("XXX_xxx_Delete/List_Skill") as IXUIList);
		if (null == this.m_List_Skill)
		{
			Debug.Log("List_Skill is null!");
		}
		this.m_List_Label_Attr = (this.FindUIObject("Group_AreaInfo/Group_Attr/List_Label_Attr") as IXUIList);
		if (null == this.m_List_Label_Attr)
		{
			Debug.Log("List_Label_Attr is null!");
		}
		// Deeper paths like this one must match every level of the hierarchy below the panel.
		this.m_List_Map = (this.FindUIObject("Group_MapSelect/Panel_Map/List_Map") as IXUIList);
		if (null == this.m_List_Map)
		{
			Debug.Log("List_Map is null!");
		}
		this.m_Label_Skill = (this.FindUIObject("XXX_xxx_Delete/Label_Skill") as IXUILabel);
		if (null == this.m_Label_Skill)
		{
			Debug.Log("Label_Skill is null!");
		}
		this.m_Label_Name = (this.FindUIObject("Group_AreaInfo/Group_BaseInfo/Label_Name") as IXUILabel);
		if (null == this.m_Label_Name)
		{
			Debug.Log("Label_Name is null!");
		}
		this.m_Label_Des = (this.FindUIObject("Group_AreaInfo/Group_BaseInfo/Label_Des") as IXUILabel);
		if (null == this.m_Label_Des)
		{
			Debug.Log("Label_Des is null!");
		}
		// The four hour checkboxes sit under Group_HourSelect; the dialog's check handlers map
		// Hour1 to Hour4 to 2, 6, 12 and 24 hours.
		this.m_CheckBox_Hour1 = (this.FindUIObject("Group_HourSelect/CheckBox_Hour1") as IXUICheckBox);
		if (null == this.m_CheckBox_Hour1)
		{
			Debug.Log("CheckBox_Hour1 is null!");
		}
		this.m_CheckBox_Hour4 = (this.FindUIObject("Group_HourSelect/CheckBox_Hour4") as IXUICheckBox);
		if (null == this.m_CheckBox_Hour4)
		{
			Debug.Log("CheckBox_Hour4 is null!");
		}
		this.m_CheckBox_Hour3 = (this.FindUIObject("Group_HourSelect/CheckBox_Hour3") as IXUICheckBox);
		if (null == this.m_CheckBox_Hour3)
		{
			Debug.Log("CheckBox_Hour3 is null!");
		}
		this.m_CheckBox_Hour2 = (this.FindUIObject("Group_HourSelect/CheckBox_Hour2") as IXUICheckBox);
		if (null == this.m_CheckBox_Hour2)
		{
			Debug.Log("CheckBox_Hour2 is null!");
		}
		// The fallback runs only in debug mode. Otherwise a missing widget stays null, and the
		// dialog's RegisterEvent calls methods on every field without a null check, so each path
		// must then exist in the prefab.
		if (ServiceLocator<UIFactory>.Get().IsDebug())
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Replaces each field that is still null with a child prefab fetched from the UI factory by
	/// widget type name, and logs a warning naming the dialog and the widget. Fields Init already
	/// found are left alone. All buttons share the XUIButton prefab name, all lists XUIList and so
	/// on, so a replacement stands in for the type only and carries none of the missing widget's
	/// content. If the returned prefab is not the expected interface, the as cast leaves the field
	/// null.
	/// </summary>
	public void HandleNullException()
	{
		if (null == this.m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Button_Close------ is null. ");
			// Every branch below has this shape; a new widget field needs both a lookup in Init
			// and a matching branch here with the prefab name used for its type.
			this.m_Button_Close = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIButton") as IXUIButton);
		}
		if (null == this.m_Button_Information)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Button_Information------ is null. ");
			this.m_Button_Information = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIButton") as IXUIButton);
		}
		if (null == this.m_Button_OK)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Button_OK------ is null. ");
			this.m_Button_OK = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIButton") as IXUIButton);
		}
		if (null == this.m_Group_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Group_Award------ is null. ");
			this.m_Group_Award = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIGroup") as IXUIGroup);
		}
		if (null == this.m_Group_HourSelect)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Group_HourSelect------ is null. ");
			this.m_Group_HourSelect = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIGroup") as IXUIGroup);
		}
		if (null == this.m_List_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : List_Award------ is null. ");
			this.m_List_Award = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIList") as IXUIList);
		}
		if (null == this.m_List_Label_Request)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : List_Label_Request------ is null. ");
			this.m_List_Label_Request = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIList") as IXUIList);
		}
		if (null == this.m_List_Skill)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : List_Skill------ is null. ");
			this.m_List_Skill = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIList") as IXUIList);
		}
		if (null == this.m_List_Label_Attr)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : List_Label_Attr------ is null. ");
			this.m_List_Label_Attr = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIList") as IXUIList);
		}
		if (null == this.m_List_Map)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : List_Map------ is null. ");
			this.m_List_Map = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUIList") as IXUIList);
		}
		if (null == this.m_Label_Skill)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Label_Skill------ is null. ");
			this.m_Label_Skill = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUILabel") as IXUILabel);
		}
		if (null == this.m_Label_Name)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Label_Name------ is null. ");
			this.m_Label_Name = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUILabel") as IXUILabel);
		}
		if (null == this.m_Label_Des)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : Label_Des------ is null. ");
			this.m_Label_Des = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUILabel") as IXUILabel);
		}
		if (null == this.m_CheckBox_Hour1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : CheckBox_Hour1------ is null. ");
			this.m_CheckBox_Hour1 = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUICheckBox") as IXUICheckBox);
		}
		if (null == this.m_CheckBox_Hour4)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : CheckBox_Hour4------ is null. ");
			this.m_CheckBox_Hour4 = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUICheckBox") as IXUICheckBox);
		}
		if (null == this.m_CheckBox_Hour3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : CheckBox_Hour3------ is null. ");
			this.m_CheckBox_Hour3 = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUICheckBox") as IXUICheckBox);
		}
		if (null == this.m_CheckBox_Hour2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationArea : CheckBox_Hour2------ is null. ");
			this.m_CheckBox_Hour2 = (ServiceLocator<UIFactory>.Get().GetChildPrefab("XUICheckBox") as IXUICheckBox);
		}
	}
}
