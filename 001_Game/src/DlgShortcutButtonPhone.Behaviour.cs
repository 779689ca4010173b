/*
 * Binds the phone shortcut panel's widgets, looking up the same seven paths as the PC behaviour in
 * a different order. Init logs each widget it cannot find. In the default client version,
 * HandleNullException then fills the remaining nulls with blank factory widgets of the matching
 * type. DlgShortcutButtonPhone uses every field without null checks, and this fallback keeps those
 * calls from throwing. In other client versions a missing widget stays null.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

public class DlgShortcutButtonPhoneBehaviour : XUIPanel 
{
	public  IXUIButton m_ImageButton_Equip;
	public  IXUIButton m_ImageButton_Skill;
	public  IXUISprite m_Sprite_BG;
	public  IXUISprite m_Sprite_BG_Skill;
	public  IXUIPicture m_Texture_Equip;
	public  IXUIPicture m_Texture_Skill;
	public  IXUILabel m_Label_Equip;
	public override void Init()                                                         
	{                                                                                  
		base.Init ();                                                                  
		m_ImageButton_Equip = FindUIObject("ImageButton_Equip") as IXUIButton;
		if (m_ImageButton_Equip == null) {
			Debug.Log ("ImageButton_Equip is null!");
		}
		m_ImageButton_Skill = FindUIObject("ImageButton_Skill") as IXUIButton;
		if (m_ImageButton_Skill == null) {
			Debug.Log ("ImageButton_Skill is null!");
		}
		// Each background sprite sits under its own button, so a prefab that moves it elsewhere
		// leaves this field null.
		m_Sprite_BG = FindUIObject("ImageButton_Equip/Sprite_BG") as IXUISprite;
		if (m_Sprite_BG == null) {
			Debug.Log ("Sprite_BG is null!");
		}
		m_Sprite_BG_Skill = FindUIObject("ImageButton_Skill/Sprite_BG_Skill") as IXUISprite;
		if (m_Sprite_BG_Skill == null) {
			Debug.Log ("Sprite_BG_Skill is null!");
		}
		m_Texture_Equip = FindUIObject("ImageButton_Equip/Texture_Equip") as IXUIPicture;
		if (m_Texture_Equip == null) {
			Debug.Log ("Texture_Equip is null!");
		}
		m_Texture_Skill = FindUIObject("ImageButton_Skill/Texture_Skill") as IXUIPicture;
		if (m_Texture_Skill == null) {
			Debug.Log ("Texture_Skill is null!");
		}
		m_Label_Equip = FindUIObject("ImageButton_Equip/Label_Equip") as IXUILabel;
		if (m_Label_Equip == null) {
			Debug.Log ("Label_Equip is null!");
		}

				// HandleNullException must run last in Init, because it only acts on fields that
				// the lookups above left null.
				if (ServiceLocator<UIFactory>.Get().IsDefaultClientVersion()) {
						HandleNullException ();
				}
}

/// <summary>
/// Each missing field is logged as a warning and replaced with a factory widget: buttons get
/// "XUIButton", sprites "XUISprite", pictures "XUIPicture" and the label "XUILabel". A field that
/// is already set is left alone, so calling this again changes nothing.
/// </summary>
public  void HandleNullException ()
{
	if (m_ImageButton_Equip == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : ImageButton_Equip------ is null. ");
		m_ImageButton_Equip = ServiceLocator<UIFactory>.Get().CreateObject ("XUIButton") as IXUIButton;
		}
	if (m_ImageButton_Skill == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : ImageButton_Skill------ is null. ");
		m_ImageButton_Skill = ServiceLocator<UIFactory>.Get().CreateObject ("XUIButton") as IXUIButton;
		}
	if (m_Sprite_BG == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : Sprite_BG------ is null. ");
		m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateObject ("XUISprite") as IXUISprite;
		}
	if (m_Sprite_BG_Skill == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : Sprite_BG_Skill------ is null. ");
		m_Sprite_BG_Skill = ServiceLocator<UIFactory>.Get().CreateObject ("XUISprite") as IXUISprite;
		}
	if (m_Texture_Equip == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : Texture_Equip------ is null. ");
		m_Texture_Equip = ServiceLocator<UIFactory>.Get().CreateObject ("XUIPicture") as IXUIPicture;
		}
	if (m_Texture_Skill == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : Texture_Skill------ is null. ");
		m_Texture_Skill = ServiceLocator<UIFactory>.Get().CreateObject ("XUIPicture") as IXUIPicture;
		}
	if (m_Label_Equip == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgShortcutButtonPhone : Label_Equip------ is null. ");
		m_Label_Equip = ServiceLocator<UIFactory>.Get().CreateObject ("XUILabel") as IXUILabel;
		}
}
}
