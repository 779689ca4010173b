/*
 * Binds the guild dungeon panel's buttons, groups, labels and item list by looking them up under
 * the panel by path, and logs each one that is missing. When the UI manager's protection mode is
 * on, every control still missing is replaced with a generic component of the matching type
 * fetched from the UI manager, with a warning naming the control.
 */
using UnityEngine;
using Game.UI.UICommon;


/// <summary>
/// Holds the controls for the guild dungeon dialog; they are public so the dialog logic can reach
/// them after Init.
/// </summary>
public class DlgGuildEctypeBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_No2;
	public IXUIButton m_Button_Ok2;
	public IXUIGroup m_Group_No;
	public IXUIGroup m_Group_Button2;
	public IXUILabel m_Label_No2;
	public IXUILabel m_Label_Ok2;
	public IXUILabel m_Label_AwardG;
	public IXUILabel m_Label_Tip;
	public IXUIList m_List_ShowItem;
	
	/// <summary>
	/// Each control is found by its path under this panel, and a missing one is logged. The
	/// substitution step runs only after every lookup has been tried.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if( m_Button_Close == null)
			UnityEngine.Debug.Log("Button_Close is null!");
		// A path with slashes addresses a child nested under the named groups, such as a button
		// inside Group_Button2.
		m_Button_No2 = FindUIObject("Group_Button2/Button_No2") as IXUIButton;
		if( m_Button_No2 == null)
			UnityEngine.Debug.Log("Button_No2 is null!");
		m_Button_Ok2 = FindUIObject("Group_Button2/Button_Ok2") as IXUIButton;
		if( m_Button_Ok2 == null)
			UnityEngine.Debug.Log("Button_Ok2 is null!");
		m_Group_No = FindUIObject("Group_No") as IXUIGroup;
		if( m_Group_No == null)
			UnityEngine.Debug.Log("Group_No is null!");
		m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
		if( m_Group_Button2 == null)
			UnityEngine.Debug.Log("Group_Button2 is null!");
		m_Label_No2 = FindUIObject("Group_Button2/Button_No2/Label_No2") as IXUILabel;
		if( m_Label_No2 == null)
			UnityEngine.Debug.Log("Label_No2 is null!");
		m_Label_Ok2 = FindUIObject("Group_Button2/Button_Ok2/Label_Ok2") as IXUILabel;
		if( m_Label_Ok2 == null)
			UnityEngine.Debug.Log("Label_Ok2 is null!");
		m_Label_AwardG = FindUIObject("Group_Scale/Label_AwardG") as IXUILabel;
		if( m_Label_AwardG == null)
			UnityEngine.Debug.Log("Label_AwardG is null!");
		m_Label_Tip = FindUIObject("Label_Tip") as IXUILabel;
		if( m_Label_Tip == null)
			UnityEngine.Debug.Log("Label_Tip is null!");
		m_List_ShowItem = FindUIObject("Currency/List_ShowItem") as IXUIList;
		if( m_List_ShowItem == null)
			UnityEngine.Debug.Log("List_ShowItem is null!");
		// With protection off, missing controls stay null after the log message.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Checks each field independently, warns with the control's name and fills it with whatever
	/// the UI manager returns for the matching type name. Fields that are already bound are left as
	/// they are.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_No2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Button_No2------ is null. ");
			m_Button_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Button_Ok2------ is null. ");
			m_Button_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Group_No == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Group_No------ is null. ");
			m_Group_No = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Button2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Group_Button2------ is null. ");
			m_Group_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Label_No2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Label_No2------ is null. ");
			m_Label_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Ok2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Label_Ok2------ is null. ");
			m_Label_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardG == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Label_AwardG------ is null. ");
			m_Label_AwardG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_List_ShowItem == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctype : List_ShowItem------ is null. ");
			m_List_ShowItem = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
