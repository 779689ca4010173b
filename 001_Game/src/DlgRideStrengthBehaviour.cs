/*
 * Binds the ride strength panel's widgets to typed fields so other code can drive them. Init looks
 * each widget up by a path under Panel_NoStatic or Panel_Static, casts it to its interface and
 * logs by name any that come back null. When the UIFactory service exists, HandleNullException
 * then swaps each field that is still null for a new object of the same kind from that factory,
 * with a warning. Init has to run before any field is read, and without the factory a missing
 * widget stays null.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Panel behaviour whose public fields are all assigned in Init. Until then they are null, and
/// afterwards each holds whatever Init or HandleNullException last put there.
/// </summary>
public class DlgRideStrengthBehaviour : XUIPanel
{
	/// <summary>
	/// Groups looked up under Panel_NoStatic. The four result groups are numbered 01 to 04 but are
	/// looked up in the order 02, 01, 03, 04.
	/// </summary>
	public IXUIGroup m_EXP_Add;
	public IXUIGroup m_Group_LuckGet;
	public IXUIGroup m_Group_StrengthResult02;
	public IXUIGroup m_Group_StrengthResult01;
	public IXUIGroup m_Group_StrengthResult03;
	public IXUIGroup m_Group_StrengthResult04;
	/// <summary>
	/// These three groups, and every field below them, are looked up under Panel_Static instead.
	/// </summary>
	public IXUIGroup m_Group_Full;
	public IXUIGroup m_Group_NotFull;
	public IXUIGroup m_Group_RideLuck;
	/// <summary>
	/// Button_SpecialOK sits inside Group_RideLuck, so its path runs through that group's name.
	/// Renaming the group in the scene means changing the lookup for that button as well as for the
	/// group.
	/// </summary>
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_SpecialOK;
	public IXUIButton m_Button_CleanCD;
	/// <summary>
	/// Label_MatEarn is nested in Group_NotFull and Label_LuckNum in Group_RideLuck, while the
	/// other labels hang directly off Panel_Static.
	/// </summary>
	public IXUILabel m_Label_MatEarn;
	public IXUILabel m_Label_LuckNum;
	public IXUILabel m_Label_CDAdd;
	public IXUILabel m_Label_MatCost;
	public IXUILabel m_Label_MatNum;
	public IXUILabel m_Label_CD;
	/// <summary>
	/// Nested in Group_RideLuck, like the special button and the luck label.
	/// </summary>
	public IXUISprite m_Sprite_SpecialProcess;
	/// <summary>
	/// Typed as IXUIProgress, so the factory fallback asks for the "XUIProgress" kind.
	/// </summary>
	public IXUIProgress m_ProgressBar_Material;

	public override void Init()
	{
		base.Init();
		// The `as` cast gives null both when the lookup returns nothing and when it returns an
		// object that does not implement IXUIGroup, so the check below catches either case.
		m_EXP_Add = FindUIObject("Panel_NoStatic/EXP_Add") as IXUIGroup;
		if (m_EXP_Add == null)
		{
			// This is only a plain log line. The field stays null here and Init carries on with
			// the next widget.
			Debug.Log("EXP_Add is null!");
		}
		m_Group_LuckGet = FindUIObject("Panel_NoStatic/Group_LuckGet") as IXUIGroup;
		if (m_Group_LuckGet == null)
		{
			Debug.Log("Group_LuckGet is null!");
		}
		m_Group_StrengthResult02 = FindUIObject("Panel_NoStatic/Group_StrengthResult02") as IXUIGroup;
		if (m_Group_StrengthResult02 == null)
		{
			Debug.Log("Group_StrengthResult02 is null!");
		}
		m_Group_StrengthResult01 = FindUIObject("Panel_NoStatic/Group_StrengthResult01") as IXUIGroup;
		if (m_Group_StrengthResult01 == null)
		{
			Debug.Log("Group_StrengthResult01 is null!");
		}
		m_Group_StrengthResult03 = FindUIObject("Panel_NoStatic/Group_StrengthResult03") as IXUIGroup;
		if (m_Group_StrengthResult03 == null)
		{
			Debug.Log("Group_StrengthResult03 is null!");
		}
		m_Group_StrengthResult04 = FindUIObject("Panel_NoStatic/Group_StrengthResult04") as IXUIGroup;
		if (m_Group_StrengthResult04 == null)
		{
			Debug.Log("Group_StrengthResult04 is null!");
		}
		m_Group_Full = FindUIObject("Panel_Static/Group_Full") as IXUIGroup;
		if (m_Group_Full == null)
		{
			Debug.Log("Group_Full is null!");
		}
		m_Group_NotFull = FindUIObject("Panel_Static/Group_NotFull") as IXUIGroup;
		if (m_Group_NotFull == null)
		{
			Debug.Log("Group_NotFull is null!");
		}
		m_Group_RideLuck = FindUIObject("Panel_Static/Group_RideLuck") as IXUIGroup;
		if (m_Group_RideLuck == null)
		{
			Debug.Log("Group_RideLuck is null!");
		}
		m_Button_Ok = FindUIObject("Panel_Static/Button_Ok") as IXUIButton;
		if (m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_SpecialOK = FindUIObject("Panel_Static/Group_RideLuck/Button_SpecialOK") as IXUIButton;
		if (m_Button_SpecialOK == null)
		{
			Debug.Log("Button_SpecialOK is null!");
		}
		m_Button_CleanCD = FindUIObject("Panel_Static/Button_CleanCD") as IXUIButton;
		if (m_Button_CleanCD == null)
		{
			Debug.Log("Button_CleanCD is null!");
		}
		m_Label_MatEarn = FindUIObject("Panel_Static/Group_NotFull/Label_MatEarn") as IXUILabel;
		if (m_Label_MatEarn == null)
		{
			Debug.Log("Label_MatEarn is null!");
		}
		m_Label_LuckNum = FindUIObject("Panel_Static/Group_RideLuck/Label_LuckNum") as IXUILabel;
		if (m_Label_LuckNum == null)
		{
			Debug.Log("Label_LuckNum is null!");
		}
		m_Label_CDAdd = FindUIObject("Panel_Static/Label_CDAdd") as IXUILabel;
		if (m_Label_CDAdd == null)
		{
			Debug.Log("Label_CDAdd is null!");
		}
		m_Label_MatCost = FindUIObject("Panel_Static/Label_MatCost") as IXUILabel;
		if (m_Label_MatCost == null)
		{
			Debug.Log("Label_MatCost is null!");
		}
		m_Label_MatNum = FindUIObject("Panel_Static/Label_MatNum") as IXUILabel;
		if (m_Label_MatNum == null)
		{
			Debug.Log("Label_MatNum is null!");
		}
		m_Label_CD = FindUIObject("Panel_Static/Label_CD") as IXUILabel;
		if (m_Label_CD == null)
		{
			Debug.Log("Label_CD is null!");
		}
		m_Sprite_SpecialProcess = FindUIObject("Panel_Static/Group_RideLuck/Sprite_SpecialProcess") as IXUISprite;
		if (m_Sprite_SpecialProcess == null)
		{
			Debug.Log("Sprite_SpecialProcess is null!");
		}
		m_ProgressBar_Material = FindUIObject("Panel_Static/ProgressBar_Material") as IXUIProgress;
		if (m_ProgressBar_Material == null)
		{
			Debug.Log("ProgressBar_Material is null!");
		}
		// The fallback runs only when the factory service reports that it exists. Otherwise any
		// field that failed above stays null.
		if (ServiceLocator<UIFactory>.Instance().IsExist())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Fills each field that is still null with a new object from UIFactory, keyed by the type name
	/// that matches its interface: XUIGroup, XUIButton, XUILabel, XUISprite or XUIProgress. Fields
	/// that were found are left as they are, so a second call only touches the ones still null. It
	/// reads UIFactory's instance directly, and Init checks IsExist before calling it.
	/// </summary>
	public void HandleNullException()
	{
		// Each block logs a warning naming the dialog and the widget, then replaces the field. The
		// result is cast with `as` again, so a factory object of another type would still leave
		// the field null.
		if (m_EXP_Add == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : EXP_Add------ is null. ");
			m_EXP_Add = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_LuckGet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_LuckGet------ is null. ");
			m_Group_LuckGet = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_StrengthResult02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_StrengthResult02------ is null. ");
			m_Group_StrengthResult02 = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_StrengthResult01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_StrengthResult01------ is null. ");
			m_Group_StrengthResult01 = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_StrengthResult03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_StrengthResult03------ is null. ");
			m_Group_StrengthResult03 = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_StrengthResult04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_StrengthResult04------ is null. ");
			m_Group_StrengthResult04 = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Full == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_Full------ is null. ");
			m_Group_Full = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_NotFull == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_NotFull------ is null. ");
			m_Group_NotFull = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_RideLuck == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Group_RideLuck------ is null. ");
			m_Group_RideLuck = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Button_Ok------ is null. ");
			// Buttons get the "XUIButton" kind. The key has to match the field's interface, or the
			// cast gives null.
			m_Button_Ok = ServiceLocator<UIFactory>.Instance().GetObject("XUIButton") as IXUIButton;
		}
		if (m_Button_SpecialOK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Button_SpecialOK------ is null. ");
			m_Button_SpecialOK = ServiceLocator<UIFactory>.Instance().GetObject("XUIButton") as IXUIButton;
		}
		if (m_Button_CleanCD == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Button_CleanCD------ is null. ");
			m_Button_CleanCD = ServiceLocator<UIFactory>.Instance().GetObject("XUIButton") as IXUIButton;
		}
		if (m_Label_MatEarn == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_MatEarn------ is null. ");
			m_Label_MatEarn = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_LuckNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_LuckNum------ is null. ");
			m_Label_LuckNum = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_CDAdd == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_CDAdd------ is null. ");
			m_Label_CDAdd = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_MatCost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_MatCost------ is null. ");
			m_Label_MatCost = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_MatNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_MatNum------ is null. ");
			m_Label_MatNum = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_CD == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Label_CD------ is null. ");
			m_Label_CD = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Sprite_SpecialProcess == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : Sprite_SpecialProcess------ is null. ");
			m_Sprite_SpecialProcess = ServiceLocator<UIFactory>.Instance().GetObject("XUISprite") as IXUISprite;
		}
		if (m_ProgressBar_Material == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideStrength : ProgressBar_Material------ is null. ");
			m_ProgressBar_Material = ServiceLocator<UIFactory>.Instance().GetObject("XUIProgress") as IXUIProgress;
		}
	}
}
