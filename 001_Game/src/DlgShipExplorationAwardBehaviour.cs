/*
 * Binds the exploration award dialog's controls by name when the panel initialises. There are
 * eleven fields: two buttons, four labels, two lists and three groups. Each is looked up with
 * FindUIObject and cast to its interface, and a failed lookup is logged while the field stays
 * null. When the UIFactory service's UseStandInResources check returns true, HandleNullException
 * then fills every field that is still null. The dialog controller in the next file reaches these
 * public fields through GetBehaviour().
 */
using UnityEngine;
using Core;
using Game.UI.UICommon;
using Platform;

public class DlgShipExplorationAwardBehaviour : XUIPanel
{
	/// <summary>
	/// Public control references, null until Init assigns them; each is matched to the child
	/// control whose name is the field name without the m_ prefix.
	/// </summary>
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Event;
	public IXUILabel m_Label_Time;
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Appraise;
	public IXUIList m_List_Award;
	public IXUIList m_List_AwardLabel;
	/// <summary>
	/// The controller shows at most one of these three groups: S for a times count of 1, SS for 2,
	/// SSS for 3, and none for any other count.
	/// </summary>
	public IXUIGroup m_Group_S;
	public IXUIGroup m_Group_SS;
	public IXUIGroup m_Group_SSS;
	
	public override void Init()
	{
		base.Init();
		// The as cast yields null both when no object has that name and when the object found does
		// not implement IXUIButton. Either way the log branch runs and initialisation carries on
		// with the field null; the same pattern repeats for every control below.
		m_Button_OK = FindUIObject("Button_OK") as IXUIButton;
		if (m_Button_OK == null)
		{
			UnityEngine.Debug.Log("Button_OK is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		m_Label_Event = FindUIObject("Label_Event") as IXUILabel;
		if (m_Label_Event == null)
		{
			UnityEngine.Debug.Log("Label_Event is null!");
		}
		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		if (m_Label_Time == null)
		{
			UnityEngine.Debug.Log("Label_Time is null!");
		}
		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null)
		{
			UnityEngine.Debug.Log("Label_Title is null!");
		}
		m_Label_Appraise = FindUIObject("Label_Appraise") as IXUILabel;
		if (m_Label_Appraise == null)
		{
			UnityEngine.Debug.Log("Label_Appraise is null!");
		}
		m_List_Award = FindUIObject("List_Award") as IXUIList;
		if (m_List_Award == null)
		{
			UnityEngine.Debug.Log("List_Award is null!");
		}
		m_List_AwardLabel = FindUIObject("List_AwardLabel") as IXUIList;
		if (m_List_AwardLabel == null)
		{
			UnityEngine.Debug.Log("List_AwardLabel is null!");
		}
		m_Group_S = FindUIObject("Group_S") as IXUIGroup;
		if (m_Group_S == null)
		{
			UnityEngine.Debug.Log("Group_S is null!");
		}
		m_Group_SS = FindUIObject("Group_SS") as IXUIGroup;
		if (m_Group_SS == null)
		{
			UnityEngine.Debug.Log("Group_SS is null!");
		}
		m_Group_SSS = FindUIObject("Group_SSS") as IXUIGroup;
		if (m_Group_SSS == null)
		{
			UnityEngine.Debug.Log("Group_SSS is null!");
		}

		// Missing controls are replaced only when this factory check returns true; otherwise any
		// field whose lookup failed is still null when Init returns.
		if (ServiceLocator<UIFactory>.Instance().UseStandInResources())
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Fills each field that is still null with an object the UIFactory creates from a control type
	/// name, logging a warning that names the dialog and the control first. Fields that Init
	/// already found are left untouched. Each type string has to match the field's interface,
	/// because a result of another type is turned back into null by the as cast.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_OK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIButton") as IXUIButton;
		}
		if (m_Label_Event == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Label_Event------ is null. ");
			m_Label_Event = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Appraise == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Label_Appraise------ is null. ");
			m_Label_Appraise = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUILabel") as IXUILabel;
		}
		if (m_List_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : List_Award------ is null. ");
			m_List_Award = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIList") as IXUIList;
		}
		if (m_List_AwardLabel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : List_AwardLabel------ is null. ");
			m_List_AwardLabel = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIList") as IXUIList;
		}
		if (m_Group_S == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Group_S------ is null. ");
			m_Group_S = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_SS == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Group_SS------ is null. ");
			m_Group_SS = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_SSS == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationAward : Group_SSS------ is null. ");
			m_Group_SSS = ServiceLocator<UIFactory>.Instance().CreateStandInObject("XUIGroup") as IXUIGroup;
		}
	}
}
