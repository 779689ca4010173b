/*
 * Binds the battle-watch dialog's widgets. The player's guild name, remaining count and member
 * list sit under Anchor_TopLeft, and the opposing guild's under Anchor_TopRight. Each lookup logs
 * when nothing matching is found. When the UI factory reports NeedsFallback, HandleNullException
 * fills every null field with a placeholder of the matching kind, so OnRefresh can write to all of
 * them.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgGuildBattleWatchingBehaviour : XUIPanel
{
    /// <summary>
    /// Only the left anchor has its own field; the right side's widgets are reached through paths
    /// that start with Anchor_TopRight.
    /// </summary>
    public IXUIGroup m_Anchor_TopLeft;
    public IXUILabel m_Label_MyTeamName;
    public IXUILabel m_Label_MyTeamOverplus;
    public IXUILabel m_Label_EnemyTeamName;
    public IXUILabel m_Label_EnemyTeamOverplus;
    public IXUIList m_List_myteam;
    public IXUIList m_List_EnemyTeam;

    public override void Init()
    {
        base.Init();

        m_Anchor_TopLeft = FindUIObject("Anchor_TopLeft") as IXUIGroup;
        {
            if (m_Anchor_TopLeft == null)
            {
                Debug.Log("Anchor_TopLeft is null!");

            }
        }

        // Paths are relative to this panel, and all the My-prefixed widgets sit under
        // Anchor_TopLeft.
        m_Label_MyTeamName = FindUIObject("Anchor_TopLeft/Label_MyTeamName") as IXUILabel;
        {
            if (m_Label_MyTeamName == null)
            {
                Debug.Log("Label_MyTeamName is null!");

            }
        }

        m_Label_MyTeamOverplus = FindUIObject("Anchor_TopLeft/Label_MyTeamOverplus") as IXUILabel;
        {
            if (m_Label_MyTeamOverplus == null)
            {
                Debug.Log("Label_MyTeamOverplus is null!");

            }
        }

        // Anchor_TopRight has no field of its own, so an absent right anchor shows up only as
        // these right-side lookups failing.
        m_Label_EnemyTeamName = FindUIObject("Anchor_TopRight/Label_EnemyTeamName") as IXUILabel;
        {
            if (m_Label_EnemyTeamName == null)
            {
                Debug.Log("Label_EnemyTeamName is null!");

            }
        }

        m_Label_EnemyTeamOverplus = FindUIObject("Anchor_TopRight/Label_EnemyTeamOverplus") as IXUILabel;
        {
            if (m_Label_EnemyTeamOverplus == null)
            {
                Debug.Log("Label_EnemyTeamOverplus is null!");

            }
        }

        // The path segment List_myteam must match the node's name exactly, including its lowercase
        // part, or the lookup returns null.
        m_List_myteam = FindUIObject("Anchor_TopLeft/List_myteam") as IXUIList;
        {
            if (m_List_myteam == null)
            {
                Debug.Log("List_myteam is null!");

            }
        }

        m_List_EnemyTeam = FindUIObject("Anchor_TopRight/List_EnemyTeam") as IXUIList;
        {
            if (m_List_EnemyTeam == null)
            {
                Debug.Log("List_EnemyTeam is null!");

            }
        }

        // Runs after all seven lookups, so the fallback pass sees every result.
        if (ServiceLocator<UIFactory>.GetInstance().NeedsFallback())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only the fields still null. Each replacement logs a warning naming this dialog and
    /// widget, then asks the factory for a placeholder by type name.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Anchor_TopLeft == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : Anchor_TopLeft------ is null. ");
            m_Anchor_TopLeft = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as IXUIGroup;
        }

        if (m_Label_MyTeamName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : Label_MyTeamName------ is null. ");
            m_Label_MyTeamName = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_Label_MyTeamOverplus == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : Label_MyTeamOverplus------ is null. ");
            m_Label_MyTeamOverplus = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_Label_EnemyTeamName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : Label_EnemyTeamName------ is null. ");
            m_Label_EnemyTeamName = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_Label_EnemyTeamOverplus == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : Label_EnemyTeamOverplus------ is null. ");
            m_Label_EnemyTeamOverplus = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as IXUILabel;
        }

        if (m_List_myteam == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : List_myteam------ is null. ");
            // Without these list placeholders, the Clear calls at the start of OnRefresh's list
            // rebuild would throw on an absent list.
            m_List_myteam = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIList") as IXUIList;
        }

        if (m_List_EnemyTeam == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleWatching : List_EnemyTeam------ is null. ");
            m_List_EnemyTeam = ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIList") as IXUIList;
        }

    }
}
