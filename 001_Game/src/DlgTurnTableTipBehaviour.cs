/*
 * Binds the tip panel's content and title labels by widget name and logs any that are missing.
 * When UIManager's ProtectionEnabled is set, HandleNullException replaces each missing label with
 * the XUILabel component fetched from UIManager, so these fields hold an object instead of null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgTurnTableTipBehaviour : XUIPanel
{
    public IXUILabel m_Label_Content;
    public IXUILabel m_Label_Title;

    public override void Init()
    {
        base.Init();
        m_Label_Content = FindUIObject("Label_Content") as IXUILabel;
        if (m_Label_Content == null)
        {
            Debug.Log("Label_Content is null!");
        }
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if (m_Label_Title == null)
        {
            Debug.Log("Label_Title is null!");
        }

        // Runs after both lookups, so it replaces only fields that are still null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Label_Content == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTableTip : Label_Content------ is null. ");
            m_Label_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTableTip : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
