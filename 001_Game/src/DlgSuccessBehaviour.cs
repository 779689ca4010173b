/*
 * Binds the success and failure groups of the result panel, logging a lookup miss, and when
 * factory logging is open replaces a missing group with a factory-made XUIGroup.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgSuccessBehaviour : XUIPanel
{

	public IXUIGroup m_Group_Failure;
	public IXUIGroup m_Group_Success;


	public override void Init()
	{
		base.Init();


		m_Group_Failure = FindUIObject( "Group_Failure" ) as IXUIGroup;
		if ( m_Group_Failure == null )
		{
			UnityEngine.Debug.Log( "Group_Failure is null!" );
		}



		m_Group_Success = FindUIObject( "Group_Success" ) as IXUIGroup;
		if ( m_Group_Success == null )
		{
			UnityEngine.Debug.Log( "Group_Success is null!" );
		}


		if ( ServiceLocator<UIFactory>.Get().IsOpenLog() )
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only a field that is still null after Init is replaced, and each replacement logs a warning
	/// naming DlgSuccess and the group.
	/// </summary>
	public void HandleNullException()
	{
		if ( m_Group_Failure == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSuccess : Group_Failure------ is null. " );
			m_Group_Failure = ServiceLocator<UIFactory>.Get().Produce( "XUIGroup" ) as IXUIGroup;
		}

		if ( m_Group_Success == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSuccess : Group_Success------ is null. " );
			m_Group_Success = ServiceLocator<UIFactory>.Get().Produce( "XUIGroup" ) as IXUIGroup;
		}
	}
}
