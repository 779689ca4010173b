/*
 * Binds the pet soul upgrade dialog's named widgets to typed fields when the panel initializes.
 * Init first runs the base panel setup, then looks up each widget by name or by slash-separated
 * path through FindUIObject. It casts each result with as and logs every lookup that comes back
 * null. If the shared UIFactory reports that null handling is on, HandleNullException runs last
 * and fills any field still null with a new factory-made widget of the same kind. Because that
 * check comes after all lookups, it sees their final results.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// The fields hold the dialog's buttons, groups, labels, lists and EXP progress bar. They are null
/// until Init runs, and any of them can stay null if its lookup fails and the factory does not
/// enable null handling.
/// </summary>
public class DlgPetSoulUpgradeBehaviour : XUIPanel
{
	public IXUIButton	m_Button_Close;
	public IXUIButton	m_Button_Ok;
	public IXUIButton	m_Button_Auto;
	public IXUIGroup	m_EXP_Add;
	public IXUIGroup	m_Group_EXP;
	public IXUIGroup	m_Group_Success;
	public IXUILabel	m_Label_NextLv;
	public IXUILabel	m_Label_Attribute;
	public IXUILabel	m_Label_MoneyCost;
	public IXUILabel	m_Label_EXP;
	public IXUIList		m_List_DragonSoul;
	public IXUIList		m_List_Soul;
	public IXUIProgress	m_ProgressBar_EXP;

	/// <summary>
	/// Each lookup uses as, so a widget that exists but is of another kind gives null, just like a
	/// missing one. A failed lookup only writes a log line; the remaining lookups still run.
	/// </summary>
	override public void Init()
	{
		// Base panel setup runs before any widget lookup below.
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if (m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_Auto = FindUIObject("Button_Auto") as IXUIButton;
		if (m_Button_Auto == null)
		{
			Debug.Log("Button_Auto is null!");
		}
		m_EXP_Add = FindUIObject("EXP_Add") as IXUIGroup;
		if (m_EXP_Add == null)
		{
			Debug.Log("EXP_Add is null!");
		}
		m_Group_EXP = FindUIObject("Group_EXP") as IXUIGroup;
		if (m_Group_EXP == null)
		{
			Debug.Log("Group_EXP is null!");
		}
		m_Group_Success = FindUIObject("Group_Success") as IXUIGroup;
		if (m_Group_Success == null)
		{
			Debug.Log("Group_Success is null!");
		}
		// This widget and a few others are found by a slash-separated path instead of a bare name,
		// so the whole path string, including the part before the slash such as Group_EXP, must
		// match the loaded UI.
		m_Label_NextLv = FindUIObject("Group_NextLv/Label_NextLv") as IXUILabel;
		if (m_Label_NextLv == null)
		{
			Debug.Log("Label_NextLv is null!");
		}
		m_Label_Attribute = FindUIObject("Label_Attribute") as IXUILabel;
		if (m_Label_Attribute == null)
		{
			Debug.Log("Label_Attribute is null!");
		}
		m_Label_MoneyCost = FindUIObject("Label_MoneyCost") as IXUILabel;
		if (m_Label_MoneyCost == null)
		{
			Debug.Log("Label_MoneyCost is null!");
		}
		m_Label_EXP = FindUIObject("Group_EXP/Label_EXP") as IXUILabel;
		if (m_Label_EXP == null)
		{
			Debug.Log("Label_EXP is null!");
		}
		m_List_DragonSoul = FindUIObject("List_DragonSoul") as IXUIList;
		if (m_List_DragonSoul == null)
		{
			Debug.Log("List_DragonSoul is null!");
		}
		m_List_Soul = FindUIObject("List_Soul") as IXUIList;
		if (m_List_Soul == null)
		{
			Debug.Log("List_Soul is null!");
		}
		m_ProgressBar_EXP = FindUIObject("Group_EXP/ProgressBar_EXP") as IXUIProgress;
		if (m_ProgressBar_EXP == null)
		{
			Debug.Log("ProgressBar_EXP is null!");
		}

		// The fallback runs only when the factory turns it on. Otherwise missing widgets stay null
		// and are recorded only by the Debug.Log lines above.
		if ( ServiceLocator<UIFactory>.GetInstance().IsHandleNullException() )
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the fields in the same order as Init. For each field still null, it logs a mismatch
	/// warning naming the dialog and widget, then asks the factory for a new object by type name
	/// string. Later calls on that field then reach an object instead of throwing on a null
	/// reference. Fields that are already set are left as they are, so a widget found in Init is
	/// never replaced.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Button_Close------ is null. ");
			// The type name string passed to CreateObject must match the field's interface, here a
			// button for an IXUIButton field.
			m_Button_Close = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Button_Ok------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIButton") as IXUIButton;
		}
		if (m_Button_Auto == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Button_Auto------ is null. ");
			m_Button_Auto = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIButton") as IXUIButton;
		}
		if (m_EXP_Add == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : EXP_Add------ is null. ");
			m_EXP_Add = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Group_EXP------ is null. ");
			m_Group_EXP = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Success == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Group_Success------ is null. ");
			m_Group_Success = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIGroup") as IXUIGroup;
		}
		if (m_Label_NextLv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Label_NextLv------ is null. ");
			m_Label_NextLv = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Label_Attribute------ is null. ");
			m_Label_Attribute = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUILabel") as IXUILabel;
		}
		if (m_Label_MoneyCost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Label_MoneyCost------ is null. ");
			m_Label_MoneyCost = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUILabel") as IXUILabel;
		}
		if (m_Label_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : Label_EXP------ is null. ");
			m_Label_EXP = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUILabel") as IXUILabel;
		}
		if (m_List_DragonSoul == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : List_DragonSoul------ is null. ");
			m_List_DragonSoul = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIList") as IXUIList;
		}
		if (m_List_Soul == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : List_Soul------ is null. ");
			m_List_Soul = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIList") as IXUIList;
		}
		if (m_ProgressBar_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSoulUpgrade : ProgressBar_EXP------ is null. ");
			// Because of the as cast, a factory result of the wrong kind still leaves the field
			// null.
			m_ProgressBar_EXP = ServiceLocator<UIFactory>.GetInstance().CreateObject("XUIProgress") as IXUIProgress;
		}

	}

}
