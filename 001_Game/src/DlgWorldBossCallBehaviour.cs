/*
 * Binds the world-boss call panel's widgets to fields by looking up fixed paths in the loaded UI
 * hierarchy: one message group, its background sprite and two text labels. Init resolves every
 * path once and logs each lookup that comes back null. When UIManager has protection enabled,
 * HandleNullException then fills any field that is still null with a component UIManager hands out
 * for that widget type.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

public class DlgWorldBossCallBehaviour : XUIPanel
{
    public IXUIGroup m_Message1;
    public IXUISprite m_SlicedSprite_BG;
    public IXUILabel m_Label_TowerAwardInfo;
    public IXUILabel m_Label_TowerAwardInfo2;

    public override void Init()
    {
        base.Init();
        // The paths are relative to this panel, so renaming or moving a node in the UI resource
        // leaves the matching field null.
        m_Message1 = FindUIObject("Message1") as IXUIGroup;
        if (m_Message1 == null)
        {
            Debug.Log("Message1 is null!");
        }
        m_SlicedSprite_BG = FindUIObject("Message1/Group_Scale/SlicedSprite_BG") as IXUISprite;
        if (m_SlicedSprite_BG == null)
        {
            Debug.Log("SlicedSprite_BG is null!");
        }
        m_Label_TowerAwardInfo = FindUIObject("Message1/Label_TowerAwardInfo") as IXUILabel;
        if (m_Label_TowerAwardInfo == null)
        {
            Debug.Log("Label_TowerAwardInfo is null!");
        }
        m_Label_TowerAwardInfo2 = FindUIObject("Message1/Label_TowerAwardInfo2") as IXUILabel;
        if (m_Label_TowerAwardInfo2 == null)
        {
            Debug.Log("Label_TowerAwardInfo2 is null!");
        }

        // This runs only after all four lookups, so it sees the complete set of fields that failed
        // to bind.
        if (Singleton<UIManager>.singleton.ProtectionEnabled) HandleNullException();
    }

    /// <summary>
    /// Each null field gets a warning naming the dialog and widget, then takes whatever
    /// UIManager.GetComponent returns for the type name. Code that later uses the field then gets
    /// that object rather than a null reference.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Message1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossCall : Message1------ is null. ");
            m_Message1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if (m_SlicedSprite_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossCall : SlicedSprite_BG------ is null. ");
            m_SlicedSprite_BG = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if (m_Label_TowerAwardInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossCall : Label_TowerAwardInfo------ is null. ");
            m_Label_TowerAwardInfo = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if (m_Label_TowerAwardInfo2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossCall : Label_TowerAwardInfo2------ is null. ");
            m_Label_TowerAwardInfo2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
} // class DlgWorldBossCallBehaviour
