/*
 * Binds the point reward panel's widgets to fields during Init: a background sprite, two labels,
 * three award lists and a close button. Each widget is found by its path and logged if absent.
 * With the UI manager's protection switch on, HandleNullException then replaces each missing
 * widget with a component the UI manager supplies by type name, so code that uses these fields
 * after Init gets no null reference when the layout lacks one. The fields match the rank reward
 * panel's apart from the third list.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgGuildBattlePointAwardBehaviour : XUIPanel
{
    public IXUISprite m_Sprite_BG_03 = null;
    public IXUILabel m_Label_AwardG = null;
    public IXUILabel m_Label_IonfoEx = null;
    public IXUIList m_List_AwardItem_01 = null;
    public IXUIList m_List_AwardItem_02 = null;
    public IXUIList m_List_AwardItem_03 = null;
    public IXUIButton m_Button_Close = null;

    public override void Init()
    {
        base.Init();
        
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
        // The third list sits under its own group node like the first two; a layout with only two
        // award groups leaves this field null and logs it.
        m_List_AwardItem_03 = FindUIObject("Group_Award3/List_AwardItem_03") as IXUIList;
        if (m_List_AwardItem_03 == null)
        {
            Debug.Log("List_AwardItem_03 is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
    
        // HandleNullException runs only after every lookup is done, so it sees all the widgets
        // that were not found; with protection off they are only logged at Debug.Log level.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each check follows the same pattern: a warning that names the dialog and the widget, then a
    /// replacement from UIManager.GetComponent using the type name that matches the field. Fields
    /// already bound are left alone. A replacement that does not implement the field's interface
    /// leaves the field null after the as cast.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Sprite_BG_03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : Sprite_BG_03------ is null. ");
            m_Sprite_BG_03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Label_AwardG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : Label_AwardG------ is null. ");
            m_Label_AwardG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_IonfoEx == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : Label_IonfoEx------ is null. ");
            m_Label_IonfoEx = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_AwardItem_01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : List_AwardItem_01------ is null. ");
            m_List_AwardItem_01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_List_AwardItem_02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : List_AwardItem_02------ is null. ");
            m_List_AwardItem_02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_List_AwardItem_03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : List_AwardItem_03------ is null. ");
            m_List_AwardItem_03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePointAward : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
    }
}
