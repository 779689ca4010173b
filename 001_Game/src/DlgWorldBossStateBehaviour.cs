/*
 * Binds the world boss state panel's close button and two labels by their paths in the panel
 * hierarchy, and logs each one that is not found. If the UI manager's protection flag is set, any
 * control still null is then filled with a component fetched from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgWorldBossStateBehaviour : Game.UI.UICommon.XUIPanel
{
	public 	IXUIButton m_Button_Close;
	public 	IXUILabel m_Label_Info;
	public 	IXUILabel m_Label_Title;
	public override void Init()
	{
		base.Init();

		m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
		if( m_Button_Close == null ) Debug.Log("Button_Close is null!");
		// The info label is looked up under Panel, so moving it in the layout breaks this path.
		m_Label_Info = (FindUIObject("Panel/Label_Info") as IXUILabel);
		if( m_Label_Info == null ) Debug.Log("Label_Info is null!");
		m_Label_Title = (FindUIObject("Label_Title") as IXUILabel);
		if( m_Label_Title == null ) Debug.Log("Label_Title is null!");

		// Runs after all three lookups so every null field is handled; with protection off,
		// missing fields stay null.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) 
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if( m_Button_Close == null )
		{
			 Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossState : Button_Close------ is null. ");
			 m_Button_Close = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if( m_Label_Info == null )
		{
			 Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossState : Label_Info------ is null. ");
			 // Both labels use the same lookup, so when both are missing they may end up sharing
			 // one component.
			 m_Label_Info = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if( m_Label_Title == null )
		{
			 Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossState : Label_Title------ is null. ");
			 m_Label_Title = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
	}
}
