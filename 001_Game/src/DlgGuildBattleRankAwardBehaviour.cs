/*
 * Binds the rank reward panel's widgets to fields when the panel initialises. Init finds each
 * widget by its path in the panel and logs any it cannot find. When the UI manager's protection
 * switch is on, HandleNullException then fills every field that is still null with a component the
 * UI manager gives out by type name. Code that uses these fields after Init then gets no null
 * reference even when the layout lacks a widget.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgGuildBattleRankAwardBehaviour : XUIPanel
{
    public IXUISprite m_Sprite_BG_03 = null;
    public IXUILabel m_Label_AwardG = null;
    public IXUILabel m_Label_IonfoEx = null;
    public IXUIList m_List_AwardItem_01 = null;
    public IXUIList m_List_AwardItem_02 = null;
    public IXUIButton m_Button_Close = null;

    public override void Init()
    {
        base.Init();
        
          // Paths are relative to this panel: the background and title label sit under the main
          // frame node, each award list sits under its own group node, and the info label and
          // close button are found by name alone.
          m_Sprite_BG_03 = FindUIObject("XXX_MainFrame/Sprite_BG_03") as IXUISprite;
        if (m_Sprite_BG_03 == null)
        {
            Debug.Log("Sprite_BG_03 is null!");
        }
        m_Label_AwardG = FindUIObject("XXX_MainFrame/Label_AwardG") as IXUILabel;
        if (m_Label_AwardG == null)
        {
            Debug.Log("Label_AwardG is null!");
        }
        m_Label_IonfoEx = FindUIObject("Label_IonfoEx") as IXUILabel;
        if (m_Label_IonfoEx == null)
        {
            Debug.Log("Label_IonfoEx is null!");
        }
        m_List_AwardItem_01 = FindUIObject("Group_Award1/List_AwardItem_01") as IXUIList;
        if (m_List_AwardItem_01 == null)
        {
            Debug.Log("List_AwardItem_01 is null!");
        }
        m_List_AwardItem_02 = FindUIObject("Group_Award2/List_AwardItem_02") as IXUIList;
        if (m_List_AwardItem_02 == null)
        {
            Debug.Log("List_AwardItem_02 is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
    
        // With protection off, a widget that was not found stays null, and every later use of that
        // field has to allow for null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields that are still null are touched, so widgets that were found are kept and a
    /// second call changes nothing. Each replacement is whatever UIManager.GetComponent returns for
    /// the matching type name; if that does not implement the field's interface, the as cast leaves
    /// the field null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Sprite_BG_03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Sprite_BG_03------ is null. ");
            m_Sprite_BG_03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Label_AwardG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Label_AwardG------ is null. ");
            m_Label_AwardG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_IonfoEx == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Label_IonfoEx------ is null. ");
            m_Label_IonfoEx = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_AwardItem_01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : List_AwardItem_01------ is null. ");
            m_List_AwardItem_01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_List_AwardItem_02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : List_AwardItem_02------ is null. ");
            m_List_AwardItem_02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleRankAward : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
    }
}
