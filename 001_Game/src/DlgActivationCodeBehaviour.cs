/*
 * Binds the activation-code panel's two buttons, its input, and the label inside that input by
 * their paths under the panel, logging each control that isn't found. With UIManager's
 * ProtectionEnabled on, HandleNullException replaces every field still null with a component
 * UIManager returns for the matching widget type name, and logs a warning naming the dialog and
 * control. With protection off, missing controls stay null.
 */
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgActivationCodeBehaviour : XUIPanel
{
	public IXUIButton m_Button_Change;
	public IXUIButton m_Button_Change2;
	public IXUIInput m_Input_Code;
	public IXUILabel m_Label_Code;

	public override void Init()
	{
		base.Init();
		this.m_Button_Change = (base.FindUIObject("Button_Change") as IXUIButton);
		if (this.m_Button_Change == null)
		{
			Debug.Log("Button_Change is null!");
		}
		this.m_Button_Change2 = (base.FindUIObject("Button_Change2") as IXUIButton);
		if (this.m_Button_Change2 == null)
		{
			Debug.Log("Button_Change2 is null!");
		}
		this.m_Input_Code = (base.FindUIObject("Input_Code") as IXUIInput);
		if (this.m_Input_Code == null)
		{
			Debug.Log("Input_Code is null!");
		}
		// The label is looked up as a child of Input_Code, so its path depends on the input
		// keeping its name and place.
		this.m_Label_Code = (base.FindUIObject("Input_Code/Label_Code") as IXUILabel);
		if (this.m_Label_Code == null)
		{
			Debug.Log("Label_Code is null!");
		}
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Only fields that are still null are replaced, so controls found by Init are kept. Once every
	/// field is set, calling this again changes nothing.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Change == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivationCode : Button_Change------ is null. ");
			this.m_Button_Change = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Change2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivationCode : Button_Change2------ is null. ");
			this.m_Button_Change2 = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Input_Code == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivationCode : Input_Code------ is null. ");
			this.m_Input_Code = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as IXUIInput);
		}
		if (this.m_Label_Code == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgActivationCode : Label_Code------ is null. ");
			this.m_Label_Code = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
	}
}
