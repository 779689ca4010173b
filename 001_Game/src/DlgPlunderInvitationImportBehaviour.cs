/*
 * Binds the invitation dialog's confirm and cancel buttons, a text input with its inner label, a
 * name label and a type icon sprite to public fields. Init looks each widget up by path and logs
 * any that are absent. When the UI manager's protection flag is set, HandleNullException then
 * swaps every still-null field for a component fetched from the UI manager by type name.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game;
using Game.Common;
public class DlgPlunderInvitationImportBehaviour : XUIPanel
{
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_No;
	/// <summary>
	/// Input_Other is both a widget and the parent of Label_Input, so renaming it breaks two
	/// lookups.
	/// </summary>
	public IXUIInput m_Input_Other;
	public IXUILabel m_Label_Input;
	public IXUILabel m_Label_Name;
	public IXUISprite m_Sprite_TypeIcon;
	public override void Init()
	{
		base.Init();
		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if(m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_No = FindUIObject("Button_No") as IXUIButton;
		if(m_Button_No == null)
		{
			Debug.Log("Button_No is null!");
		}
		m_Input_Other = FindUIObject("Input_Other") as IXUIInput;
		if(m_Input_Other == null)
		{
			Debug.Log("Input_Other is null!");
		}
		// Found through the input's path, so it resolves only while the label stays a direct child
		// of Input_Other.
		m_Label_Input = FindUIObject("Input_Other/Label_Input") as IXUILabel;
		if(m_Label_Input == null)
		{
			Debug.Log("Label_Input is null!");
		}
		m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
		if(m_Label_Name == null)
		{
			Debug.Log("Label_Name is null!");
		}
		m_Sprite_TypeIcon = FindUIObject("Sprite_TypeIcon") as IXUISprite;
		if(m_Sprite_TypeIcon == null)
		{
			Debug.Log("Sprite_TypeIcon is null!");
		}
		// The fallback runs only after all six lookups and only in protected mode; otherwise null
		// fields remain null.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if(m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Button_Ok------ is null. ");
			m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_No == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Button_No------ is null. ");
			m_Button_No = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Input_Other == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Input_Other------ is null. ");
			// The input is the only field here whose replacement is requested as XUIInput.
			m_Input_Other = Singleton<UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if(m_Label_Input == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Label_Input------ is null. ");
			m_Label_Input = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Label_Name------ is null. ");
			m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Sprite_TypeIcon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitationImport : Sprite_TypeIcon------ is null. ");
			m_Sprite_TypeIcon = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
	}

}
