/*
 * Binds the panel's two score labels by path under Anchor_TopRight and logs each lookup that
 * fails. When the UI factory reports backup resources in use, Init hands off to
 * HandleNullException, which warns and fills each still-null label from CreateUIJuestHold.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBattleInfoBehaviour : XUIPanel
{
    public IXUILabel m_Label_HighestScore;
    public IXUILabel m_Label_MyScore;

    public override void Init()
    {
        base.Init();

        m_Label_HighestScore = FindUIObject("Anchor_TopRight/Label_HighestScore") as IXUILabel;
        if (m_Label_HighestScore == null)
        {
            Debug.Log("Label_HighestScore is null!");
        }
        m_Label_MyScore = FindUIObject("Anchor_TopRight/Label_MyScore") as IXUILabel;
        if (m_Label_MyScore == null)
        {
            Debug.Log("Label_MyScore is null!");
        }
        // Runs after both lookups so the fallback sees their final results. Without backup
        // resources, missing labels stay null.
        if (ServiceLocator<UIFactory>.Get().IsUsingBackUp())
        {
            HandleNullException();
        }
    }
    public void HandleNullException()
    {
        // Only null fields are replaced, so a label found in Init is kept.
        if(m_Label_HighestScore == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleInfo : Label_HighestScore------ is null. ");
            m_Label_HighestScore = ServiceLocator<UIFactory>.Get().CreateUIJuestHold("XUILabel") as IXUILabel;
        }
        if (m_Label_MyScore == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleInfo : Label_MyScore------ is null. ");
            m_Label_MyScore = ServiceLocator<UIFactory>.Get().CreateUIJuestHold("XUILabel") as IXUILabel;
        }
    }
}
