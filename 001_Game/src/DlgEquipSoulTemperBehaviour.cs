/*
 * Binds the soul-temper panel's widgets to typed fields. Init looks each one up by its path in the
 * panel hierarchy with FindUIObject, casts it to the expected interface, and logs when the result
 * is null. When the UI factory reports protection as enabled, Init then calls HandleNullException,
 * which replaces each field still null with a newly created component of the matching kind. The
 * controlling dialog reads these public fields after Init, for example to register click handlers,
 * so the lookups must come first and the fallback second.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;
/// <summary>
/// Holds one field per widget the dialog drives. The fields and the paths in Init must stay in step
/// with the panel asset, or the lookup yields null.
/// </summary>
public class DlgEquipSoulTemperBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Information;
	public IXUIButton m_ImageButton_ConFirm;
	public IXUIButton m_ImageButton_Inherit;
	public IXUIList m_Group_PropertyText;
	public IXUIList m_List_FirstItem;
	/// <summary>
	/// The field name and its path in Init share this spelling, so renaming one without the other
	/// breaks the lookup.
	/// </summary>
	public IXUIList m_List_ScondItem;
	public IXUILabel m_Label_SR;
	public IXUILabel m_Label_Cost;
	public IXUISprite m_Sprite_IconFrameLeft;
	public override void Init()
	{
		base.Init();
		// The as-cast gives null both when nothing exists at the path and when the object there is
		// another widget type, so both cases reach the log below.
		this.m_Button_Close = this.FindUIObject("Button_Close") as IXUIButton;
		if (this.m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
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
		this.m_ImageButton_Inherit = this.FindUIObject("ImageButton_Inherit") as IXUIButton;
		if (this.m_ImageButton_Inherit == null)
		{
			Debug.Log("ImageButton_Inherit is null!");
		}
		// A path with a slash names a child inside a parent group. Here the property list sits
		// under Group_Equip, while the second item list sits under Group_SecondEquip.
		this.m_Group_PropertyText = this.FindUIObject("Group_Equip/Group_PropertyText") as IXUIList;
		if (this.m_Group_PropertyText == null)
		{
			Debug.Log("Group_PropertyText is null!");
		}
		this.m_List_FirstItem = this.FindUIObject("Group_Equip/List_FirstItem") as IXUIList;
		if (this.m_List_FirstItem == null)
		{
			Debug.Log("List_FirstItem is null!");
		}
		this.m_List_ScondItem = this.FindUIObject("Group_SecondEquip/List_ScondItem") as IXUIList;
		if (this.m_List_ScondItem == null)
		{
			Debug.Log("List_ScondItem is null!");
		}
		this.m_Label_SR = this.FindUIObject("Label_SR") as IXUILabel;
		if (this.m_Label_SR == null)
		{
			Debug.Log("Label_SR is null!");
		}
		this.m_Label_Cost = this.FindUIObject("Label_Cost") as IXUILabel;
		if (this.m_Label_Cost == null)
		{
			Debug.Log("Label_Cost is null!");
		}
		this.m_Sprite_IconFrameLeft = this.FindUIObject("XFrame_Left/Sprite_IconFrameLeft") as IXUISprite;
		if (this.m_Sprite_IconFrameLeft == null)
		{
			Debug.Log("Sprite_IconFrameLeft is null!");
		}
		// Without protection the fields keep their nulls, and the dialog's RegisterEvent, which
		// calls methods on them without checks, would throw.
		if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
		{
			this.HandleNullException();
		}
	}
	/// <summary>
	/// Touches only fields still null after Init, giving each a component created by type name
	/// through the UI factory, and warns with the panel and widget name. Widgets found in the asset
	/// keep their instances, so a second call replaces nothing.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Button_Close------ is null. ");
			this.m_Button_Close = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Information == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Button_Information------ is null. ");
			this.m_Button_Information = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_ImageButton_ConFirm == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : ImageButton_ConFirm------ is null. ");
			this.m_ImageButton_ConFirm = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_ImageButton_Inherit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : ImageButton_Inherit------ is null. ");
			this.m_ImageButton_Inherit = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Group_PropertyText == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Group_PropertyText------ is null. ");
			this.m_Group_PropertyText = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_List_FirstItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : List_FirstItem------ is null. ");
			this.m_List_FirstItem = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_List_ScondItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : List_ScondItem------ is null. ");
			this.m_List_ScondItem = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList);
		}
		if (this.m_Label_SR == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Label_SR------ is null. ");
			this.m_Label_SR = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Cost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Label_Cost------ is null. ");
			this.m_Label_Cost = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Sprite_IconFrameLeft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulTemper : Sprite_IconFrameLeft------ is null. ");
			this.m_Sprite_IconFrameLeft = (ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite);
		}
	}
}
