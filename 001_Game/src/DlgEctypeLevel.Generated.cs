/*
 * Binds the fields of the DlgEctypeLevel dialog to its UI objects. These are a close button, four
 * level buttons, two labels under Group_Label, and an overlay group nested inside each level
 * button. Each lookup is a path relative to the panel, and a miss is only logged, so the dialog
 * code must not rely on any field until Init has run. When UIManager protection is on,
 * HandleNullException then replaces every field that is still null with a component fetched from
 * UIManager by type name.
 */
using Game;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Misc=Game.Common.Misc;

public class DlgEctypeLevelBehaviour : Game.UI.UICommon.XUIPanel 
{
    // Auto-generated code
    public Game.UI.UICommon.IXUIButton m_Button_Close; 
    /// <summary>
    /// Level buttons are numbered 02 to 05, and each one has a matching m_Group_Over field that
    /// sits inside it in the hierarchy.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Level02; 
    public Game.UI.UICommon.IXUIButton m_Level03; 
    public Game.UI.UICommon.IXUIButton m_Level04; 
    public Game.UI.UICommon.IXUIButton m_Level05; 
    /// <summary>
    /// Both labels live under Group_Label, so moving either label out of that group breaks its
    /// lookup.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Need; 
    public Game.UI.UICommon.IXUILabel m_Label_Criteria; 
    public Game.UI.UICommon.IXUIGroup m_Group_Over02; 
    public Game.UI.UICommon.IXUIGroup m_Group_Over03; 
    public Game.UI.UICommon.IXUIGroup m_Group_Over04; 
    public Game.UI.UICommon.IXUIGroup m_Group_Over05; 
    
    public override void Init()
    {
        base.Init();
       
        // The as cast yields null both when nothing exists at the path and when the object found
        // is not a button, so this log covers either case.
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Level02 = FindUIObject("Level02") as Game.UI.UICommon.IXUIButton;
        if (m_Level02 == null)
        {
            Debug.Log("Level02 is null!");
        }
        m_Level03 = FindUIObject("Level03") as Game.UI.UICommon.IXUIButton;
        if (m_Level03 == null)
        {
            Debug.Log("Level03 is null!");
        }
        m_Level04 = FindUIObject("Level04") as Game.UI.UICommon.IXUIButton;
        if (m_Level04 == null)
        {
            Debug.Log("Level04 is null!");
        }
        m_Level05 = FindUIObject("Level05") as Game.UI.UICommon.IXUIButton;
        if (m_Level05 == null)
        {
            Debug.Log("Level05 is null!");
        }
        m_Label_Need = FindUIObject("Group_Label/Label_Need") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Need == null)
        {
            Debug.Log("Label_Need is null!");
        }
        m_Label_Criteria = FindUIObject("Group_Label/Label_Criteria") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Criteria == null)
        {
            Debug.Log("Label_Criteria is null!");
        }
        // Overlay groups are looked up beneath their level buttons, so renaming or moving a level
        // button in the layout breaks both the button and the group lookup.
        m_Group_Over02 = FindUIObject("Level02/Group_Over02") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Over02 == null)
        {
            Debug.Log("Group_Over02 is null!");
        }
        m_Group_Over03 = FindUIObject("Level03/Group_Over03") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Over03 == null)
        {
            Debug.Log("Group_Over03 is null!");
        }
        m_Group_Over04 = FindUIObject("Level04/Group_Over04") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Over04 == null)
        {
            Debug.Log("Group_Over04 is null!");
        }
        m_Group_Over05 = FindUIObject("Level05/Group_Over05") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Over05 == null)
        {
            Debug.Log("Group_Over05 is null!");
        }
        // Called only after every lookup has run, so it sees the final set of misses.
        if ( Game.UIManager.singleton.ProtectionEnabled )
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// For each null field it writes a warning naming the dialog and the control, then assigns
    /// whatever UIManager returns for the matching type name: XUIButton, XUILabel or XUIGroup.
    /// Fields that were found are left untouched. If the returned object does not cast to the
    /// field's interface, the field stays null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Button_Close------ is null. ");
            m_Button_Close = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Level02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Level02------ is null. ");
            m_Level02 = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Level03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Level03------ is null. ");
            m_Level03 = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Level04 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Level04------ is null. ");
            m_Level04 = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Level05 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Level05------ is null. ");
            m_Level05 = Game.UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Need == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Label_Need------ is null. ");
            m_Label_Need = Game.UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Criteria == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Label_Criteria------ is null. ");
            m_Label_Criteria = Game.UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Group_Over02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Group_Over02------ is null. ");
            m_Group_Over02 = Game.UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Over03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Group_Over03------ is null. ");
            m_Group_Over03 = Game.UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Over04 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Group_Over04------ is null. ");
            m_Group_Over04 = Game.UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Over05 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeLevel : Group_Over05------ is null. ");
            m_Group_Over05 = Game.UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
    }
}
