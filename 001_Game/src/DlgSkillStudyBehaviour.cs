/*
 * Binds the skill-study panel's widgets to public fields so other code can drive them. Init runs
 * the base setup first, then looks up each widget by its bare child name and casts it to the
 * interface it is expected to have. A lookup that finds nothing, or finds an object of another
 * kind, leaves that field null and writes a debug log line. When the UI factory reports logging as
 * open, HandleNullException then fills every field that is still null with a fresh widget from the
 * factory and logs a warning that names the mismatch. The fields are only meaningful after Init,
 * and with logging off a missing widget stays null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Every field is public and is assigned only in Init and HandleNullException, so nothing should
/// read them before Init has run.
/// </summary>
public class DlgSkillStudyBehaviour : XUIPanel
{

	public IXUIGroup m_Group_NoviceHelp;
	public IXUILabel m_Label_MustExp;
	public IXUILabel m_Label_MustMoney;
	public IXUILabel m_Label_MustLevel;
	public IXUILabel m_Label_NextLevel;
	public IXUILabel m_Label_NextLevelN1;
	public IXUILabel m_Label_NextLevelDescribe;
	public IXUILabel m_Label_SkillDescribe;
	public IXUILabel m_Label_SkillLevel;
	public IXUILabel m_Label_SkillName;
	public IXUILabel m_Label_SkillLevelN1;
	public IXUILabel m_Label_OwnExp;
	public IXUIList m_List_Skill;
	public IXUIButton m_Button;


	/// <summary>
	/// Each lookup stands alone, so one missing widget does not stop the rest from binding; the
	/// order of lookups carries no meaning.
	/// </summary>
	public override void Init()
	{
		base.Init();


		// The as cast gives null both when no object has this name and when the object found is
		// not an IXUIGroup, and both cases end at the same log line.
		m_Group_NoviceHelp = FindUIObject( "Group_NoviceHelp" ) as IXUIGroup;
		if ( m_Group_NoviceHelp == null )
		{
			UnityEngine.Debug.Log( "Group_NoviceHelp is null!" );
		}



		m_Label_MustExp = FindUIObject( "Label_MustExp" ) as IXUILabel;
		if ( m_Label_MustExp == null )
		{
			UnityEngine.Debug.Log( "Label_MustExp is null!" );
		}



		m_Label_MustMoney = FindUIObject( "Label_MustMoney" ) as IXUILabel;
		if ( m_Label_MustMoney == null )
		{
			UnityEngine.Debug.Log( "Label_MustMoney is null!" );
		}



		m_Label_MustLevel = FindUIObject( "Label_MustLevel" ) as IXUILabel;
		if ( m_Label_MustLevel == null )
		{
			UnityEngine.Debug.Log( "Label_MustLevel is null!" );
		}



		m_Label_NextLevel = FindUIObject( "Label_NextLevel" ) as IXUILabel;
		if ( m_Label_NextLevel == null )
		{
			UnityEngine.Debug.Log( "Label_NextLevel is null!" );
		}



		// This name and Label_SkillLevelN1 below differ from their siblings only by the N1 suffix,
		// so a slip in either name string binds the wrong label without any log line.
		m_Label_NextLevelN1 = FindUIObject( "Label_NextLevelN1" ) as IXUILabel;
		if ( m_Label_NextLevelN1 == null )
		{
			UnityEngine.Debug.Log( "Label_NextLevelN1 is null!" );
		}



		m_Label_NextLevelDescribe = FindUIObject( "Label_NextLevelDescribe" ) as IXUILabel;
		if ( m_Label_NextLevelDescribe == null )
		{
			UnityEngine.Debug.Log( "Label_NextLevelDescribe is null!" );
		}



		m_Label_SkillDescribe = FindUIObject( "Label_SkillDescribe" ) as IXUILabel;
		if ( m_Label_SkillDescribe == null )
		{
			UnityEngine.Debug.Log( "Label_SkillDescribe is null!" );
		}



		m_Label_SkillLevel = FindUIObject( "Label_SkillLevel" ) as IXUILabel;
		if ( m_Label_SkillLevel == null )
		{
			UnityEngine.Debug.Log( "Label_SkillLevel is null!" );
		}



		m_Label_SkillName = FindUIObject( "Label_SkillName" ) as IXUILabel;
		if ( m_Label_SkillName == null )
		{
			UnityEngine.Debug.Log( "Label_SkillName is null!" );
		}



		m_Label_SkillLevelN1 = FindUIObject( "Label_SkillLevelN1" ) as IXUILabel;
		if ( m_Label_SkillLevelN1 == null )
		{
			UnityEngine.Debug.Log( "Label_SkillLevelN1 is null!" );
		}



		m_Label_OwnExp = FindUIObject( "Label_OwnExp" ) as IXUILabel;
		if ( m_Label_OwnExp == null )
		{
			UnityEngine.Debug.Log( "Label_OwnExp is null!" );
		}



		// The skill list is cast to IXUIList, not IXUILabel, so a label placed under this name
		// would also be logged as null.
		m_List_Skill = FindUIObject( "List_Skill" ) as IXUIList;
		if ( m_List_Skill == null )
		{
			UnityEngine.Debug.Log( "List_Skill is null!" );
		}



		m_Button = FindUIObject( "Button" ) as IXUIButton;
		if ( m_Button == null )
		{
			UnityEngine.Debug.Log( "Button is null!" );
		}


		// Placeholders are created only when IsOpenLog is true; otherwise the fields the lookups
		// missed stay null.
		if ( ServiceLocator<UIFactory>.Get().IsOpenLog() )
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces each null widget field with a new object the UI factory builds from a type name,
	/// and logs a warning naming the panel and the widget. Fields already bound are left alone, so
	/// a second call only retries fields that are still null.
	/// </summary>
	public void HandleNullException()
	{
		if ( m_Group_NoviceHelp == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Group_NoviceHelp------ is null. " );
			// The type name passed to Produce has to match the interface of the field; if the
			// produced object does not support IXUIGroup, the cast leaves the field null again.
			m_Group_NoviceHelp = ServiceLocator<UIFactory>.Get().Produce( "XUIGroup" ) as IXUIGroup;
		}

		if ( m_Label_MustExp == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_MustExp------ is null. " );
			m_Label_MustExp = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_MustMoney == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_MustMoney------ is null. " );
			m_Label_MustMoney = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_MustLevel == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_MustLevel------ is null. " );
			m_Label_MustLevel = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_NextLevel == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_NextLevel------ is null. " );
			m_Label_NextLevel = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_NextLevelN1 == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_NextLevelN1------ is null. " );
			m_Label_NextLevelN1 = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_NextLevelDescribe == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_NextLevelDescribe------ is null. " );
			m_Label_NextLevelDescribe = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_SkillDescribe == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_SkillDescribe------ is null. " );
			m_Label_SkillDescribe = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_SkillLevel == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_SkillLevel------ is null. " );
			m_Label_SkillLevel = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_SkillName == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_SkillName------ is null. " );
			m_Label_SkillName = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_SkillLevelN1 == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_SkillLevelN1------ is null. " );
			m_Label_SkillLevelN1 = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_Label_OwnExp == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Label_OwnExp------ is null. " );
			m_Label_OwnExp = ServiceLocator<UIFactory>.Get().Produce( "XUILabel" ) as IXUILabel;
		}

		if ( m_List_Skill == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : List_Skill------ is null. " );
			// The list gets an XUIList and the button below gets an XUIButton, matching the casts
			// used for the same fields in Init.
			m_List_Skill = ServiceLocator<UIFactory>.Get().Produce( "XUIList" ) as IXUIList;
		}

		if ( m_Button == null )
		{
			UnityEngine.Debug.LogWarning( "UI Resources and Code don\'t match! ------DlgSkillStudy : Button------ is null. " );
			m_Button = ServiceLocator<UIFactory>.Get().Produce( "XUIButton" ) as IXUIButton;
		}
	}
}
