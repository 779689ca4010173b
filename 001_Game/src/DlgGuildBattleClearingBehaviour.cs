/*
 * Binds the guild battle results panel's controls: a leave button, title and tips labels, left and
 * right guild names, point totals, win labels, and a ranking sprite. Init looks each one up by its
 * path under the panel and logs any that is not found. Then, only when the UIManager's
 * ProtectionEnabled flag is set, HandleNullException replaces each reference that is still null
 * with a component the UIManager returns for the matching type name.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgGuildBattleClearingBehaviour : XUIPanel
{
    public IXUIButton m_Button_Leave;
    public IXUILabel m_Label_win_Left;
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_GuildName_Left;
    public IXUILabel m_Label_AllPoint_Left;
    public IXUILabel m_Label_Tips;
    public IXUILabel m_Label_AllPoint_Right;
    public IXUILabel m_Label_GuildName_Right;
    public IXUILabel m_Label_win_Right;
    public IXUISprite m_Sprite_Ranking;

    public override void Init()
    {
        base.Init();
        // The as cast gives null when the found object is missing or is not an IXUIButton, so both
        // cases are logged the same way.
        m_Button_Leave = FindUIObject("Button_Leave") as IXUIButton;
        if (null == m_Button_Leave) { Debug.Log("Button_Leave is null!"); }
        // The win labels sit under their own group objects, so they are looked up with the parent
        // name prefixed; the other labels are looked up by name alone.
        m_Label_win_Left = FindUIObject("Groud_ResultMe_Left/Label_win_Left") as IXUILabel;
        if (null == m_Label_win_Left) { Debug.Log("Label_win_Left is null!"); }
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if (null == m_Label_Title) { Debug.Log("Label_Title is null!"); }
        m_Label_GuildName_Left = FindUIObject("Label_GuildName_Left") as IXUILabel;
        if (null == m_Label_GuildName_Left) { Debug.Log("Label_GuildName_Left is null!"); }
        m_Label_AllPoint_Left = FindUIObject("Label_AllPoint_Left") as IXUILabel;
        if (null == m_Label_AllPoint_Left) { Debug.Log("Label_AllPoint_Left is null!"); }
        m_Label_Tips = FindUIObject("Label_Tips") as IXUILabel;
        if (null == m_Label_Tips) { Debug.Log("Label_Tips is null!"); }
        m_Label_AllPoint_Right = FindUIObject("Label_AllPoint_Right") as IXUILabel;
        if (null == m_Label_AllPoint_Right) { Debug.Log("Label_AllPoint_Right is null!"); }
        m_Label_GuildName_Right = FindUIObject("Label_GuildName_Right") as IXUILabel;
        if (null == m_Label_GuildName_Right) { Debug.Log("Label_GuildName_Right is null!"); }
        m_Label_win_Right = FindUIObject("Groud_ResultMe_Right/Label_win_Right") as IXUILabel;
        if (null == m_Label_win_Right) { Debug.Log("Label_win_Right is null!"); }
		m_Sprite_Ranking = FindUIObject("Group_Ranking/Sprite_Ranking") as IXUISprite;
        if(null == m_Sprite_Ranking){Debug.Log("Sprite_Ranking is null!");}

        // The fallback runs only after every lookup, so it sees exactly the references
        // FindUIObject left null; with protection off, those fields stay null.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    
    /// <summary>
    /// Each missing reference is logged as a resource mismatch and replaced by whatever UIManager's
    /// GetComponent returns for the type name; the as cast again yields null if that component is
    /// absent or of another type, so a field can still be null afterwards.
    /// </summary>
    public void HandleNullException()
    {
		if(null == m_Button_Leave)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Button_Leave------ is null. ");
            m_Button_Leave = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(null == m_Label_win_Left)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_win_Left------ is null. ");
            // Every missing label is filled from the same XUILabel lookup, so several label fields
            // may end up referring to one shared object.
            m_Label_win_Left = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_Title)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_Title------ is null. ");
            m_Label_Title = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_GuildName_Left)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_GuildName_Left------ is null. ");
            m_Label_GuildName_Left = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_AllPoint_Left)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_AllPoint_Left------ is null. ");
            m_Label_AllPoint_Left = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_Tips)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_Tips------ is null. ");
            m_Label_Tips = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_AllPoint_Right)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_AllPoint_Right------ is null. ");
            m_Label_AllPoint_Right = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_GuildName_Right)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_GuildName_Right------ is null. ");
            m_Label_GuildName_Right = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Label_win_Right)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Label_win_Right------ is null. ");
            m_Label_win_Right = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(null == m_Sprite_Ranking)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleClearing : Sprite_Ranking------ is null. ");
            // The sprite is the only field that falls back through the XUISprite name rather than
            // the XUILabel or XUIButton name.
            m_Sprite_Ranking = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
    }
	
}
