/*
 * Binds the pet details panel to its widgets by path and keeps each one in a typed field for code
 * elsewhere to fill in. Init looks up every widget once, logging each name it cannot find. When
 * the UIManager singleton has ProtectionEnabled set, it then calls HandleNullException, which
 * fills each still-null field with a component that UIManager returns for the matching type name.
 * Without protection, a missing widget stays null, so callers must expect that.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgPetDetailsBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIGroup m_Group_Pet;
	public IXUIGroup m_Panel_Relation;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Aptitude;
	public IXUILabel m_Label_GetTip;
	public IXUILabel m_Label_Relation;
	public IXUISprite m_Sprite_BG;
	public IXUIPicture m_Texture_Me;

	/// <summary>
	/// Call this before any field is read, because the fields hold nothing until it runs. Paths are
	/// relative to the panel, so "Group_Pet/Sprite_BG/Label_Name" finds Label_Name inside Sprite_BG
	/// inside Group_Pet. The "as" cast also gives null when an object exists but does not have the
	/// expected widget type, and that case is logged just like a missing one.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Close = (base.FindUIObject("Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Group_Pet = (base.FindUIObject("Group_Pet") as IXUIGroup);
		if (this.m_Group_Pet == null)
		{
			Debug.Log("Group_Pet is null!");
		}
		// This is the only lookup that takes the second segment of its path rather than the last,
		// so the field and the logged name both read Panel_Relation, not Group_PetRelation.
		this.m_Panel_Relation = (base.FindUIObject("Group_PetRelation/Panel_Relation") as IXUIGroup);
		if (this.m_Panel_Relation == null)
		{
			Debug.Log("Panel_Relation is null!");
		}
		this.m_Label_Name = (base.FindUIObject("Group_Pet/Sprite_BG/Label_Name") as IXUILabel);
		if (this.m_Label_Name == null)
		{
			Debug.Log("Label_Name is null!");
		}
		this.m_Label_Aptitude = (base.FindUIObject("Group_Pet/Sprite_BG/Label_Aptitude") as IXUILabel);
		if (this.m_Label_Aptitude == null)
		{
			Debug.Log("Label_Aptitude is null!");
		}
		this.m_Label_GetTip = (base.FindUIObject("Group_PetGetTip/Label_GetTip") as IXUILabel);
		if (this.m_Label_GetTip == null)
		{
			Debug.Log("Label_GetTip is null!");
		}
		// This path runs through ListItem_Relation, so it finds the label in that one list item
		// only, not in every row of Panel_Relation.
		this.m_Label_Relation = (base.FindUIObject("Group_PetRelation/Panel_Relation/ListItem_Relation/Label_Relation") as IXUILabel);
		if (this.m_Label_Relation == null)
		{
			Debug.Log("Label_Relation is null!");
		}
		// The path repeats Sprite_BG, which means a sprite named Sprite_BG nested inside another
		// object of the same name. The outer object is never stored.
		this.m_Sprite_BG = (base.FindUIObject("Group_Pet/Sprite_BG/Sprite_BG") as IXUISprite);
		if (this.m_Sprite_BG == null)
		{
			Debug.Log("Sprite_BG is null!");
		}
		this.m_Texture_Me = (base.FindUIObject("Group_Pet/Sprite_BG/Texture_Me") as IXUIPicture);
		if (this.m_Texture_Me == null)
		{
			Debug.Log("Texture_Me is null!");
		}
		// The fallback runs after every lookup, so it sees the final state of all nine fields.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// This only touches fields that are still null, so a widget that was found is never replaced,
	/// and calling it again after Init changes nothing. For each gap it logs a warning naming this
	/// panel and the widget, then asks UIManager for a component by the widget's type name. That
	/// result is cast with "as", so it can still be null.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Button_Close------ is null. ");
			this.m_Button_Close = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Group_Pet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Group_Pet------ is null. ");
			this.m_Group_Pet = (Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup);
		}
		if (this.m_Panel_Relation == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Panel_Relation------ is null. ");
			this.m_Panel_Relation = (Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup);
		}
		if (this.m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Label_Name------ is null. ");
			this.m_Label_Name = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Aptitude == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Label_Aptitude------ is null. ");
			this.m_Label_Aptitude = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_GetTip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Label_GetTip------ is null. ");
			this.m_Label_GetTip = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Relation == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Label_Relation------ is null. ");
			this.m_Label_Relation = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Sprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Sprite_BG------ is null. ");
			this.m_Sprite_BG = (Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite);
		}
		if (this.m_Texture_Me == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetDetails : Texture_Me------ is null. ");
			// Texture_Me is the only field here whose fallback asks for "XUIPicture".
			this.m_Texture_Me = (Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture);
		}
	}
}
