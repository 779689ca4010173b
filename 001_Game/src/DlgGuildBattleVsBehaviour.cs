/*
 * Binds the guild battle match-up panel's controls to public fields. Init looks up each control by
 * name in the panel, casts it to the expected widget interface and logs a plain message for each
 * lookup that fails. After all lookups, and only when the UI manager's ProtectionEnabled flag is
 * set, HandleNullException checks the same fields again. It logs a warning for each one still null
 * and fills it with a component fetched from the UI manager by type name. All fields stay null
 * until Init runs.
 */
using UnityEngine;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
/// <summary>
/// There is one public field per control, and each name matches the object name passed to
/// FindUIObject without the m_ prefix.
/// </summary>
public class DlgGuildBattleVsBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Battle;
	/// <summary>
	/// The left and right guild controls come in pairs, and each *Value label is looked up
	/// separately from its caption label.
	/// </summary>
	public IXUILabel m_Label_GuildName_Left;
	public IXUILabel m_Label_AllPoint_Left;
	public IXUILabel m_Label_VsTime;
	public IXUILabel m_Label_MyPoint;
	public IXUILabel m_Label_Times;
	public IXUILabel m_Label_GuildName_Right;
	public IXUILabel m_Label_AllPoint_Right;
	public IXUILabel m_Label_AllPoint_LeftValue;
	public IXUILabel m_Label_AllPoint_RightValue;
	public IXUILabel m_Label_VsTimeValue;
	public IXUISprite m_Sprite_Ranking;
	/// <summary>
	/// The member lists for each side fall back to an XUIList, not to a label or sprite.
	/// </summary>
	public IXUIList m_Left_Member;
	public IXUIList m_Right_Member;



	/// <summary>
	/// Each lookup is independent, so one missing object only logs and leaves its own field null
	/// while the rest are still bound.
	/// </summary>
	public override void Init()
	{
		// Runs the base panel setup before any lookup through FindUIObject.
		base.Init();
		// The 'as' cast gives null both when no object has this name and when the object found is
		// not an IXUIButton, so either case reaches the log below.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			// This is a plain log, not a warning, and it is written whether or not protection is
			// on.
			Debug.Log("Button_Close is null!");
		}
		m_Button_Battle = FindUIObject("Button_Battle") as IXUIButton;
		if (m_Button_Battle == null)
		{
			Debug.Log("Button_Battle is null!");
		}
		m_Label_GuildName_Left = FindUIObject("Label_GuildName_Left") as IXUILabel;
		if (m_Label_GuildName_Left == null)
		{
			Debug.Log("Label_GuildName_Left is null!");
		}
		m_Label_AllPoint_Left = FindUIObject("Label_AllPoint_Left") as IXUILabel;
		if (m_Label_AllPoint_Left == null)
		{
			Debug.Log("Label_AllPoint_Left is null!");
		}
		m_Label_VsTime = FindUIObject("Label_VsTime") as IXUILabel;
		if (m_Label_VsTime == null)
		{
			Debug.Log("Label_VsTime is null!");
		}
		m_Label_MyPoint = FindUIObject("Label_MyPoint") as IXUILabel;
		if (m_Label_MyPoint == null)
		{
			Debug.Log("Label_MyPoint is null!");
		}
		m_Label_Times = FindUIObject("Label_Times") as IXUILabel;
		if (m_Label_Times == null)
		{
			Debug.Log("Label_Times is null!");
		}
		m_Label_GuildName_Right = FindUIObject("Label_GuildName_Right") as IXUILabel;
		if (m_Label_GuildName_Right == null)
		{
			Debug.Log("Label_GuildName_Right is null!");
		}
		m_Label_AllPoint_Right = FindUIObject("Label_AllPoint_Right") as IXUILabel;
		if (m_Label_AllPoint_Right == null)
		{
			Debug.Log("Label_AllPoint_Right is null!");
		}
		m_Label_AllPoint_LeftValue = FindUIObject("Label_AllPoint_LeftValue") as IXUILabel;
		if (m_Label_AllPoint_LeftValue == null)
		{
			Debug.Log("Label_AllPoint_LeftValue is null!");
		}
		m_Label_AllPoint_RightValue = FindUIObject("Label_AllPoint_RightValue") as IXUILabel;
		if (m_Label_AllPoint_RightValue == null)
		{
			Debug.Log("Label_AllPoint_RightValue is null!");
		}
		m_Label_VsTimeValue = FindUIObject("Label_VsTimeValue") as IXUILabel;
		if (m_Label_VsTimeValue == null)
		{
			Debug.Log("Label_VsTimeValue is null!");
		}
		m_Sprite_Ranking = FindUIObject("Sprite_Ranking") as IXUISprite;
		if (m_Sprite_Ranking == null)
		{
			Debug.Log("Sprite_Ranking is null!");
		}
		m_Left_Member = FindUIObject("Left_Member") as IXUIList;
		if (m_Left_Member == null)
		{
			Debug.Log("Left_Member is null!");
		}
		m_Right_Member = FindUIObject("Right_Member") as IXUIList;
		if (m_Right_Member == null)
		{
			Debug.Log("Right_Member is null!");
		}
		// Substitution happens only with protection enabled. With it off, a missing field stays
		// null, and calling a member through it later throws a NullReferenceException.
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


    /// <summary>
    /// Every block tests its field again, so controls already found in Init are kept and only null
    /// fields are replaced.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Button_Close == null)
		{
			// The warning names both the dialog and the control, so a mismatch between the UI
			// resource and these fields can be traced.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Button_Close------ is null. ");
			// The replacement comes from the UI manager, not from this panel. The cast yields null
			// again if what it returns does not implement IXUIButton.
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Battle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Button_Battle------ is null. ");
			m_Button_Battle = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_GuildName_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_GuildName_Left------ is null. ");
			m_Label_GuildName_Left = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AllPoint_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_AllPoint_Left------ is null. ");
			m_Label_AllPoint_Left = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_VsTime == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_VsTime------ is null. ");
			m_Label_VsTime = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_MyPoint == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_MyPoint------ is null. ");
			m_Label_MyPoint = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Times == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_Times------ is null. ");
			m_Label_Times = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_GuildName_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_GuildName_Right------ is null. ");
			m_Label_GuildName_Right = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AllPoint_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_AllPoint_Right------ is null. ");
			m_Label_AllPoint_Right = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AllPoint_LeftValue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_AllPoint_LeftValue------ is null. ");
			m_Label_AllPoint_LeftValue = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AllPoint_RightValue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_AllPoint_RightValue------ is null. ");
			m_Label_AllPoint_RightValue = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_VsTimeValue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Label_VsTimeValue------ is null. ");
			m_Label_VsTimeValue = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Sprite_Ranking == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Sprite_Ranking------ is null. ");
			// Each fallback asks for the component type that matches the field's interface, here
			// XUISprite.
			m_Sprite_Ranking = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Left_Member == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Left_Member------ is null. ");
			m_Left_Member = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Right_Member == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleVs : Right_Member------ is null. ");
			// After this last check, a field can be null only if the UI manager's lookup also gave
			// nothing usable.
			m_Right_Member = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
