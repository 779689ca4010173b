/*
 * Binds two controls by path during Init and logs any that are missing. When the manager's
 * protection is on, each control that is still null is given a component fetched from the manager
 * by type name.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgPartySetting_3Behaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Target;
	
	public override void Init()
	{
		base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if( m_Button_Close == null )
        {
            Debug.Log("Button_Close is null!" );
        }
        // The path is nested under Group_Clause, and an object of the wrong type also comes back
        // null from the as cast.
        m_List_Target = FindUIObject("Group_Clause/List_Target") as IXUIList;
        if( m_List_Target == null )
        {
            Debug.Log("List_Target is null!" );
        }
        
        // This runs after both lookups, so every missing control is covered.
        if( Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled )
        {
            HandleNullException();
        }
	}
    
    public void HandleNullException()
    {
        if( m_Button_Close == null )
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_3 : Button_Close------ is null. " );

            // The replacement comes from the manager, not from this panel.
            m_Button_Close =  Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if( m_List_Target == null )
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_3 : List_Target------ is null. " );

            m_List_Target =  Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
