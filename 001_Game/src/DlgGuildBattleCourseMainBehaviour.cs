/*
 * Binds the guild battle course panel's controls, many of them nested, to public fields. Init
 * finds each control by a slash-separated path below the panel, casts it to its widget interface
 * and logs each failed lookup. When the UI manager's ProtectionEnabled flag is set,
 * HandleNullException then replaces every field still null with a component fetched from the UI
 * manager by type name and logs a warning. Because lookups are independent, a missing parent only
 * breaks its own lookup; a child found by its own path is still bound.
 */
using UnityEngine;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
/// <summary>
/// Field names follow the last segment of each lookup path, so the path of a nested control is
/// visible only in Init.
/// </summary>
public class DlgGuildBattleCourseMainBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	/// <summary>
	/// This button holds Label_State as a child, which is found through the path
	/// Button_State/Label_State.
	/// </summary>
	public IXUIButton m_Button_State;
	public IXUIButton m_Button_Audition;
	/// <summary>
	/// Each Static_* field is a child of the button before it and is also cast to IXUIButton.
	/// </summary>
	public IXUIButton m_Static_Audition;
	public IXUIButton m_Button_Join;
	public IXUIButton m_Static_Join;
	/// <summary>
	/// The three checkboxes sit under a Subtab object, and each holds the team label declared below
	/// it.
	/// </summary>
	public IXUICheckBox m_Checkbox_GoldTeam;
	public IXUICheckBox m_Checkbox_PlatinumTeam;
	public IXUICheckBox m_Checkbox_CopperTeam;
	/// <summary>
	/// Each team label is reached through its checkbox, two levels under Subtab.
	/// </summary>
	public IXUILabel m_Label_GoldTeam;
	public IXUILabel m_Label_PlatinumTeam;
	public IXUILabel m_Label_CopperTeam;
	public IXUILabel m_Label_State;
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Join;
	public IXUILabel m_Label_Info2;
	/// <summary>
	/// The Function groups each contain the ranking list with the same number.
	/// </summary>
	public IXUIGroup m_Function1;
	public IXUIGroup m_Function2;
	public IXUIGroup m_Function3;
	/// <summary>
	/// Each ranking list is looked up under its group, for example Function1/Group_Ranking1, so
	/// renaming a group breaks two paths.
	/// </summary>
	public IXUIList m_Group_Ranking1;
	public IXUIList m_Group_Ranking2;
	public IXUIList m_Group_Ranking3;



	/// <summary>
	/// Fills every field in declaration order. A failed lookup logs and leaves that field null
	/// without stopping the others.
	/// </summary>
	public override void Init()
	{
		// Runs the base panel setup before any FindUIObject call.
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if (m_Button_State == null)
		{
			Debug.Log("Button_State is null!");
		}
		m_Button_Audition = FindUIObject("Button_Audition") as IXUIButton;
		if (m_Button_Audition == null)
		{
			Debug.Log("Button_Audition is null!");
		}
		// A path with a slash reaches a child object. The log message gives only the short name,
		// so the full path must be read from here.
		m_Static_Audition = FindUIObject("Button_Audition/Static_Audition") as IXUIButton;
		if (m_Static_Audition == null)
		{
			Debug.Log("Static_Audition is null!");
		}
		m_Button_Join = FindUIObject("Button_Join") as IXUIButton;
		if (m_Button_Join == null)
		{
			Debug.Log("Button_Join is null!");
		}
		m_Static_Join = FindUIObject("Button_Join/Static_Join") as IXUIButton;
		if (m_Static_Join == null)
		{
			Debug.Log("Static_Join is null!");
		}
		// If the Subtab object is renamed, this lookup, its two sibling checkboxes and the three
		// team labels all fail together.
		m_Checkbox_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam") as IXUICheckBox;
		if (m_Checkbox_GoldTeam == null)
		{
			Debug.Log("Checkbox_GoldTeam is null!");
		}
		m_Checkbox_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam") as IXUICheckBox;
		if (m_Checkbox_PlatinumTeam == null)
		{
			Debug.Log("Checkbox_PlatinumTeam is null!");
		}
		m_Checkbox_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam") as IXUICheckBox;
		if (m_Checkbox_CopperTeam == null)
		{
			Debug.Log("Checkbox_CopperTeam is null!");
		}
		// The label is nested inside its checkbox, so moving a label out of its checkbox in the UI
		// resource changes this path.
		m_Label_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam/Label_GoldTeam") as IXUILabel;
		if (m_Label_GoldTeam == null)
		{
			Debug.Log("Label_GoldTeam is null!");
		}
		m_Label_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam/Label_PlatinumTeam") as IXUILabel;
		if (m_Label_PlatinumTeam == null)
		{
			Debug.Log("Label_PlatinumTeam is null!");
		}
		m_Label_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam/Label_CopperTeam") as IXUILabel;
		if (m_Label_CopperTeam == null)
		{
			Debug.Log("Label_CopperTeam is null!");
		}
		// The label is nested under Button_State, not at the panel root like Label_Info1 and
		// Label_Info2.
		m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
		if (m_Label_State == null)
		{
			Debug.Log("Label_State is null!");
		}
		m_Label_Info1 = FindUIObject("Label_Info1") as IXUILabel;
		if (m_Label_Info1 == null)
		{
			Debug.Log("Label_Info1 is null!");
		}
		// This is the deepest path here, three levels: button, its static child, then the label.
		m_Label_Join = FindUIObject("Button_Join/Static_Join/Label_Join") as IXUILabel;
		if (m_Label_Join == null)
		{
			Debug.Log("Label_Join is null!");
		}
		m_Label_Info2 = FindUIObject("Label_Info2") as IXUILabel;
		if (m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
		// The groups are cast to IXUIGroup, and their fallback below asks for an XUIGroup.
		m_Function1 = FindUIObject("Function1") as IXUIGroup;
		if (m_Function1 == null)
		{
			Debug.Log("Function1 is null!");
		}
		m_Function2 = FindUIObject("Function2") as IXUIGroup;
		if (m_Function2 == null)
		{
			Debug.Log("Function2 is null!");
		}
		m_Function3 = FindUIObject("Function3") as IXUIGroup;
		if (m_Function3 == null)
		{
			Debug.Log("Function3 is null!");
		}
		// The 'as' cast gives null both for a missing object and for one that is not an IXUIList,
		// and both cases reach the log below.
		m_Group_Ranking1 = FindUIObject("Function1/Group_Ranking1") as IXUIList;
		if (m_Group_Ranking1 == null)
		{
			Debug.Log("Group_Ranking1 is null!");
		}
		m_Group_Ranking2 = FindUIObject("Function2/Group_Ranking2") as IXUIList;
		if (m_Group_Ranking2 == null)
		{
			Debug.Log("Group_Ranking2 is null!");
		}
		m_Group_Ranking3 = FindUIObject("Function3/Group_Ranking3") as IXUIList;
		if (m_Group_Ranking3 == null)
		{
			Debug.Log("Group_Ranking3 is null!");
		}
		// Substitution runs only with protection enabled. With it off, fields stay null and calls
		// through them later throw a NullReferenceException.
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


    /// <summary>
    /// Each block tests its field again, so fields bound by Init are kept and only null ones are
    /// replaced.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Button_Close == null)
		{
			// The warning names the dialog and the control, but not the lookup path.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Button_Close------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Button_State------ is null. ");
			m_Button_State = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Audition == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Button_Audition------ is null. ");
			m_Button_Audition = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Static_Audition == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Static_Audition------ is null. ");
			// The replacement for a nested control is not a child of its parent's replacement. It
			// is a separate component fetched from the UI manager.
			m_Static_Audition = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Button_Join------ is null. ");
			m_Button_Join = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Static_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Static_Join------ is null. ");
			m_Static_Join = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_GoldTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Checkbox_GoldTeam------ is null. ");
			// The checkbox fallback requests an XUICheckBox, and the cast yields null if the
			// result does not implement IXUICheckBox.
			m_Checkbox_GoldTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_PlatinumTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Checkbox_PlatinumTeam------ is null. ");
			m_Checkbox_PlatinumTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_CopperTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Checkbox_CopperTeam------ is null. ");
			m_Checkbox_CopperTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Label_GoldTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_GoldTeam------ is null. ");
			m_Label_GoldTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_PlatinumTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_PlatinumTeam------ is null. ");
			m_Label_PlatinumTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_CopperTeam == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_CopperTeam------ is null. ");
			m_Label_CopperTeam = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_State------ is null. ");
			m_Label_State = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_Info1------ is null. ");
			m_Label_Info1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_Join------ is null. ");
			m_Label_Join = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Label_Info2------ is null. ");
			m_Label_Info2 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Function1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Function1------ is null. ");
			// The group fallback requests an XUIGroup.
			m_Function1 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Function2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Function2------ is null. ");
			m_Function2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Function3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Function3------ is null. ");
			m_Function3 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Ranking1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Group_Ranking1------ is null. ");
			// The ranking lists fall back to an XUIList even though their groups may have been
			// replaced separately.
			m_Group_Ranking1 = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Group_Ranking2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Group_Ranking2------ is null. ");
			m_Group_Ranking2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Group_Ranking3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCourseMain : Group_Ranking3------ is null. ");
			// After this last check, a field can be null only if the UI manager's lookup also gave
			// nothing usable.
			m_Group_Ranking3 = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
