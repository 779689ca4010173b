/*
 * Binds the ride dialog's widgets to typed fields. Init looks up each widget by its path under the
 * panel, casts it to the expected widget interface and logs a message when the result is null.
 * When the UI factory reports fallback mode, HandleNullException then walks the same fields and
 * fills each one that is still null with a placeholder of the matching widget kind, logging a
 * warning that names it. DlgFunctionRide reads these fields through its behaviour reference, and
 * some of its methods use them without a null check, so Init has to run before those methods.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;


/// <summary>
/// Holds widget references only; the tab logic lives in DlgFunctionRide, which passes this class to
/// DlgBase as its behaviour type argument.
/// </summary>
public class DlgFunctionRideBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Public so the dialog controller can read them; each field is null until Init assigns it, and
	/// it stays null if the lookup fails and fallback is off.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIGroup m_Group_SkillNum;
	public Game.UI.UICommon.IXUIGroup m_MainMenu;
	public Game.UI.UICommon.IXUILabel m_Label_SkillNum;
	public Game.UI.UICommon.IXUILabel m_Label_Task;
	public Game.UI.UICommon.IXUILabel m_Label_List;
	public Game.UI.UICommon.IXUILabel m_Label_Feed;
	public Game.UI.UICommon.IXUILabel m_Label_Strength;
	/// <summary>
	/// Init looks this label up under the Checkbox_Main node, not under a node of its own name.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Fashion;
	public Game.UI.UICommon.IXUILabel m_Label_SkillStudy;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Task;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_List;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Feed;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Strength;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Main;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_SkillStudy;

	/// <summary>
	/// Lookups use slash-separated paths from the panel root, so each label is reached through its
	/// parent node, for example MainMenu/Checkbox_Task/Label_Task. Renaming or moving a node in the
	/// UI resource means changing the matching path string here.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		// The 'as' cast gives null both when nothing exists at the path and when the object there
		// is not a button. Either way only a log line is written, and Init carries on with the
		// next widget.
		if(m_Button_Close == null) Debug.Log("Button_Close is null!");

		m_Group_SkillNum = FindUIObject("Group_SkillNum") as Game.UI.UICommon.IXUIGroup;
		if(m_Group_SkillNum == null) Debug.Log("Group_SkillNum is null!");

		m_MainMenu = FindUIObject("MainMenu") as Game.UI.UICommon.IXUIGroup;
		if(m_MainMenu == null) Debug.Log("MainMenu is null!");

		m_Label_SkillNum = FindUIObject("Group_SkillNum/Label_SkillNum") as Game.UI.UICommon.IXUILabel;
		if(m_Label_SkillNum == null) Debug.Log("Label_SkillNum is null!");

		m_Label_Task = FindUIObject("MainMenu/Checkbox_Task/Label_Task") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Task == null) Debug.Log("Label_Task is null!");

		m_Label_List = FindUIObject("MainMenu/Checkbox_List/Label_List") as Game.UI.UICommon.IXUILabel;
		if(m_Label_List == null) Debug.Log("Label_List is null!");

		m_Label_Feed = FindUIObject("MainMenu/Checkbox_Feed/Label_Feed") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Feed == null) Debug.Log("Label_Feed is null!");

		m_Label_Strength = FindUIObject("MainMenu/Checkbox_Strength/Label_Strength") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Strength == null) Debug.Log("Label_Strength is null!");

		m_Label_Fashion = FindUIObject("MainMenu/Checkbox_Main/Label_Fashion") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Fashion == null) Debug.Log("Label_Fashion is null!");

		m_Label_SkillStudy = FindUIObject("MainMenu/Checkbox_SkillStudy/Label_SkillStudy") as Game.UI.UICommon.IXUILabel;
		if(m_Label_SkillStudy == null) Debug.Log("Label_SkillStudy is null!");

		m_Checkbox_Task = FindUIObject("MainMenu/Checkbox_Task") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_Task == null) Debug.Log("Checkbox_Task is null!");

		m_Checkbox_List = FindUIObject("MainMenu/Checkbox_List") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_List == null) Debug.Log("Checkbox_List is null!");

		m_Checkbox_Feed = FindUIObject("MainMenu/Checkbox_Feed") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_Feed == null) Debug.Log("Checkbox_Feed is null!");

		m_Checkbox_Strength = FindUIObject("MainMenu/Checkbox_Strength") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_Strength == null) Debug.Log("Checkbox_Strength is null!");

		m_Checkbox_Main = FindUIObject("MainMenu/Checkbox_Main") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_Main == null) Debug.Log("Checkbox_Main is null!");

		m_Checkbox_SkillStudy = FindUIObject("MainMenu/Checkbox_SkillStudy") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_SkillStudy == null) Debug.Log("Checkbox_SkillStudy is null!");

		// When the factory reports fallback as disabled, every failed lookup is left as a null
		// field.
		if(ServiceLocator<UIFactory>.Instance.IsFallbackEnabled())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only null fields are replaced, and bound fields are left untouched, so a second call changes
	/// nothing that the first call filled. Each placeholder is requested by a widget kind string
	/// that matches the field's interface (XUIButton, XUIGroup, XUILabel or XUICheckBox). It is
	/// cast back with 'as', so the field stays null if the factory returns an object of another
	/// kind.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Button_Close == null)
		{
			// This is a warning rather than an exception, so the dialog goes on using the
			// placeholder in place of the missing widget.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Button_Close------ is null. ");
			// RegisterEvent in DlgFunctionRide calls RegisterClickEventHandler on this field with
			// no null check, so a missing close button needs this placeholder.
			m_Button_Close = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if(m_Group_SkillNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Group_SkillNum------ is null. ");
			// Both Group_SkillNum and MainMenu are groups, so both request the XUIGroup kind.
			m_Group_SkillNum = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}

		if(m_MainMenu == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : MainMenu------ is null. ");
			m_MainMenu = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}

		if(m_Label_SkillNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_SkillNum------ is null. ");
			m_Label_SkillNum = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_Task == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_Task------ is null. ");
			m_Label_Task = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_List------ is null. ");
			m_Label_List = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_Feed == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_Feed------ is null. ");
			m_Label_Feed = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_Strength == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_Strength------ is null. ");
			m_Label_Strength = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_Fashion == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_Fashion------ is null. ");
			m_Label_Fashion = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Label_SkillStudy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Label_SkillStudy------ is null. ");
			m_Label_SkillStudy = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if(m_Checkbox_Task == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_Task------ is null. ");
			// RefreshCheckboxes sets bChecked on the checkbox fields directly, so a placeholder
			// keeps those assignments from meeting a null field.
			m_Checkbox_Task = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_List------ is null. ");
			m_Checkbox_List = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_Feed == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_Feed------ is null. ");
			m_Checkbox_Feed = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_Strength == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_Strength------ is null. ");
			m_Checkbox_Strength = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_Main == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_Main------ is null. ");
			m_Checkbox_Main = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_SkillStudy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionRide : Checkbox_SkillStudy------ is null. ");
			m_Checkbox_SkillStudy = ServiceLocator<UIFactory>.Instance.CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
	}
}
