/*
 * Binds the guild battle main panel's four buttons, its match list and the caption label inside
 * the apply button to typed fields by looking up child paths, logging each one that is absent. If
 * the UI factory's isNeedHandle flag is on, HandleNullException afterwards fills each still-null
 * field with a generic handler from the factory, so that DlgGuildBattleMain has an object behind
 * every field it registers clicks on or sets captions for.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

public class DlgGuildBattleMainBehaviour : XUIPanel
{
    public IXUIButton m_Button_WatchGame;
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Apply;
    public IXUIButton m_Button_SeeSignUp;
    /// <summary>
    /// Looked up under Panel. DlgGuildBattleMain reads items 0, 1 and 2 of this list as the three
    /// match rounds.
    /// </summary>
    public IXUIList m_List_Match;
    /// <summary>
    /// Nested inside Button_Apply, so its path starts with that button's name.
    /// </summary>
    public IXUILabel m_Label_Apply;

    public override void Init()
    {
        base.Init();
        m_Button_WatchGame = FindUIObject("Button_WatchGame") as IXUIButton;
        if (m_Button_WatchGame == null)
        {
            Debug.Log("Button_WatchGame is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Apply = FindUIObject("Button_Apply") as IXUIButton;
        if (m_Button_Apply == null)
        {
            Debug.Log("Button_Apply is null!");
        }
        m_Button_SeeSignUp = FindUIObject("Button_SeeSignUp") as IXUIButton;
        if (m_Button_SeeSignUp == null)
        {
            Debug.Log("Button_SeeSignUp is null!");
        }
        m_List_Match = FindUIObject("Panel/List_Match") as IXUIList;
        if (m_List_Match == null)
        {
            Debug.Log("List_Match is null!");
        }
        m_Label_Apply = FindUIObject("Button_Apply/Label_Apply") as IXUILabel;
        if (m_Label_Apply == null)
        {
            Debug.Log("Label_Apply is null!");
        }
        // When the flag is off, missing widgets stay null, and the dialog's RegisterEvent
        // dereferences them directly.
        if (ServiceLocator<UIFactory>.singleton.isNeedHandle)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced, and the factory key follows the field's interface type. Each
    /// warning names this dialog and the widget, so a prefab mismatch can be traced to the exact
    /// child.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_WatchGame == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : Button_WatchGame------ is null. ");
            m_Button_WatchGame = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_Apply == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : Button_Apply------ is null. ");
            m_Button_Apply = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_SeeSignUp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : Button_SeeSignUp------ is null. ");
            m_Button_SeeSignUp = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_List_Match == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : List_Match------ is null. ");
            m_List_Match = ServiceLocator<UIFactory>.singleton.GetHandler("XUIList") as IXUIList;
        }
        if (m_Label_Apply == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMain : Label_Apply------ is null. ");
            m_Label_Apply = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
    }
}
