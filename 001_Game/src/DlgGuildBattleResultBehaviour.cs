/*
 * Declares and binds the widgets of the guild-battle result panel: a leave button, paired labels
 * for battle points, time, HP and total points, a countdown, a title, and win/lose groups. Init
 * looks up each widget by its path in the loaded UI and logs any that are missing. When the UI
 * manager's protection flag is set, HandleNullException then fills each still-null field with a
 * spare component from the UI manager. This lets later code that writes to these fields run
 * without null checks, even when the UI asset and this code disagree.
 */
using Game;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;

public class DlgGuildBattleResultBehaviour : XUIPanel
{
    /// <summary>
    /// Public so dialog logic can fill them in. Each field is null until Init runs, and may still
    /// be null afterwards unless protection substitutes a component.
    /// </summary>
    public IXUIButton m_Button_Leave;
    public IXUILabel m_Label_BattlePoint;
    public IXUILabel m_Label_Time;
    public IXUILabel m_Label_Time1;
    public IXUILabel m_Label_BattlePoint1;
    public IXUILabel m_Label_Hp;
    public IXUILabel m_Label_AllPoint;
    public IXUILabel m_Label_Hp1;
    public IXUILabel m_Label_AllPoint1;
    public IXUILabel m_Label_CountDown;
    public IXUILabel m_Label_Title;
    public IXUIGroup m_Groud_Lose;
    public IXUIGroup m_Groud_Win;
    /// <summary>
    /// Calls base.Init first so FindUIObject can resolve paths against the panel before any lookup
    /// happens.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Leave = FindUIObject("Button_Leave") as IXUIButton;
        if(m_Button_Leave == null)
        {
            UnityEngine.Debug.Log("Button_Leave is null!");
        }
        
        // Paths prefixed with Groud_ResultMe are resolved inside that child group. A renamed or
        // moved node in the UI asset makes the cast yield null, which is only logged here.
        m_Label_BattlePoint = FindUIObject("Groud_ResultMe/Label_BattlePoint") as IXUILabel;
        if(m_Label_BattlePoint == null)
        {
            UnityEngine.Debug.Log("Label_BattlePoint is null!");
        }
        
        m_Label_Time = FindUIObject("Groud_ResultMe/Label_Time") as IXUILabel;
        if(m_Label_Time == null)
        {
            UnityEngine.Debug.Log("Label_Time is null!");
        }
        
        m_Label_Time1 = FindUIObject("Groud_ResultMe/Label_Time1") as IXUILabel;
        if(m_Label_Time1 == null)
        {
            UnityEngine.Debug.Log("Label_Time1 is null!");
        }
        
        m_Label_BattlePoint1 = FindUIObject("Groud_ResultMe/Label_BattlePoint1") as IXUILabel;
        if(m_Label_BattlePoint1 == null)
        {
            UnityEngine.Debug.Log("Label_BattlePoint1 is null!");
        }
        
        m_Label_Hp = FindUIObject("Groud_ResultMe/Label_Hp") as IXUILabel;
        if(m_Label_Hp == null)
        {
            UnityEngine.Debug.Log("Label_Hp is null!");
        }
        
        m_Label_AllPoint = FindUIObject("Groud_ResultMe/Label_AllPoint") as IXUILabel;
        if(m_Label_AllPoint == null)
        {
            UnityEngine.Debug.Log("Label_AllPoint is null!");
        }
        
        m_Label_Hp1 = FindUIObject("Groud_ResultMe/Label_Hp1") as IXUILabel;
        if(m_Label_Hp1 == null)
        {
            UnityEngine.Debug.Log("Label_Hp1 is null!");
        }
        
        m_Label_AllPoint1 = FindUIObject("Groud_ResultMe/Label_AllPoint1") as IXUILabel;
        if(m_Label_AllPoint1 == null)
        {
            UnityEngine.Debug.Log("Label_AllPoint1 is null!");
        }
        
        // The countdown and title sit directly under the panel root, unlike the per-player result
        // labels above.
        m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
        if(m_Label_CountDown == null)
        {
            UnityEngine.Debug.Log("Label_CountDown is null!");
        }
        
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if(m_Label_Title == null)
        {
            UnityEngine.Debug.Log("Label_Title is null!");
        }
        
        // The win and lose groups are separate objects under the same result group. Which one is
        // shown is left to the code that fills this panel.
        m_Groud_Lose = FindUIObject("Groud_ResultMe/Groud_Lose") as IXUIGroup;
        if(m_Groud_Lose == null)
        {
            UnityEngine.Debug.Log("Groud_Lose is null!");
        }
        
        m_Groud_Win = FindUIObject("Groud_ResultMe/Groud_Win") as IXUIGroup;
        if(m_Groud_Win == null)
        {
            UnityEngine.Debug.Log("Groud_Win is null!");
        }
        
        // Runs only after every lookup above. Otherwise fields would be replaced before
        // FindUIObject had a chance to bind the real widgets.
        if(Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Public, but it only replaces fields that are still null, so calling it again after Init
    /// changes nothing that was already bound. It warns with the dialog and widget name so the
    /// mismatched asset can be found.
    /// </summary>
    public void HandleNullException()
    {
        if(m_Button_Leave == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Button_Leave------ is null. ");
            // Takes a component from the UI manager by type name. Writes to the button then land
            // on that object instead of throwing.
            m_Button_Leave = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        
        if(m_Label_BattlePoint == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_BattlePoint------ is null. ");
            // The same fallback type string is used for every label field below. All missing
            // labels therefore get whatever the UI manager returns for "XUILabel".
            m_Label_BattlePoint = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_Time == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_Time------ is null. ");
            m_Label_Time = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_Time1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_Time1------ is null. ");
            m_Label_Time1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_BattlePoint1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_BattlePoint1------ is null. ");
            m_Label_BattlePoint1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_Hp == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_Hp------ is null. ");
            m_Label_Hp = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_AllPoint == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_AllPoint------ is null. ");
            m_Label_AllPoint = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_Hp1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_Hp1------ is null. ");
            m_Label_Hp1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_AllPoint1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_AllPoint1------ is null. ");
            m_Label_AllPoint1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_CountDown == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_CountDown------ is null. ");
            m_Label_CountDown = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Label_Title == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Label_Title------ is null. ");
            m_Label_Title = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        
        if(m_Groud_Lose == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Groud_Lose------ is null. ");
            // Groups fall back by the "XUIGroup" type name, matching the declared IXUIGroup field
            // type.
            m_Groud_Lose = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        
        if(m_Groud_Win == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleResult : Groud_Win------ is null. ");
            m_Groud_Win = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        
    }
}
