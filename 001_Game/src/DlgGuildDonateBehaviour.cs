/*
 * Binds the guild donation panel's controls when it initializes: the close button, the money and
 * diamond buttons, and the pay, get, times, medal, money, contribution and title labels. Init
 * looks each one up by path with FindUIObject and logs any that comes back null. Then, only when
 * UIManager's ProtectionEnabled is set, HandleNullException fills every field still null with an
 * object from UIManager.GetComponent for the matching type name. The fields are public and read
 * after Init, and with protection off a missing control stays null.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

public class DlgGuildDonateBehaviour : XUIPanel
{
	/// <summary>
	/// The three buttons are bound from top-level names; every label other than the title lives
	/// under Group_Label.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Money;
	public IXUIButton m_Button_Diamond;
	public IXUILabel m_Label_InfoPay1;
	public IXUILabel m_Label_InfoPay2;
	public IXUILabel m_Label_Medal;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_Contribution;
	public IXUILabel m_Label_InfoGet2;
	public IXUILabel m_Label_InfoGet1;
	public IXUILabel m_Label_Times1;
	public IXUILabel m_Label_Times2;
	public IXUILabel m_Label_Title;
	
	// temp code. As there is no exception handling mechanism now, find UIObject in init
	public override void Init()
	{
		// The lookups run after base.Init so the panel base is set up first. Each null check only
		// logs and lets the next lookup proceed.
		base.Init() ;
		
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if ( m_Button_Close == null )
		{
			Debug.Log( "Button_Close is null!" );
		}
		m_Button_Money = FindUIObject("Button_Money") as IXUIButton;
		if ( m_Button_Money == null )
		{
			Debug.Log( "Button_Money is null!" );
		}
		m_Button_Diamond = FindUIObject("Button_Diamond") as IXUIButton;
		if ( m_Button_Diamond == null )
		{
			Debug.Log( "Button_Diamond is null!" );
		}
		// Every label except the title sits in Group_Label, for example
		// Group_Label/Label_InfoPay1. Numbered pairs such as InfoPay1 and InfoPay2 are separate
		// controls bound to separate fields.
		m_Label_InfoPay1 = FindUIObject("Group_Label/Label_InfoPay1") as IXUILabel;
		if ( m_Label_InfoPay1 == null )
		{
			Debug.Log( "Label_InfoPay1 is null!" );
		}
		m_Label_InfoPay2 = FindUIObject("Group_Label/Label_InfoPay2") as IXUILabel;
		if ( m_Label_InfoPay2 == null )
		{
			Debug.Log( "Label_InfoPay2 is null!" );
		}
		m_Label_Medal = FindUIObject("Group_Label/Label_Medal") as IXUILabel;
		if ( m_Label_Medal == null )
		{
			Debug.Log( "Label_Medal is null!" );
		}
		m_Label_Money = FindUIObject("Group_Label/Label_Money") as IXUILabel;
		if ( m_Label_Money == null )
		{
			Debug.Log( "Label_Money is null!" );
		}
		m_Label_Contribution = FindUIObject("Group_Label/Label_Contribution") as IXUILabel;
		if ( m_Label_Contribution == null )
		{
			Debug.Log( "Label_Contribution is null!" );
		}
		// InfoGet2 is looked up before InfoGet1; the order does not matter, since each lookup and
		// its check are independent.
		m_Label_InfoGet2 = FindUIObject("Group_Label/Label_InfoGet2") as IXUILabel;
		if ( m_Label_InfoGet2 == null )
		{
			Debug.Log( "Label_InfoGet2 is null!" );
		}
		m_Label_InfoGet1 = FindUIObject("Group_Label/Label_InfoGet1") as IXUILabel;
		if ( m_Label_InfoGet1 == null )
		{
			Debug.Log( "Label_InfoGet1 is null!" );
		}
		m_Label_Times1 = FindUIObject("Group_Label/Label_Times1") as IXUILabel;
		if ( m_Label_Times1 == null )
		{
			Debug.Log( "Label_Times1 is null!" );
		}
		m_Label_Times2 = FindUIObject("Group_Label/Label_Times2") as IXUILabel;
		if ( m_Label_Times2 == null )
		{
			Debug.Log( "Label_Times2 is null!" );
		}
		// The title uses the same XXX_MainFrame/Label_Title path as the shop panel.
		m_Label_Title = FindUIObject("XXX_MainFrame/Label_Title") as IXUILabel;
		if ( m_Label_Title == null )
		{
			Debug.Log( "Label_Title is null!" );
		}

		// Fallbacks are applied only when ProtectionEnabled is true, and only after every lookup
		// has run, so the check sees the final result of all of them.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the fields in declaration order. For each one still null, it writes a warning naming
	/// DlgGuildDonate and the control, then asks UIManager.GetComponent for XUIButton or XUILabel
	/// and casts the result. Fields already bound are left as found.
	/// </summary>
	public void HandleNullException()
	{ 
		if ( m_Button_Close == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Button_Close------ " +
				"is null. " );
			// If GetComponent returns null or an object that does not implement IXUIButton, the as
			// cast leaves the field null, with only the warning logged.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Money == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Button_Money------ " +
				"is null. " );
			m_Button_Money = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Diamond == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Button_Diamond------ " +
				"is null. " );
			m_Button_Diamond = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Label_InfoPay1 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_InfoPay1------ " +
				"is null. " );
			// All ten labels make the same XUILabel request, so they differ only in which field
			// receives the result.
			m_Label_InfoPay1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoPay2 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_InfoPay2------ " +
				"is null. " );
			m_Label_InfoPay2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Medal == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Medal------ " +
				"is null. " );
			m_Label_Medal = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Money == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Money------ " +
				"is null. " );
			m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Contribution == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Contribution------ " +
				"is null. " );
			m_Label_Contribution = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoGet2 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_InfoGet2------ " +
				"is null. " );
			m_Label_InfoGet2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoGet1 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_InfoGet1------ " +
				"is null. " );
			m_Label_InfoGet1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Times1 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Times1------ " +
				"is null. " );
			m_Label_Times1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Times2 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Times2------ " +
				"is null. " );
			m_Label_Times2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Title == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildDonate : Label_Title------ " +
				"is null. " );
			m_Label_Title = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
