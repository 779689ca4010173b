/*
 * Binds the matching screen's labels and head pictures to objects found by path in the loaded
 * panel, and logs any that are missing. When UIManager's ProtectionEnabled is set,
 * HandleNullException then gives each missing field a component of the same type from UIManager,
 * with a warning, so later calls on the field do not hit null. Init must run before any field is
 * used. Without protection, a missing object leaves its field null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgGuildBattleMatchingBehaviour : XUIPanel
{
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Name1;
    public IXUILabel m_Label_Rule;
    public IXUILabel m_Label_Count;
    public IXUILabel m_Label_Matching;
    public IXUIPicture m_Text_Head;
    public IXUIPicture m_Text_Head1;
    public override void Init()
    {
        base.Init();
        // Paths are relative to the panel, and Group_Me and Group_Vs each hold a name label and a
        // head picture. The as cast gives null both when the path is missing and when the object
        // is of another type, and both cases are reported the same way.
        m_Label_Name = (FindUIObject("Group_Me/Label_Name") as Game.UI.UICommon.IXUILabel);
        if (m_Label_Name == null)
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }
        m_Label_Name1 = (FindUIObject("Group_Vs/Label_Name1") as Game.UI.UICommon.IXUILabel);
        if (m_Label_Name1 == null)
        {
            UnityEngine.Debug.Log("Label_Name1 is null!");
        }
        m_Label_Rule = (FindUIObject("Label_Rule") as Game.UI.UICommon.IXUILabel);
        if (m_Label_Rule == null)
        {
            UnityEngine.Debug.Log("Label_Rule is null!");
        }
        m_Label_Count = (FindUIObject("Label_Count") as Game.UI.UICommon.IXUILabel);
        if (m_Label_Count == null)
        {
            UnityEngine.Debug.Log("Label_Count is null!");
        }
        m_Label_Matching = (FindUIObject("Label_Matching") as Game.UI.UICommon.IXUILabel);
        if (m_Label_Matching == null)
        {
            UnityEngine.Debug.Log("Label_Matching is null!");
        }
        m_Text_Head = (FindUIObject("Group_Me/Text_Head") as Game.UI.UICommon.IXUIPicture);
        if (m_Text_Head == null)
        {
            UnityEngine.Debug.Log("Text_Head is null!");
        }
        m_Text_Head1 = (FindUIObject("Group_Vs/Text_Head1") as Game.UI.UICommon.IXUIPicture);
        if (m_Text_Head1 == null)
        {
            UnityEngine.Debug.Log("Text_Head1 is null!");
        }
        // Runs after all lookups, so every missing field is patched in one pass.
        if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Only null fields are replaced, so found ones stay untouched. Each substitute comes from
    /// UIManager.GetComponent, using the XUILabel or XUIPicture type name.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Label_Name == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Label_Name------ is null. ");
            m_Label_Name = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
        }
        if (m_Label_Name1 == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Label_Name1------ is null. ");
            m_Label_Name1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
        }
        if (m_Label_Rule == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Label_Rule------ is null. ");
            m_Label_Rule = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
        }
        if (m_Label_Count == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Label_Count------ is null. ");
            m_Label_Count = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
        }
        if (m_Label_Matching == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Label_Matching------ is null. ");
            m_Label_Matching = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
        }
        if (m_Text_Head == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Text_Head------ is null. ");
            m_Text_Head = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture);
        }
        if (m_Text_Head1 == null) 
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleMatching : Text_Head1------ is null. ");
            m_Text_Head1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture);
        }
    }
}
