/*
 * Resolves the guild ranking screen's close, left and right buttons, the member list under
 * Group_Clause and the Label_Num label into typed fields. Init logs each element it cannot find.
 * When the UI manager's ProtectionEnabled flag is set, HandleNullException fills the remaining
 * null fields with generic components from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

public class DlgGuildRankBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUIList m_List_GuildMember;
    public IXUILabel m_Label_Num;

	public override void Init()
	{
        base.Init();

        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null) { Debug.Log("Button_Close is null!");}
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (m_Button_Left == null) { Debug.Log("Button_Left is null!");}
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (m_Button_Right == null) { Debug.Log("Button_Right is null!");}
        m_List_GuildMember = FindUIObject("Group_Clause/List_GuildMember") as IXUIList;
        if (m_List_GuildMember == null) { Debug.Log("List_GuildMember is null!");}
        // The path is matched exactly as written, so if the label sits anywhere other than under
        // XXX_MainFrame, the field stays null.
        m_Label_Num = FindUIObject("XXX_MainFrame/Label_Num") as IXUILabel;
        if (m_Label_Num == null) { Debug.Log("Label_Num is null!");}

        // Fallbacks apply only after all five lookups have run, and only when protection is on.
        // Otherwise missing elements stay null for the code that reads these fields.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
	}

    /// <summary>
    /// Each null field gets a warning and an object from the UI manager's GetComponent, looked up
    /// by type name. The three buttons use XUIButton, the member list uses XUIList and Label_Num
    /// uses XUILabel.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildRank : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildRank : Button_Left------ is null. ");
            m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildRank : Button_Right------ is null. ");
            m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_GuildMember == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildRank : List_GuildMember------ is null. ");
            m_List_GuildMember = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Label_Num == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildRank : Label_Num------ is null. ");
            m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
