/*
 * Binds a main dialog panel's menu group, eight checkboxes and close button to the UI objects
 * found under fixed child paths, logging each binding that comes back null. After every lookup,
 * Init asks the UI factory service whether a resolve file exists, and only then does
 * HandleNullException swap each still-null field for an object the factory returns for the
 * control's type name. When that check is false, missing controls stay null after Init.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgMainBehaviour : XUIPanel
{
	/// <summary>
	/// Public fields hold the bound controls; they are null until Init runs and may stay null if a
	/// lookup fails and the resolve-file check is false.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup      m_MainMenu;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Task;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Team;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_System;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Social;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Role;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Mail;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_strength;
	public Game.UI.UICommon.IXUICheckBox   m_Checkbox_Pet;
	public Game.UI.UICommon.IXUIButton      m_Button_Close;

	public override void Init()
	{
		// The base Init runs first, before any FindUIObject lookup.
		base.Init();
		
		// The `as` cast yields null both when nothing is found at the path and when the object
		// found is not of the expected interface type, so either case takes the null branch and
		// logs.
		m_MainMenu = FindUIObject("MainMenu") as Game.UI.UICommon.IXUIGroup;
        if (m_MainMenu == null)
        {
            Debug.Log("MainMenu is null!");
        }                                          
        
 		// Each checkbox path is relative to the panel and nested under "MainMenu", so the
 		// checkboxes resolve only if the UI hierarchy has them under that group.
 		m_Checkbox_Task = FindUIObject("MainMenu/Checkbox_Task") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Task == null)
        {
            Debug.Log("Checkbox_Task is null!");
        }                                          
        
 		m_Checkbox_Team = FindUIObject("MainMenu/Checkbox_Team") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Team == null)
        {
            Debug.Log("Checkbox_Team is null!");
        }                                          
        
 		m_Checkbox_System = FindUIObject("MainMenu/Checkbox_System") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_System == null)
        {
            Debug.Log("Checkbox_System is null!");
        }                                          
        
 		m_Checkbox_Social = FindUIObject("MainMenu/Checkbox_Social") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Social == null)
        {
            Debug.Log("Checkbox_Social is null!");
        }                                          
        
 		m_Checkbox_Role = FindUIObject("MainMenu/Checkbox_Role") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Role == null)
        {
            Debug.Log("Checkbox_Role is null!");
        }                                          
        
 		m_Checkbox_Mail = FindUIObject("MainMenu/Checkbox_Mail") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Mail == null)
        {
            Debug.Log("Checkbox_Mail is null!");
        }                                          
        
 		m_Checkbox_strength = FindUIObject("MainMenu/Checkbox_strength") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_strength == null)
        {
            Debug.Log("Checkbox_strength is null!");
        }                                          
        
 		m_Checkbox_Pet = FindUIObject("MainMenu/Checkbox_Pet") as Game.UI.UICommon.IXUICheckBox;
        if (m_Checkbox_Pet == null)
        {
            Debug.Log("Checkbox_Pet is null!");
        }                                          
        
 		// Unlike the checkboxes, the close button is looked up directly under the panel rather
 		// than under "MainMenu".
 		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if ( m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }                                             
        
 		// Runs only after all nine lookups, so HandleNullException sees the final set of null
 		// fields; with no resolve file the nulls are only logged, not replaced.
 		if(Core.ServiceLocator<Platform.UIFactory>.GetInstance().IsExistingResolveFile()){
            HandleNullException();
        }
	}
	
	/// <summary>
	/// Checks each field separately and only touches those still null, so controls that bound
	/// successfully are never overwritten. For example, if only "MainMenu/Checkbox_Pet" failed,
	/// just m_Checkbox_Pet gets a factory object and one warning is logged.
	/// </summary>
	public void HandleNullException()
    {
        if (m_MainMenu == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : MainMenu------ is null. ");
            // The replacement comes from the factory keyed by a type name, not by the control's
            // path, and is cast the same way, so the field stays null if the factory result is not
            // an IXUIGroup.
            m_MainMenu = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
		
		if (m_Checkbox_Task == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Task------ is null. ");
            // All eight checkbox fields request the same "XUICheckBox" key; whether they receive
            // distinct objects depends on what GetUIObjProperty returns.
            m_Checkbox_Task = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_Team == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Team------ is null. ");
            m_Checkbox_Team = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_System == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_System------ is null. ");
            m_Checkbox_System = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_Social == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Social------ is null. ");
            m_Checkbox_Social = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_Role == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Role------ is null. ");
            m_Checkbox_Role = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_Mail == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Mail------ is null. ");
            m_Checkbox_Mail = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_strength == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_strength------ is null. ");
            m_Checkbox_strength = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Checkbox_Pet == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Checkbox_Pet------ is null. ");
            m_Checkbox_Pet = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
        }
        
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMain : Button_Close------ is null. ");
            // The close button uses the "XUIButton" key, matching its IXUIButton field type.
            m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.GetInstance().GetUIObjProperty("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
    }
}
