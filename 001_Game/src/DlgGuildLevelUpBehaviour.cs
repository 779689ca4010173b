/*
 * Binds the dialog's buttons, groups and labels to public fields by looking each one up under a
 * slash-separated path and logging any that come back null. Init must run first because it assigns
 * every field. Only after that, and only when the UI manager's ProtectionEnabled flag is set, does
 * HandleNullException revisit the fields. That second pass changes only fields still null: it logs
 * a warning naming the dialog and the part, then assigns whatever the manager returns for the
 * matching type name. The class keeps no other state beyond these seventeen references.
 */
using Game.UI.UICommon;
using Game.UI;
using Game;
using UnityEngine;

/// <summary>
/// Each field below holds one named part and is reassigned on every Init call, so a value set on a
/// public field from outside before Init is overwritten.
/// </summary>
public class DlgGuildLevelUpBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Close and the two buttons under Group_Button2 are all cast to IXUIButton, so a part of
	/// another kind ends up null and counts as missing.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_No2;
	public Game.UI.UICommon.IXUIButton m_Button_Ok2;
	public Game.UI.UICommon.IXUIGroup m_Group_Button2;
	/// <summary>
	/// The paths in Init show the layout: the before/after labels and Label_Tip sit under
	/// Group_GuildLevelUp, while the cost, level, title and skill labels sit under
	/// Group_BuildLevelUp.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_GuildLevelUp;
	public Game.UI.UICommon.IXUIGroup m_Group_BuildLevelUp;
	/// <summary>
	/// Each Before label and its After label are separate lookups, so either one can be missing
	/// without the other.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_MemberAfter;
	public Game.UI.UICommon.IXUILabel m_Label_BuildAfter;
	public Game.UI.UICommon.IXUILabel m_Label_MemberBefore;
	public Game.UI.UICommon.IXUILabel m_Label_LevelBefore;
	public Game.UI.UICommon.IXUILabel m_Label_LevelAfter;
	public Game.UI.UICommon.IXUILabel m_Label_BuildBefore;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;
	public Game.UI.UICommon.IXUILabel m_Label_CostMoney;
	public Game.UI.UICommon.IXUILabel m_Label_GuildLevel;
	public Game.UI.UICommon.IXUILabel m_Label_Title1;
	public Game.UI.UICommon.IXUILabel m_Label_GuildSkill;
	
	/// <summary>
	/// Every lookup runs even after an earlier one fails, so one missing part never hides the
	/// others from the log.
	/// </summary>
	public override void Init()
	{
		base.Init();
		
		// The 'as' cast turns a found object of the wrong type into null, which is logged the same
		// way as an object that was not found. These messages use Debug.Log, not LogWarning.
		m_Button_Close = FindUIObject( "Button_Close" ) as Game.UI.UICommon.IXUIButton;
		if( null == m_Button_Close )
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		// Child paths name the parent group first, as in 'Group_Button2/Button_No2'. Renaming a
		// group in the resources therefore means updating every path beneath it.
		m_Button_No2 = FindUIObject( "Group_Button2/Button_No2" ) as Game.UI.UICommon.IXUIButton;
		if( null == m_Button_No2 )
		{
			UnityEngine.Debug.Log("Button_No2 is null!");
		}
		m_Button_Ok2 = FindUIObject( "Group_Button2/Button_Ok2" ) as Game.UI.UICommon.IXUIButton;
		if( null == m_Button_Ok2 )
		{
			UnityEngine.Debug.Log("Button_Ok2 is null!");
		}
		// The group is fetched after its own buttons. Each call passes its full path, and no
		// result from one call is used by another.
		m_Group_Button2 = FindUIObject( "Group_Button2" ) as Game.UI.UICommon.IXUIGroup;
		if( null == m_Group_Button2 )
		{
			UnityEngine.Debug.Log("Group_Button2 is null!");
		}
		m_Group_GuildLevelUp = FindUIObject( "Group_GuildLevelUp" ) as Game.UI.UICommon.IXUIGroup;
		if( null == m_Group_GuildLevelUp )
		{
			UnityEngine.Debug.Log("Group_GuildLevelUp is null!");
		}
		m_Group_BuildLevelUp = FindUIObject( "Group_BuildLevelUp" ) as Game.UI.UICommon.IXUIGroup;
		if( null == m_Group_BuildLevelUp )
		{
			UnityEngine.Debug.Log("Group_BuildLevelUp is null!");
		}
		// The next six lookups all go under Group_GuildLevelUp. A label moved to the other group
		// in the resources would fail here and be logged.
		m_Label_MemberAfter = FindUIObject( "Group_GuildLevelUp/Label_MemberAfter" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_MemberAfter )
		{
			UnityEngine.Debug.Log("Label_MemberAfter is null!");
		}
		m_Label_BuildAfter = FindUIObject( "Group_GuildLevelUp/Label_BuildAfter" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_BuildAfter )
		{
			UnityEngine.Debug.Log("Label_BuildAfter is null!");
		}
		m_Label_MemberBefore = FindUIObject( "Group_GuildLevelUp/Label_MemberBefore" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_MemberBefore )
		{
			UnityEngine.Debug.Log("Label_MemberBefore is null!");
		}
		m_Label_LevelBefore = FindUIObject( "Group_GuildLevelUp/Label_LevelBefore" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_LevelBefore )
		{
			UnityEngine.Debug.Log("Label_LevelBefore is null!");
		}
		m_Label_LevelAfter = FindUIObject( "Group_GuildLevelUp/Label_LevelAfter" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_LevelAfter )
		{
			UnityEngine.Debug.Log("Label_LevelAfter is null!");
		}
		m_Label_BuildBefore = FindUIObject( "Group_GuildLevelUp/Label_BuildBefore" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_BuildBefore )
		{
			UnityEngine.Debug.Log("Label_BuildBefore is null!");
		}
		m_Label_Tip = FindUIObject( "Group_GuildLevelUp/Label_Tip" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_Tip )
		{
			UnityEngine.Debug.Log("Label_Tip is null!");
		}
		// From here the paths switch to Group_BuildLevelUp, which holds the four labels of the
		// building-upgrade view.
		m_Label_CostMoney = FindUIObject( "Group_BuildLevelUp/Label_CostMoney" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_CostMoney )
		{
			UnityEngine.Debug.Log("Label_CostMoney is null!");
		}
		m_Label_GuildLevel = FindUIObject( "Group_BuildLevelUp/Label_GuildLevel" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_GuildLevel )
		{
			UnityEngine.Debug.Log("Label_GuildLevel is null!");
		}
		m_Label_Title1 = FindUIObject( "Group_BuildLevelUp/Label_Title1" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_Title1 )
		{
			UnityEngine.Debug.Log("Label_Title1 is null!");
		}
		m_Label_GuildSkill = FindUIObject( "Group_BuildLevelUp/Label_GuildSkill" ) as Game.UI.UICommon.IXUILabel;
		if( null == m_Label_GuildSkill )
		{
			UnityEngine.Debug.Log("Label_GuildSkill is null!");
		}
		// When ProtectionEnabled is false, every field logged as null above is still null when
		// Init returns.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the same seventeen fields in the same order as Init and touches only those that are
	/// null. If every part was found, or the method is called a second time, it returns without
	/// logging anything.
	/// </summary>
	public void HandleNullException()
	{
		// Each check stands alone. A null field gets a warning with the dialog name and part name,
		// then the manager's GetComponent result for a type name, cast with 'as'.
		if( null == m_Button_Close )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Button_Close------ is null. ");
			// Buttons ask for 'XUIButton'. If nothing comes back, or the result does not implement
			// IXUIButton, the field is still null after the warning.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( null == m_Button_No2 )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Button_No2------ is null. ");
			m_Button_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( null == m_Button_Ok2 )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Button_Ok2------ is null. ");
			m_Button_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( null == m_Group_Button2 )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Group_Button2------ is null. ");
			// Groups ask for 'XUIGroup'. A returned object that does not implement IXUIGroup
			// leaves the field null.
			m_Group_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( null == m_Group_GuildLevelUp )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Group_GuildLevelUp------ is null. ");
			m_Group_GuildLevelUp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( null == m_Group_BuildLevelUp )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Group_BuildLevelUp------ is null. ");
			m_Group_BuildLevelUp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( null == m_Label_MemberAfter )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_MemberAfter------ is null. ");
			// Labels ask for 'XUILabel', with the same rule for a result of another type.
			m_Label_MemberAfter = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_BuildAfter )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_BuildAfter------ is null. ");
			m_Label_BuildAfter = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_MemberBefore )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_MemberBefore------ is null. ");
			m_Label_MemberBefore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_LevelBefore )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_LevelBefore------ is null. ");
			m_Label_LevelBefore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_LevelAfter )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_LevelAfter------ is null. ");
			m_Label_LevelAfter = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_BuildBefore )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_BuildBefore------ is null. ");
			m_Label_BuildBefore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_Tip )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_CostMoney )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_CostMoney------ is null. ");
			m_Label_CostMoney = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_GuildLevel )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_GuildLevel------ is null. ");
			m_Label_GuildLevel = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_Title1 )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_Title1------ is null. ");
			m_Label_Title1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( null == m_Label_GuildSkill )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLevelUp : Label_GuildSkill------ is null. ");
			// This is the last field handled. A part added to the class needs its own field, a
			// lookup in Init and a check here; without the check it never gets a fallback.
			m_Label_GuildSkill = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
}
