/*
 * Binds the companion level-up dialog's buttons, labels and groups to public fields by looking
 * each one up by its path in the panel hierarchy, logging a message for any that cannot be bound.
 * Init does all sixteen lookups in one pass after base.Init, then, only when the UI manager's
 * protection flag is on, calls HandleNullException so that every field still null gets a component
 * fetched from the UI manager by type name. With protection off, unbound fields stay null and any
 * code using them must check first.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Game.Common;
using table;

/// <summary>
/// The fields are public so other code can set text, visibility and handlers on the controls once
/// Init has run.
/// </summary>
public class DlgDevilPetLevelExBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Each field is null until Init runs, and stays null if its lookup fails while protection is
	/// off.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close; 
	public Game.UI.UICommon.IXUIButton m_Button_State; 
	public Game.UI.UICommon.IXUIButton m_Button_Ok; 
	public Game.UI.UICommon.IXUILabel m_Label_State; 
	public Game.UI.UICommon.IXUILabel m_Label_InfoValue2; 
	public Game.UI.UICommon.IXUILabel m_Label_Money; 
	public Game.UI.UICommon.IXUILabel m_Label_Num01; 
	public Game.UI.UICommon.IXUILabel m_Label_Ok; 
	public Game.UI.UICommon.IXUILabel m_Label_Info3; 
	public Game.UI.UICommon.IXUILabel m_Label_Need; 
	public Game.UI.UICommon.IXUILabel m_Label_InfoValue; 
	public Game.UI.UICommon.IXUILabel m_Label_InfoLevel; 
	public Game.UI.UICommon.IXUILabel m_Label_InfoLevel2; 
	public Game.UI.UICommon.IXUIGroup m_Group_LevelUp; 
	public Game.UI.UICommon.IXUIGroup m_Group_LevelUpMax; 
	/// <summary>
	/// Declared as a list despite the Group prefix, so both its lookup and its fallback use the
	/// list interface and the "XUIList" type name.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_Group_CostItem; 

	/// <summary>
	/// base.Init runs before any lookup. Each lookup is independent, so one missing control does
	/// not stop the rest from binding; it only adds a log line.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The as cast also yields null when an object is found but does not implement the expected
		// interface, and that case is logged the same way as a missing object.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if ( m_Button_Close == null )
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if ( m_Button_State == null )
		{
			UnityEngine.Debug.Log("Button_State is null!");
		}
		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if ( m_Button_Ok == null )
		{
			UnityEngine.Debug.Log("Button_Ok is null!");
		}
		// Paths name a parent and child separated by '/'. Label_State is sought under
		// Button_State, so renaming either object in the panel makes this lookup fail.
		m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
		if ( m_Label_State == null )
		{
			UnityEngine.Debug.Log("Label_State is null!");
		}
		// Label_InfoValue2 sits inside Group_LevelUp, so hiding that group also hides this label.
		m_Label_InfoValue2 = FindUIObject("Group_LevelUp/Label_InfoValue2") as IXUILabel;
		if ( m_Label_InfoValue2 == null )
		{
			UnityEngine.Debug.Log("Label_InfoValue2 is null!");
		}
		m_Label_Money = FindUIObject("Group_Money/Label_Money") as IXUILabel;
		if ( m_Label_Money == null )
		{
			UnityEngine.Debug.Log("Label_Money is null!");
		}
		m_Label_Num01 = FindUIObject("Group_Num/Label_Num01") as IXUILabel;
		if ( m_Label_Num01 == null )
		{
			UnityEngine.Debug.Log("Label_Num01 is null!");
		}
		m_Label_Ok = FindUIObject("Button_Ok/Label_Ok") as IXUILabel;
		if ( m_Label_Ok == null )
		{
			UnityEngine.Debug.Log("Label_Ok is null!");
		}
		// Label_Info3 sits inside the max-level group, apart from the four labels under
		// Group_Label.
		m_Label_Info3 = FindUIObject("Group_LevelUpMax/Label_Info3") as IXUILabel;
		if ( m_Label_Info3 == null )
		{
			UnityEngine.Debug.Log("Label_Info3 is null!");
		}
		m_Label_Need = FindUIObject("Group_Label/Label_Need") as IXUILabel;
		if ( m_Label_Need == null )
		{
			UnityEngine.Debug.Log("Label_Need is null!");
		}
		m_Label_InfoValue = FindUIObject("Group_Label/Label_InfoValue") as IXUILabel;
		if ( m_Label_InfoValue == null )
		{
			UnityEngine.Debug.Log("Label_InfoValue is null!");
		}
		m_Label_InfoLevel = FindUIObject("Group_Label/Label_InfoLevel") as IXUILabel;
		if ( m_Label_InfoLevel == null )
		{
			UnityEngine.Debug.Log("Label_InfoLevel is null!");
		}
		m_Label_InfoLevel2 = FindUIObject("Group_Label/Label_InfoLevel2") as IXUILabel;
		if ( m_Label_InfoLevel2 == null )
		{
			UnityEngine.Debug.Log("Label_InfoLevel2 is null!");
		}
		m_Group_LevelUp = FindUIObject("Group_LevelUp") as IXUIGroup;
		if ( m_Group_LevelUp == null )
		{
			UnityEngine.Debug.Log("Group_LevelUp is null!");
		}
		m_Group_LevelUpMax = FindUIObject("Group_LevelUpMax") as IXUIGroup;
		if ( m_Group_LevelUpMax == null )
		{
			UnityEngine.Debug.Log("Group_LevelUpMax is null!");
		}
		m_Group_CostItem = FindUIObject("Group_CostItem") as IXUIList;
		if ( m_Group_CostItem == null )
		{
			UnityEngine.Debug.Log("Group_CostItem is null!");
		}
        // The check comes after every lookup, so HandleNullException sees the final result for all
        // sixteen fields.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
           HandleNullException();
        }
    }
   
    /// <summary>
    /// Touches only fields that are still null and leaves bound ones as they are. Each replacement
    /// is asked of the UI manager by a type-name string and cast to the field's interface; if that
    /// cast fails, the field remains null after the warning is logged.
    /// </summary>
    public void HandleNullException()
    {
		if ( m_Button_Close == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Button_Close------ is null. ");
			// The string passed must name a type that implements the field's interface:
			// "XUIButton" for buttons, "XUILabel" for labels, "XUIGroup" for groups.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_State == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Button_State------ is null. ");
			m_Button_State = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Ok == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Button_Ok------ is null. ");
			m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Label_State == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_State------ is null. ");
			m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoValue2 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_InfoValue2------ is null. ");
			m_Label_InfoValue2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Money == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_Money------ is null. ");
			m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Num01 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_Num01------ is null. ");
			m_Label_Num01 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Ok == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_Ok------ is null. ");
			m_Label_Ok = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Info3 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_Info3------ is null. ");
			m_Label_Info3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Need == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_Need------ is null. ");
			m_Label_Need = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoValue == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_InfoValue------ is null. ");
			m_Label_InfoValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoLevel == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_InfoLevel------ is null. ");
			m_Label_InfoLevel = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InfoLevel2 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Label_InfoLevel2------ is null. ");
			m_Label_InfoLevel2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Group_LevelUp == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Group_LevelUp------ is null. ");
			// Both group fields get a fallback requested with the same "XUIGroup" type name.
			m_Group_LevelUp = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_LevelUpMax == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Group_LevelUpMax------ is null. ");
			m_Group_LevelUpMax = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_CostItem == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetLevelEx : Group_CostItem------ is null. ");
			// The last check covers the cost-item list, which is why it asks for "XUIList" rather
			// than "XUIGroup".
			m_Group_CostItem = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
    } 
	
}
