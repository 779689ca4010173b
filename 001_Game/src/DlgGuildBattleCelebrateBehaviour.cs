/*
 * Binds the guild battle celebration panel's leave button, guild name, rank and info labels, and
 * ranking sprite by child name when the panel initializes. Each missing control is logged. With
 * UIManager protection enabled, HandleNullException then replaces each field that is still null
 * with a generic component of the same kind. Code that later uses these fields therefore gets an
 * object rather than null.
 */
using Game.UI.UICommon;

public class DlgGuildBattleCelebrateBehaviour : XUIPanel
{
    public IXUIButton m_Button_Leave;
    public IXUILabel m_Label_GuildName;
    public IXUILabel m_Label_Rank;
    public IXUILabel m_Label_Info;
    public IXUISprite m_Sprite_Ranking;

    public DlgGuildBattleCelebrateBehaviour()
    {
    }

    /// <summary>
    /// Base initialization runs first, then each control is looked up through FindUIObject by its
    /// exact child name. A name mismatch only logs a message, and the field stays null unless
    /// protection is on.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Leave = FindUIObject("Button_Leave") as IXUIButton;
        if (m_Button_Leave == null)
        {
            UnityEngine.Debug.Log("Button_Leave is null!");
        }
        m_Label_GuildName = FindUIObject("Label_GuildName") as IXUILabel;
        if (m_Label_GuildName == null)
        {
            UnityEngine.Debug.Log("Label_GuildName is null!");
        }
        m_Label_Rank = FindUIObject("Label_Rank") as IXUILabel;
        if (m_Label_Rank == null)
        {
            UnityEngine.Debug.Log("Label_Rank is null!");
        }
        m_Label_Info = FindUIObject("Label_Info") as IXUILabel;
        if (m_Label_Info == null)
        {
            UnityEngine.Debug.Log("Label_Info is null!");
        }
        m_Sprite_Ranking = FindUIObject("Sprite_Ranking") as IXUISprite;
        if (m_Sprite_Ranking == null)
        {
            UnityEngine.Debug.Log("Sprite_Ranking is null!");
        }
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields that are still null are replaced, each with a warning naming the panel and the
    /// control. The replacement is fetched from UIManager by type name (button, label or sprite) to
    /// match the field's interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Leave == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCelebrate : Button_Leave------ is null. ");
            m_Button_Leave = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_GuildName == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCelebrate : Label_GuildName------ is null. ");
            m_Label_GuildName = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Rank == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCelebrate : Label_Rank------ is null. ");
            m_Label_Rank = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Info == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCelebrate : Label_Info------ is null. ");
            m_Label_Info = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Sprite_Ranking == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleCelebrate : Sprite_Ranking------ is null. ");
            m_Sprite_Ranking = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
