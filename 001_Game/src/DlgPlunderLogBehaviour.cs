/*
 * Binds the raid log panel's list, close button and NoPlunder group to typed fields. Init logs
 * each lookup that fails. When the UIManager has ProtectionEnabled, HandleNullException then
 * replaces each remaining null with a component fetched from the manager by type name, after a
 * warning naming DlgPlunderLog.
 */
using UnityEngine;

// BE CAREFUL! THIS IS AUTO-GENERATED CODE! DO *NOT* MODIFY!

public class DlgPlunderLogBehaviour : Game.UI.UICommon.XUIPanel
	{
		public Game.UI.UICommon.IXUIList m_PlunderLog_List;
		public Game.UI.UICommon.IXUIButton m_Button_Close;
		public Game.UI.UICommon.IXUIGroup m_NoPlunder;


	public override void Init()
	{
		base.Init();
		
		// All three nodes sit directly under the panel root. A missing node, or one carrying
		// another widget type, leaves the field null through the as cast.
		m_PlunderLog_List = FindUIObject("PlunderLog_List") as Game.UI.UICommon.IXUIList;
		if (null == m_PlunderLog_List)
		{
			UnityEngine.Debug.Log("PlunderLog_List is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		m_NoPlunder = FindUIObject("NoPlunder") as Game.UI.UICommon.IXUIGroup;
		if (null == m_NoPlunder)
		{
			UnityEngine.Debug.Log("NoPlunder is null!");
		}

		// Without protection, unresolved fields stay null and any member call on them throws.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled){
			HandleNullException();
		}
	}
	
	
	/// <summary>
	/// Only fields that are still null are replaced, XUIList for the list, XUIButton for the button
	/// and XUIGroup for the group. A field stays null if the returned object does not implement its
	/// interface.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_PlunderLog_List)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderLog : " + "PlunderLog_List" + "------ is null. ");
			m_PlunderLog_List = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
			
		}
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderLog : " + "Button_Close" + "------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_NoPlunder)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderLog : " + "NoPlunder" + "------ is null. ");
			m_NoPlunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
			
		}
	}
}
