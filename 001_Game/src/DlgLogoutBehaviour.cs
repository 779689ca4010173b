/*
 * Binds the logout confirmation dialog's three buttons and tip label when the panel is
 * initialised, logging every name that cannot be bound. When UIManager has ProtectionEnabled, each
 * field still null afterwards is filled with a component UIManager returns for its type name.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI.UICommon.Pagination;


public class DlgLogoutBehaviour : Game.UI.UICommon.XUIPanel
{
	#region XUIObject in Variable
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUIButton m_Button_No;
	/// <summary>
	/// Button_Ok1 is a separate control from Button_Ok and is looked up and checked on its own.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Ok1;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;

	public override void Init()
	{
		// The base setup comes before the lookups.
		base.Init();
	
		m_Button_Ok = FindUIObject("Button_Ok") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
	
		m_Button_No = FindUIObject("Button_No") as Game.UI.UICommon.IXUIButton;
		if(m_Button_No == null)
		{
			Debug.Log("Button_No is null!");
		}
	
		m_Button_Ok1 = FindUIObject("Button_Ok1") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Ok1 == null)
		{
			Debug.Log("Button_Ok1 is null!");
		}
	
		m_Label_Tip = FindUIObject("Label_Tip") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Tip == null)
		{
			Debug.Log("Label_Tip is null!");
		}
	
		// Replacement happens only after all four lookups, and only when this flag is set.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Replaces null fields only, warning under the DlgLogout name. The three buttons all request
	/// XUIButton and the label requests XUILabel.
	/// </summary>
	public void HandleNullException()
	{if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogout : Button_Ok------ is null. ");
			m_Button_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_No == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogout : Button_No------ is null. ");
			m_Button_No = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Ok1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogout : Button_Ok1------ is null. ");
			m_Button_Ok1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogout : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
	#endregion
}
