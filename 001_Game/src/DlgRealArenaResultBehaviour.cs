/*
 * Binds the arena match result screen's controls, a leave button, a set of labels and a sprite,
 * through path lookups on the panel. Init looks each control up in a fixed order and writes a
 * plain log entry for every one that is missing or of the wrong type. Most labels sit under one
 * group node, while the countdown, title and sprite are found at the panel's top level. When the
 * UI manager's protection flag is set, HandleNullException then fills every field that is still
 * null with a component taken from the manager.
 */
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;

/// <summary>
/// A panel whose public fields are typed handles to the result screen's controls; nothing in this
/// class fills them except Init and HandleNullException.
/// </summary>
public class DlgRealArenaResultBehaviour : Game.UI.UICommon.XUIPanel
{ 
	/// <summary>
	/// Like every field here, it is null until Init runs and can stay null when a lookup fails
	/// while protection is off.
	/// </summary>
	public Game.UI.UICommon.IXUIButton	m_Button_Leave;
	public Game.UI.UICommon.IXUILabel	m_Label_win;
	public Game.UI.UICommon.IXUILabel	m_Label_WinNum;
	public Game.UI.UICommon.IXUILabel	m_Label_WinRate;
	public Game.UI.UICommon.IXUILabel	m_Label_WinRate1;
	public Game.UI.UICommon.IXUILabel	m_Label_WinNum1;
	public Game.UI.UICommon.IXUILabel	m_Label_PkNum;
	public Game.UI.UICommon.IXUILabel	m_Label_GetMoney;
	public Game.UI.UICommon.IXUILabel	m_Label_PkNum1;
	public Game.UI.UICommon.IXUILabel	m_Label_GetMoney1;
	public Game.UI.UICommon.IXUILabel	m_Label_CountDown;
	public Game.UI.UICommon.IXUILabel	m_Label_Title;
	public Game.UI.UICommon.IXUISprite	m_Sprite;

	public override void Init()
	{
		// The base initialisation runs first, before any child lookup.
		base.Init();
		// A missing object and an object that is not an IXUIButton both end up as null through the
		// as cast, and both are reported by the same log line.
		m_Button_Leave = FindUIObject("Button_Leave") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Leave == null )
		{
			Debug.Log("Button_Leave is null!");
		}
		// All the labels from here through Label_GetMoney1 share the Groud_ResultMe prefix, so
		// that node's name in the scene has to match this spelling exactly for any of them to be
		// found.
		m_Label_win = FindUIObject("Groud_ResultMe/Label_win") as Game.UI.UICommon.IXUILabel;
		if( m_Label_win == null )
		{
			Debug.Log("Label_win is null!");
		}
		m_Label_WinNum = FindUIObject("Groud_ResultMe/Label_WinNum") as Game.UI.UICommon.IXUILabel;
		if( m_Label_WinNum == null )
		{
			Debug.Log("Label_WinNum is null!");
		}
		m_Label_WinRate = FindUIObject("Groud_ResultMe/Label_WinRate") as Game.UI.UICommon.IXUILabel;
		if( m_Label_WinRate == null )
		{
			Debug.Log("Label_WinRate is null!");
		}
		// The names ending in 1 are separate controls at their own paths; each one is looked up
		// and checked on its own.
		m_Label_WinRate1 = FindUIObject("Groud_ResultMe/Label_WinRate1") as Game.UI.UICommon.IXUILabel;
		if( m_Label_WinRate1 == null )
		{
			Debug.Log("Label_WinRate1 is null!");
		}
		m_Label_WinNum1 = FindUIObject("Groud_ResultMe/Label_WinNum1") as Game.UI.UICommon.IXUILabel;
		if( m_Label_WinNum1 == null )
		{
			Debug.Log("Label_WinNum1 is null!");
		}
		m_Label_PkNum = FindUIObject("Groud_ResultMe/Label_PkNum") as Game.UI.UICommon.IXUILabel;
		if( m_Label_PkNum == null )
		{
			Debug.Log("Label_PkNum is null!");
		}
		m_Label_GetMoney = FindUIObject("Groud_ResultMe/Label_GetMoney") as Game.UI.UICommon.IXUILabel;
		if( m_Label_GetMoney == null )
		{
			Debug.Log("Label_GetMoney is null!");
		}
		m_Label_PkNum1 = FindUIObject("Groud_ResultMe/Label_PkNum1") as Game.UI.UICommon.IXUILabel;
		if( m_Label_PkNum1 == null )
		{
			Debug.Log("Label_PkNum1 is null!");
		}
		m_Label_GetMoney1 = FindUIObject("Groud_ResultMe/Label_GetMoney1") as Game.UI.UICommon.IXUILabel;
		if( m_Label_GetMoney1 == null )
		{
			Debug.Log("Label_GetMoney1 is null!");
		}
		// Label_CountDown and Label_Title are looked up at the panel root, not under
		// Groud_ResultMe.
		m_Label_CountDown = FindUIObject("Label_CountDown") as Game.UI.UICommon.IXUILabel;
		if( m_Label_CountDown == null )
		{
			Debug.Log("Label_CountDown is null!");
		}
		m_Label_Title = FindUIObject("Label_Title") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Title == null )
		{
			Debug.Log("Label_Title is null!");
		}
		// The sprite is cast to IXUISprite, the only field in this panel with that interface.
		m_Sprite = FindUIObject("Sprite") as Game.UI.UICommon.IXUISprite;
		if( m_Sprite == null )
		{
			Debug.Log("Sprite is null!");
		}
		
		// This test comes after every lookup, so missing fields are first logged at plain severity
		// and then, with protection on, logged again as warnings in HandleNullException.
		if(Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Checks the fields in the same order Init looked them up and replaces only the null ones.
	/// Fields Init already bound are never overwritten, so repeated calls have no effect on them.
	/// </summary>
	public void HandleNullException()
	{
		if( m_Button_Leave == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Button_Leave------ is null. ");
			// The replacement is requested from the UI manager by the type-name string XUIButton
			// and cast to IXUIButton. If that cast fails, the field remains null without another
			// message.
			m_Button_Leave = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Label_win == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_win------ is null. ");
			// Every label field asks the manager for an XUILabel and casts it to IXUILabel.
			m_Label_win = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_WinNum == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_WinNum------ is null. ");
			m_Label_WinNum = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_WinRate == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_WinRate------ is null. ");
			m_Label_WinRate = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_WinRate1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_WinRate1------ is null. ");
			m_Label_WinRate1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_WinNum1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_WinNum1------ is null. ");
			m_Label_WinNum1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_PkNum == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_PkNum------ is null. ");
			m_Label_PkNum = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_GetMoney == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_GetMoney------ is null. ");
			m_Label_GetMoney = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_PkNum1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_PkNum1------ is null. ");
			m_Label_PkNum1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_GetMoney1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_GetMoney1------ is null. ");
			m_Label_GetMoney1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_CountDown == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_CountDown------ is null. ");
			m_Label_CountDown = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Title == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Label_Title------ is null. ");
			m_Label_Title = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Sprite == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaResult : Sprite------ is null. ");
			// The sprite asks for XUISprite to match its IXUISprite field, so each replacement's
			// type always follows its field's interface.
			m_Sprite = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
	}
}
