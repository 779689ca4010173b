/*
 * Binds the DlgChapterAward dialog's fields to its UI objects by path. These are a close button, a
 * claim button with its caption label nested under it, a title label, and the item list that holds
 * the reward slots. Init logs each path it cannot resolve to the expected type. With UIManager
 * protection on, HandleNullException fills every field that is still null with a component of the
 * same type name from UIManager. DlgChapterAward reads these fields in its Init, RegisterEvent and
 * refresh, so this Init must complete first.
 */
using Game;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Misc=Game.Common.Misc;

public class DlgChapterAwardBehaviour : Game.UI.UICommon.XUIPanel 
{
    // Auto-generated code
    public Game.UI.UICommon.IXUIButton m_Button_Close; 
    public Game.UI.UICommon.IXUIButton m_Button_Get; 
    public Game.UI.UICommon.IXUILabel m_Label_Get; 
    public Game.UI.UICommon.IXUILabel m_Label_Title; 
    public Game.UI.UICommon.IXUIList m_Group_Item; 
    
    public override void Init()
    {
        base.Init();
       
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Get = FindUIObject("Button_Get") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Get == null)
        {
            Debug.Log("Button_Get is null!");
        }
        // The caption is looked up under Button_Get, so DlgChapterAward changes the claim text
        // through this label rather than through the button.
        m_Label_Get = FindUIObject("Button_Get/Label_Get") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Get == null)
        {
            Debug.Log("Label_Get is null!");
        }
        m_Label_Title = FindUIObject("Label_Title") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Title == null)
        {
            Debug.Log("Label_Title is null!");
        }
        // Bound as a list so DlgChapterAward can take its first four entries with GetItemByIndex
        // and register a click handler on the whole list.
        m_Group_Item = FindUIObject("Group_Item") as Game.UI.UICommon.IXUIList;
        if (m_Group_Item == null)
        {
            Debug.Log("Group_Item is null!");
        }
        if ( Game.UIManager.singleton.ProtectionEnabled )
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields left null by Init are replaced, each after a warning that names this dialog and
    /// the control. A field stays null if UIManager returns nothing that casts to its interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChapterAward : Button_Close------ is null. ");
            m_Button_Close = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Get == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChapterAward : Button_Get------ is null. ");
            m_Button_Get = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Get == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChapterAward : Label_Get------ is null. ");
            m_Label_Get = Game.UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChapterAward : Label_Title------ is null. ");
            m_Label_Title = Game.UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Group_Item == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChapterAward : Group_Item------ is null. ");
            m_Group_Item = Game.UIManager.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
    }
}
