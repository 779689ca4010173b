/*
 * Binds the plunder-type dialog's widgets to public fields by their hierarchy paths. These are
 * three groups, two type buttons, a close button, three gold-tier and three gem-tier buttons each
 * with a nested label, and a title sprite and label. Init looks every widget up in one pass and
 * logs each one that is absent. Then, only when the UI manager's protection flag is set, it calls
 * HandleNullException, which replaces every field still null with a component fetched from the UI
 * manager by concrete type name. So fields can still be null after Init unless protection is on.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game;
using Game.Common;
/// <summary>
/// Panel whose public fields are filled by Init; each field name matches the last segment of the
/// path it is looked up under.
/// </summary>
public class DlgPlunderTypeBehaviour : XUIPanel
{
	/// <summary>
	/// Parent of the two type buttons, whose lookup paths start with Group_PlunderType/.
	/// </summary>
	public IXUIGroup m_Group_PlunderType;
	/// <summary>
	/// Parent of the three gold-tier buttons and, through them, their labels.
	/// </summary>
	public IXUIGroup m_Group_GoldType;
	public IXUIGroup m_Group_GemType;
	public IXUIButton m_Button_Type01;
	public IXUIButton m_Button_Type02;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_GoldType01;
	public IXUIButton m_Button_GoldType02;
	public IXUIButton m_Button_GoldType03;
	public IXUIButton m_Button_GemType01;
	public IXUIButton m_Button_GemType02;
	public IXUIButton m_Button_GemType03;
	/// <summary>
	/// Looked up under Group_Scale/, a node that has no field of its own here.
	/// </summary>
	public IXUISprite m_Sprite_Title;
	public IXUILabel m_Label_Title;
	/// <summary>
	/// Each tier label sits under its own button, e.g. Label_GoldType02 is found at
	/// Group_GoldType/Button_GoldType02/Label_GoldType02, so moving or renaming that button breaks
	/// both the button and label lookups.
	/// </summary>
	public IXUILabel m_Label_GoldType01;
	public IXUILabel m_Label_GoldType02;
	public IXUILabel m_Label_GoldType03;
	public IXUILabel m_Label_GemType01;
	public IXUILabel m_Label_GemType02;
	public IXUILabel m_Label_GemType03;
	/// <summary>
	/// Fills every field in declaration order, then optionally fills the gaps; a field left null
	/// here stays null unless protection is on.
	/// </summary>
	public override void Init()
	{
		// Base setup runs before any FindUIObject call.
		base.Init();
		// The as cast yields null both when nothing is at the path and when the object found is
		// not an IXUIGroup; either way only an informational log follows and Init carries on to
		// the next lookup.
		m_Group_PlunderType = FindUIObject("Group_PlunderType") as IXUIGroup;
		if(m_Group_PlunderType == null)
		{
			Debug.Log("Group_PlunderType is null!");
		}
		m_Group_GoldType = FindUIObject("Group_GoldType") as IXUIGroup;
		if(m_Group_GoldType == null)
		{
			Debug.Log("Group_GoldType is null!");
		}
		m_Group_GemType = FindUIObject("Group_GemType") as IXUIGroup;
		if(m_Group_GemType == null)
		{
			Debug.Log("Group_GemType is null!");
		}
		// Paths are relative to the panel and each slash steps down one child level, so this
		// button must be a direct child of Group_PlunderType.
		m_Button_Type01 = FindUIObject("Group_PlunderType/Button_Type01") as IXUIButton;
		if(m_Button_Type01 == null)
		{
			Debug.Log("Button_Type01 is null!");
		}
		m_Button_Type02 = FindUIObject("Group_PlunderType/Button_Type02") as IXUIButton;
		if(m_Button_Type02 == null)
		{
			Debug.Log("Button_Type02 is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if(m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_GoldType01 = FindUIObject("Group_GoldType/Button_GoldType01") as IXUIButton;
		if(m_Button_GoldType01 == null)
		{
			Debug.Log("Button_GoldType01 is null!");
		}
		m_Button_GoldType02 = FindUIObject("Group_GoldType/Button_GoldType02") as IXUIButton;
		if(m_Button_GoldType02 == null)
		{
			Debug.Log("Button_GoldType02 is null!");
		}
		m_Button_GoldType03 = FindUIObject("Group_GoldType/Button_GoldType03") as IXUIButton;
		if(m_Button_GoldType03 == null)
		{
			Debug.Log("Button_GoldType03 is null!");
		}
		m_Button_GemType01 = FindUIObject("Group_GemType/Button_GemType01") as IXUIButton;
		if(m_Button_GemType01 == null)
		{
			Debug.Log("Button_GemType01 is null!");
		}
		m_Button_GemType02 = FindUIObject("Group_GemType/Button_GemType02") as IXUIButton;
		if(m_Button_GemType02 == null)
		{
			Debug.Log("Button_GemType02 is null!");
		}
		m_Button_GemType03 = FindUIObject("Group_GemType/Button_GemType03") as IXUIButton;
		if(m_Button_GemType03 == null)
		{
			Debug.Log("Button_GemType03 is null!");
		}
		m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as IXUISprite;
		if(m_Sprite_Title == null)
		{
			Debug.Log("Sprite_Title is null!");
		}
		// Unlike the title sprite, the title label is expected at the panel root, not under
		// Group_Scale.
		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if(m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
		m_Label_GoldType01 = FindUIObject("Group_GoldType/Button_GoldType01/Label_GoldType01") as IXUILabel;
		if(m_Label_GoldType01 == null)
		{
			Debug.Log("Label_GoldType01 is null!");
		}
		m_Label_GoldType02 = FindUIObject("Group_GoldType/Button_GoldType02/Label_GoldType02") as IXUILabel;
		if(m_Label_GoldType02 == null)
		{
			Debug.Log("Label_GoldType02 is null!");
		}
		m_Label_GoldType03 = FindUIObject("Group_GoldType/Button_GoldType03/Label_GoldType03") as IXUILabel;
		if(m_Label_GoldType03 == null)
		{
			Debug.Log("Label_GoldType03 is null!");
		}
		m_Label_GemType01 = FindUIObject("Group_GemType/Button_GemType01/Label_GemType01") as IXUILabel;
		if(m_Label_GemType01 == null)
		{
			Debug.Log("Label_GemType01 is null!");
		}
		m_Label_GemType02 = FindUIObject("Group_GemType/Button_GemType02/Label_GemType02") as IXUILabel;
		if(m_Label_GemType02 == null)
		{
			Debug.Log("Label_GemType02 is null!");
		}
		m_Label_GemType03 = FindUIObject("Group_GemType/Button_GemType03/Label_GemType03") as IXUILabel;
		if(m_Label_GemType03 == null)
		{
			Debug.Log("Label_GemType03 is null!");
		}
		// Runs after every lookup so the fallback sees the final lookup results; with protection
		// off, missing widgets stay null and later code must check them.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each branch touches only a field that is still null, so calling this again leaves found or
	/// already replaced fields unchanged.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Group_PlunderType == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Group_PlunderType------ is null. ");
			// The string names the concrete type XUIGroup while the cast targets its interface; if
			// the UI manager returns nothing matching, the field stays null after the warning.
			m_Group_PlunderType = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_GoldType == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Group_GoldType------ is null. ");
			m_Group_GoldType = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_GemType == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Group_GemType------ is null. ");
			m_Group_GemType = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Button_Type01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_Type01------ is null. ");
			// The warning names dialog and widget, e.g. DlgPlunderType : Button_Type01, so the log
			// shows which lookup failed.
			m_Button_Type01 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Type02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_Type02------ is null. ");
			m_Button_Type02 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_Close------ is null. ");
			// The close button gets the same kind of replacement as the type and tier buttons,
			// requested as XUIButton.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GoldType01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GoldType01------ is null. ");
			m_Button_GoldType01 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GoldType02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GoldType02------ is null. ");
			m_Button_GoldType02 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GoldType03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GoldType03------ is null. ");
			m_Button_GoldType03 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GemType01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GemType01------ is null. ");
			m_Button_GemType01 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GemType02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GemType02------ is null. ");
			m_Button_GemType02 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GemType03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Button_GemType03------ is null. ");
			m_Button_GemType03 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Sprite_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Sprite_Title------ is null. ");
			// The sprite is the only field in this dialog whose replacement is requested as
			// XUISprite.
			m_Sprite_Title = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_Title------ is null. ");
			// All labels, title and tier alike, are replaced with components requested as
			// XUILabel.
			m_Label_Title = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GoldType01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GoldType01------ is null. ");
			m_Label_GoldType01 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GoldType02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GoldType02------ is null. ");
			m_Label_GoldType02 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GoldType03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GoldType03------ is null. ");
			m_Label_GoldType03 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GemType01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GemType01------ is null. ");
			m_Label_GemType01 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GemType02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GemType02------ is null. ");
			m_Label_GemType02 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GemType03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderType : Label_GemType03------ is null. ");
			// Last check; after it, in protected mode every field holds either the found widget or
			// whatever the UI manager returned.
			m_Label_GemType03 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}

}
