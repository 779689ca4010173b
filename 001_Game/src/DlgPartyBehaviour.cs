/*
 * Binds the party panel's widgets by path: close button, left and right page buttons, create and
 * refresh buttons under Group_Button, the team list under Group_Clause and the page-number label.
 * Init resolves each path once and logs any that does not match an object of the expected
 * interface. When UIManager protection is enabled, HandleNullException then replaces every field
 * that is still null with a component UIManager provides for that widget type, after logging a
 * warning that names the dialog and widget.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

public class DlgPartyBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUIButton m_Button_Create;
    public IXUIButton m_Button_Refresh;
    public IXUIList m_List_Team;
    public IXUILabel m_Label_Num;

    /// <summary>
    /// The as casts leave a field null both when the path is absent and when the object there does
    /// not implement the expected interface, and both cases are logged in the same way.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }
        m_Button_Create = FindUIObject("Group_Button/Button_Create") as IXUIButton;
        if (m_Button_Create == null)
        {
            Debug.Log("Button_Create is null!");
        }
        m_Button_Refresh = FindUIObject("Group_Button/Button_Refresh") as IXUIButton;
        if (m_Button_Refresh == null)
        {
            Debug.Log("Button_Refresh is null!");
        }
        m_List_Team = FindUIObject("Group_Clause/List_Team") as IXUIList;
        if (m_List_Team == null)
        {
            Debug.Log("List_Team is null!");
        }
        // The label is looked up under XXX_MainFrame, not directly under the panel root like the
        // close and page buttons.
        m_Label_Num = FindUIObject("XXX_MainFrame/Label_Num") as IXUILabel;
        if (m_Label_Num == null)
        {
            Debug.Log("Label_Num is null!");
        }

        // This runs after all seven lookups, so every field that failed to bind is handled in a
        // single pass.
        if (Singleton<UIManager>.singleton.ProtectionEnabled) HandleNullException();
    }

    /// <summary>
    /// Each field is checked on its own, so a single missing widget does not affect the fields that
    /// did bind. All buttons share the XUIButton type name, and the list and label use XUIList and
    /// XUILabel.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Button_Left------ is null. ");
            m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Button_Right------ is null. ");
            m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Create == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Button_Create------ is null. ");
            m_Button_Create = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Refresh == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Button_Refresh------ is null. ");
            m_Button_Refresh = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_List_Team == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : List_Team------ is null. ");
            m_List_Team = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }

        if (m_Label_Num == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgParty : Label_Num------ is null. ");
            m_Label_Num = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
} // class DlgPartyBehaviour
