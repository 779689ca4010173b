/*
 * Binds the revival dialog's widget fields to elements looked up by path in the loaded layout, and
 * can fill any gaps. Init runs the base setup, then resolves each element with FindUIObject and
 * casts it to the interface the field expects, logging a message for each one that comes back
 * null. When the UI manager's ProtectionEnabled flag is set, Init then calls HandleNullException
 * once. That method replaces every field that is still null with a component fetched from the UI
 * manager by type name. With protection off, unresolved fields stay null.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Game.UI.UICommon;
using Game.UI;
using UI;
using Game;
using Game.Common;

public class DlgEctypeResurgenceBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Set by Init: null when the lookup fails and protection is off, otherwise the found element
	/// or a placeholder from the UI manager.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_Revive;
	public Game.UI.UICommon.IXUIButton m_Button_Cancel;
	public Game.UI.UICommon.IXUIButton m_Button_Revive;
	public Game.UI.UICommon.IXUISprite m_Sprite_Gold;
	public Game.UI.UICommon.IXUISprite m_Sprite_Money;
	public Game.UI.UICommon.IXUILabel m_Label_ConsumeG;
	public Game.UI.UICommon.IXUILabel m_Label_Text;
	public Game.UI.UICommon.IXUILabel m_Label_Have2;
	public Game.UI.UICommon.IXUILabel m_Label_Have4;
	public Game.UI.UICommon.IXUILabel m_Label_Consume;
	public Game.UI.UICommon.IXUIProgress m_Completeness;
	public Game.UI.UICommon.IXUIPicture m_Texture_item;


	public override void Init()
	{
		// Called before any lookup, so whatever the base panel sets up is in place before
		// FindUIObject runs.
		base.Init();
		// The as cast turns both a missing element and an element of the wrong type into null, so
		// the log line below cannot tell the two cases apart.
		m_Group_Revive = FindUIObject("Group_Revive") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_Revive == null)
		{
			Debug.Log("Group_Revive is null!");
		}
		m_Button_Cancel = FindUIObject("Group_Revive/Button_Cancel") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Cancel == null)
		{
			Debug.Log("Button_Cancel is null!");
		}
		m_Button_Revive = FindUIObject("Group_Revive/Button_Revive") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Revive == null)
		{
			Debug.Log("Button_Revive is null!");
		}
		// These three paths pass through Button_Revive, so renaming that node in the layout breaks
		// this lookup and the two after it together.
		m_Sprite_Gold = FindUIObject("Group_Revive/Button_Revive/Sprite_Gold") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Gold == null)
		{
			Debug.Log("Sprite_Gold is null!");
		}
		m_Sprite_Money = FindUIObject("Group_Revive/Button_Revive/Sprite_Money") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Money == null)
		{
			Debug.Log("Sprite_Money is null!");
		}
		m_Label_ConsumeG = FindUIObject("Group_Revive/Button_Revive/Label_ConsumeG") as Game.UI.UICommon.IXUILabel;
		if (m_Label_ConsumeG == null)
		{
			Debug.Log("Label_ConsumeG is null!");
		}
		m_Label_Text = FindUIObject("Group_Revive/Label_Text") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Text == null)
		{
			Debug.Log("Label_Text is null!");
		}
		m_Label_Have2 = FindUIObject("Group_Revive/Label_Have2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Have2 == null)
		{
			Debug.Log("Label_Have2 is null!");
		}
		m_Label_Have4 = FindUIObject("Group_Revive/Label_Have4") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Have4 == null)
		{
			Debug.Log("Label_Have4 is null!");
		}
		// Label_Consume, Completeness and Texture_item are looked up from the panel root, not
		// under Group_Revive as the elements above are.
		m_Label_Consume = FindUIObject("Label_Consume") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Consume == null)
		{
			Debug.Log("Label_Consume is null!");
		}
		m_Completeness = FindUIObject("Completeness") as Game.UI.UICommon.IXUIProgress;
		if (m_Completeness == null)
		{
			Debug.Log("Completeness is null!");
		}
		m_Texture_item = FindUIObject("Texture_item") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_item == null)
		{
			Debug.Log("Texture_item is null!");
		}
		// Checked only after every lookup has run, so HandleNullException sees the complete set of
		// missing fields in one pass.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Public, so it can run again after Init. It never touches a field that is already set, so a
	/// repeat call only warns about and refills fields that are still null. If the manager has no
	/// component of the requested type, the cast yields null and the field stays null.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_Revive == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Group_Revive------ is null. ");
			m_Group_Revive = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Button_Cancel------ is null. ");
			// Button_Revive below asks for the same type name, so when both buttons are missing
			// they can end up referring to one shared placeholder.
			m_Button_Cancel = Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Revive == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Button_Revive------ is null. ");
			m_Button_Revive = Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Sprite_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Sprite_Gold------ is null. ");
			m_Sprite_Gold = Singleton<UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Sprite_Money------ is null. ");
			m_Sprite_Money = Singleton<UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Label_ConsumeG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Label_ConsumeG------ is null. ");
			// All five label fields request XUILabel, so any missing labels can likewise share one
			// placeholder and text set on one appears on the others.
			m_Label_ConsumeG = Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Text == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Label_Text------ is null. ");
			m_Label_Text = Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Have2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Label_Have2------ is null. ");
			m_Label_Have2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Have4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Label_Have4------ is null. ");
			m_Label_Have4 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Consume == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Label_Consume------ is null. ");
			m_Label_Consume = Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Completeness == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Completeness------ is null. ");
			// The progress bar and the picture below each use their own type name, so their
			// placeholders are never shared with the labels or buttons.
			m_Completeness = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as Game.UI.UICommon.IXUIProgress;
		}
		if (m_Texture_item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeResurgence : Texture_item------ is null. ");
			m_Texture_item = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
	}
}
