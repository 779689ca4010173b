/*
 * Binds the quick-chat panel's close button, tip label and custom-phrase list by path when Init
 * runs, logging each lookup that fails. DlgChatQuick reads these fields, and each row of
 * m_List_Custom holds one editable phrase. When the factory condition at the end of Init holds,
 * HandleNullException gives any still-null field a factory-created object of the same kind.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgChatQuickBehaviour : XUIPanel 
{
	public IXUIButton m_Button_Close;

	public IXUILabel m_Label;

	public IXUIList m_List_Custom;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;

		if( m_Button_Close == null )
		{
			Debug.Log("Button_Close is null!");
		}


		// The tip label is nested two levels deep, so only this full path finds it.
		m_Label = FindUIObject("XXX_Multi/Group_Tip/Label") as IXUILabel;

		if( m_Label == null )
		{
			Debug.Log("Label is null!");
		}


		m_List_Custom = FindUIObject("List_Custom") as IXUIList;

		if( m_List_Custom == null )
		{
			Debug.Log("List_Custom is null!");
		}


		if(Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Touches only fields left null by Init and warns once for each missing one.
	/// </summary>
	public void HandleNullException()
	{
				if( m_Button_Close == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChatQuick : Button_Close------ is null. " );
           	m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}


		if( m_Label == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChatQuick : Label------ is null. " );
           	m_Label = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}


		if( m_List_Custom == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChatQuick : List_Custom------ is null. " );
           	m_List_Custom = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
		}

	}
}
