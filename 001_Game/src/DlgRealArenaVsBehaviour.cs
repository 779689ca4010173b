/*
 * Holds the widgets of the versus matchmaking panel: two name labels and two head pictures under
 * the Group_Me and Group_Vs paths, plus the count and matching labels. Init looks up each widget
 * by its path and logs any that are missing. When UIManager's ProtectionEnabled is set,
 * HandleNullException then fills every field that is still null with the component UIManager
 * returns for the matching type name.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

public class DlgRealArenaVsBehaviour : XUIPanel
{
	public IXUILabel	m_Label_Name ;
	public IXUILabel	m_Label_Name1 ;
	public IXUILabel	m_Label_Count ;
	public IXUILabel	m_Label_Matching ;
	public IXUIPicture	m_Text_Head ;
	public IXUIPicture	m_Text_Head1 ;
		
	public override void Init()
	{
		base.Init();
		this.m_Label_Name = (FindUIObject("Group_Me/Label_Name") as IXUILabel);
			if ( m_Label_Name == null )
			{Debug.Log( "Label_Name is null!");}
		this.m_Label_Name1 = (FindUIObject("Group_Vs/Label_Name1") as IXUILabel);
			if ( m_Label_Name1 == null )
			{Debug.Log( "Label_Name1 is null!");}
		this.m_Label_Count = (FindUIObject("Label_Count") as IXUILabel);
			if ( m_Label_Count == null )
			{Debug.Log( "Label_Count is null!");}
		this.m_Label_Matching = (FindUIObject("Label_Matching") as IXUILabel);
			if ( m_Label_Matching == null )
			{Debug.Log( "Label_Matching is null!");}
		this.m_Text_Head = (FindUIObject("Group_Me/Text_Head") as IXUIPicture);
			if ( m_Text_Head == null )
			{Debug.Log( "Text_Head is null!");}
		this.m_Text_Head1 = (FindUIObject("Group_Vs/Text_Head1") as IXUIPicture);
			if ( m_Text_Head1 == null )
			{Debug.Log( "Text_Head1 is null!");}
		
		// Protection runs only after all six lookups, so it sees every field that failed.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}
	
	/// <summary>
	/// Each fallback logs a warning naming the dialog and the widget before replacing the field.
	/// Labels take the "XUILabel" component and pictures take the "XUIPicture" one.
	/// </summary>
	public void HandleNullException()
	{
		if( m_Label_Name == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Label_Name------ is null. ");
			m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		
		if( m_Label_Name1 == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Label_Name1------ is null. ");
			m_Label_Name1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		
		if( m_Label_Count == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Label_Count------ is null. ");
			m_Label_Count = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		
		if( m_Label_Matching == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Label_Matching------ is null. ");
			m_Label_Matching = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		
		if( m_Text_Head == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Text_Head------ is null. ");
			m_Text_Head = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		
		if( m_Text_Head1 == null )
		{
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgRealArenaVs : Text_Head1------ is null. ");
			m_Text_Head1 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
	}
}
