/*
 * Binds the channel-switching dialog's close button, title label and line list by looking each up
 * by path during Init, logging a message for any lookup that finds nothing. After the lookups, a
 * condition read from the UI factory decides whether HandleNullException runs. That method fills
 * any field still null with an object created by the same factory, so code that uses these fields
 * gets an object rather than null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgChangeLineBehaviour : XUIPanel 
{
	public IXUIButton m_Button_Close;

	public IXUILabel m_Label_Title;

	public IXUIList m_List_ChangeLine;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;

		if( m_Button_Close == null )
		{
			Debug.Log("Button_Close is null!");
		}


		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;

		if( m_Label_Title == null )
		{
			Debug.Log("Label_Title is null!");
		}


		// Unlike the other two lookups, the list sits under a child named Panel, so its path
		// includes that parent.
		m_List_ChangeLine = FindUIObject("Panel/List_ChangeLine") as IXUIList;

		if( m_List_ChangeLine == null )
		{
			Debug.Log("List_ChangeLine is null!");
		}


		if(Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces only the fields that are still null, logging a warning that names the missing
	/// element; bindings found in Init are left as they are.
	/// </summary>
	public void HandleNullException()
	{
				if( m_Button_Close == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChangeLine : Button_Close------ is null. " );
           	m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}


		if( m_Label_Title == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChangeLine : Label_Title------ is null. " );
           	m_Label_Title = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}


		if( m_List_ChangeLine == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don't match! ------DlgChangeLine : List_ChangeLine------ is null. " );
           	m_List_ChangeLine = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
		}

	}
}
