/*
 * Binds the enter dialog's close and OK buttons, a tip background sprite, the MainMenu group, and
 * the two side check boxes with their labels, all by path relative to the panel. Each failed
 * lookup is logged by name. When the UI factory's run-time check is on, HandleNullException then
 * gives every null field a created object of the same control kind. DlgGuildBattleEnter registers
 * handlers on the buttons and check boxes and sets the boxes' checked state.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBattleEnterBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_OK;
    public IXUISprite m_Sprite_Tip_BG;
    public IXUIGroup m_MainMenu;
    public IXUICheckBox m_Checkbox_Side1;
    public IXUICheckBox m_Checkbox_Side2;
    public IXUILabel m_Label_Side1;
    public IXUILabel m_Label_Side2;

    override public void Init()
    {
        base.Init();

        /// internal properties Button_Close
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        /// internal properties Button_OK
        m_Button_OK = FindUIObject("Button_OK") as IXUIButton;
        if (m_Button_OK == null)
        {
            Debug.Log("Button_OK is null!");
        }
        /// internal properties Sprite_Tip_BG
        m_Sprite_Tip_BG = FindUIObject("XXX_284/Sprite_Tip_BG") as IXUISprite;
        if (m_Sprite_Tip_BG == null)
        {
            Debug.Log("Sprite_Tip_BG is null!");
        }
        /// internal properties MainMenu
        m_MainMenu = FindUIObject("MainMenu") as IXUIGroup;
        if (m_MainMenu == null)
        {
            Debug.Log("MainMenu is null!");
        }
        /// internal properties Checkbox_Side1
        m_Checkbox_Side1 = FindUIObject("MainMenu/Checkbox_Side1") as IXUICheckBox;
        if (m_Checkbox_Side1 == null)
        {
            Debug.Log("Checkbox_Side1 is null!");
        }
        /// internal properties Checkbox_Side2
        m_Checkbox_Side2 = FindUIObject("MainMenu/Checkbox_Side2") as IXUICheckBox;
        if (m_Checkbox_Side2 == null)
        {
            Debug.Log("Checkbox_Side2 is null!");
        }
        /// internal properties Label_Side1
        m_Label_Side1 = FindUIObject("MainMenu/Checkbox_Side1/Label_Side1") as IXUILabel;
        if (m_Label_Side1 == null)
        {
            Debug.Log("Label_Side1 is null!");
        }
        /// internal properties Label_Side2
        m_Label_Side2 = FindUIObject("MainMenu/Checkbox_Side2/Label_Side2") as IXUILabel;
        if (m_Label_Side2 == null)
        {
            Debug.Log("Label_Side2 is null!");
        }

        // Placeholders are created only after all eight lookups, so Init logs each missing control
        // before HandleNullException warns about it.
        if (ServiceLocator<UIFactory>.GetInstance().RunTimeCheckState())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only fields that are still null. Controls found in the layout keep their bindings.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Button_Close------ is null. ");
            m_Button_Close  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_Button_OK == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Button_OK------ is null. ");
            m_Button_OK  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_Sprite_Tip_BG == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Sprite_Tip_BG------ is null. ");
            m_Sprite_Tip_BG  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUISprite")      as IXUISprite;
        }
        if (m_MainMenu == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : MainMenu------ is null. ");
            m_MainMenu = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIGroup") as IXUIGroup;
        }
        if (m_Checkbox_Side1 == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Checkbox_Side1------ is null. ");
            // A placeholder check box uses the XUICheckBox kind. The dialog can then register its
            // handler and set bChecked on it even when the layout lacks the box.
            m_Checkbox_Side1  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Side2 == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Checkbox_Side2------ is null. ");
            m_Checkbox_Side2  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (m_Label_Side1 == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Label_Side1------ is null. ");
            // The label placeholders are separate objects, so text set on them is not shown in the
            // layout.
            m_Label_Side1  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
        if (m_Label_Side2 == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleEnter : Label_Side2------ is null. ");
            m_Label_Side2  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
    }
}
