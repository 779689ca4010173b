/*
 * Binds the guild confirmation box's widgets: a close button, a second button group with its No
 * and Ok buttons and their captions, a title and three info labels. Init looks each one up by its
 * path under the panel and logs any that is missing. If the UI manager's protection flag is set,
 * HandleNullException then fills every field still null with a component of the same kind from the
 * UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;

using Game.UI;
using Game.Common;

public class DlgGuildConfirmBoxBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	/// <summary>
	/// The No2 and Ok2 buttons and their labels sit under Group_Button2, so their paths start with
	/// that group's name.
	/// </summary>
	public IXUIButton m_Button_No2;
	public IXUIButton m_Button_Ok2;
	/// <summary>
	/// The group itself is bound as well as the children inside it.
	/// </summary>
	public IXUIGroup m_Group_Button2;
	public IXUILabel m_Label_No2;
	public IXUILabel m_Label_Ok2;
	/// <summary>
	/// The info labels and the title are looked up from the panel root, not from any group.
	/// </summary>
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Info3;
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Info2;
	
	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		// If the resource has no Group_Button2, this lookup and every other one under that path
		// fail together.
		m_Button_No2 = FindUIObject("Group_Button2/Button_No2") as IXUIButton;
		if (m_Button_No2 == null)
		{
			Debug.Log("Button_No2 is null!");
		}
	
		m_Button_Ok2 = FindUIObject("Group_Button2/Button_Ok2") as IXUIButton;
		if (m_Button_Ok2 == null)
		{
			Debug.Log("Button_Ok2 is null!");
		}
	
		m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
		if (m_Group_Button2 == null)
		{
			Debug.Log("Group_Button2 is null!");
		}
	
		// Caption labels are nested one level deeper, under their buttons.
		m_Label_No2 = FindUIObject("Group_Button2/Button_No2/Label_No2") as IXUILabel;
		if (m_Label_No2 == null)
		{
			Debug.Log("Label_No2 is null!");
		}
	
		m_Label_Ok2 = FindUIObject("Group_Button2/Button_Ok2/Label_Ok2") as IXUILabel;
		if (m_Label_Ok2 == null)
		{
			Debug.Log("Label_Ok2 is null!");
		}
	
		m_Label_Info1 = FindUIObject("Label_Info1") as IXUILabel;
		if (m_Label_Info1 == null)
		{
			Debug.Log("Label_Info1 is null!");
		}
	
		m_Label_Info3 = FindUIObject("Label_Info3") as IXUILabel;
		if (m_Label_Info3 == null)
		{
			Debug.Log("Label_Info3 is null!");
		}
	
		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
	
		m_Label_Info2 = FindUIObject("Label_Info2") as IXUILabel;
		if (m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
	
		// Runs only after all ten lookups, and only when protection is enabled; otherwise missing
		// fields stay null.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// For each field still null, logs which widget is missing and assigns the UIManager's
	/// component for the matching type name: XUIButton for buttons, XUIGroup for the group and
	/// XUILabel for labels. Fields found in Init are kept.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_Button_No2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Button_No2------ is null. ");
			m_Button_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_Button_Ok2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Button_Ok2------ is null. ");
			m_Button_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_Group_Button2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Group_Button2------ is null. ");
			// The group is the only field here that is filled with an XUIGroup component.
			m_Group_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
	
		if (m_Label_No2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_No2------ is null. ");
			m_Label_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if (m_Label_Ok2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_Ok2------ is null. ");
			m_Label_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if (m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_Info1------ is null. ");
			m_Label_Info1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if (m_Label_Info3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_Info3------ is null. ");
			m_Label_Info3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_Title------ is null. ");
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if (m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildConfirmBox : Label_Info2------ is null. ");
			m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
