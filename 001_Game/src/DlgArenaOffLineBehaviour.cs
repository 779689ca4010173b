/*
 * Binds the arena screen's controls. Init looks each one up by its path in the panel and logs any
 * that are missing. When the UI factory reports fallback enabled, HandleNullException fills every
 * still-null field with a newly instantiated control of the same kind. DlgArenaOffLine reads these
 * fields through GetBehaviour() and calls methods on them directly. So after Init, each field points
 * either at the panel's control or, with fallback on, at a factory-made one.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Field names match the lookup paths in Init with the m_ prefix added; Label_Time is the one
/// nested path, under Group_Time.
/// </summary>
public class DlgArenaOffLineBehaviour : XUIPanel
{
    /// <summary>
    /// Public so DlgArenaOffLine can reach them through GetBehaviour(). They are assigned in Init and,
    /// for those still null, in HandleNullException.
    /// </summary>
    public IXUIButton m_Button_Challenge;
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_GetAward;
    public IXUIButton m_Button_Add;
    public IXUIButton m_Button_Ranklist;
    public IXUIButton m_Button_Shop;
    public IXUIGroup m_Group_Time;
    public IXUILabel m_Label_Time;
    public IXUILabel m_Label_Number;
    public IXUILabel m_Label_Score;
    public IXUILabel m_Label_PlayerRank;
    public IXUIList m_List_Role;
    public IXUIList m_List_WinInfo;


    /// <summary>
    /// Each lookup casts with as, so a control that exists but has another type also ends up null
    /// and is logged the same way as a missing one.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Challenge = FindUIObject("Button_Challenge") as IXUIButton;
        if (m_Button_Challenge == null)
        {
            Debug.Log("Button_Challenge is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_GetAward = FindUIObject("Button_GetAward") as IXUIButton;
        if (m_Button_GetAward == null)
        {
            Debug.Log("Button_GetAward is null!");
        }
        m_Button_Add = FindUIObject("Button_Add") as IXUIButton;
        if (m_Button_Add == null)
        {
            Debug.Log("Button_Add is null!");
        }
        m_Button_Ranklist = FindUIObject("Button_Ranklist") as IXUIButton;
        if (m_Button_Ranklist == null)
        {
            Debug.Log("Button_Ranklist is null!");
        }
        m_Button_Shop = FindUIObject("Button_Shop") as IXUIButton;
        if (m_Button_Shop == null)
        {
            Debug.Log("Button_Shop is null!");
        }
        m_Group_Time = FindUIObject("Group_Time") as IXUIGroup;
        if (m_Group_Time == null)
        {
            Debug.Log("Group_Time is null!");
        }
        // Looked up by nested path, so only a Label_Time inside Group_Time is found.
        m_Label_Time = FindUIObject("Group_Time/Label_Time") as IXUILabel;
        if (m_Label_Time == null)
        {
            Debug.Log("Label_Time is null!");
        }
        m_Label_Number = FindUIObject("Label_Number") as IXUILabel;
        if (m_Label_Number == null)
        {
            Debug.Log("Label_Number is null!");
        }
        m_Label_Score = FindUIObject("Label_Score") as IXUILabel;
        if (m_Label_Score == null)
        {
            Debug.Log("Label_Score is null!");
        }
        m_Label_PlayerRank = FindUIObject("Label_PlayerRank") as IXUILabel;
        if (m_Label_PlayerRank == null)
        {
            Debug.Log("Label_PlayerRank is null!");
        }
        m_List_Role = FindUIObject("List_Role") as IXUIList;
        if (m_List_Role == null)
        {
            Debug.Log("List_Role is null!");
        }
        m_List_WinInfo = FindUIObject("List_WinInfo") as IXUIList;
        if (m_List_WinInfo == null)
        {
            Debug.Log("List_WinInfo is null!");
        }

        // With fallback off, missing controls remain null after Init.
        if (ServiceLocator<UIFactory>.Get().IsFallbackEnabled())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Checks each field again and replaces a null one with a control created by the factory from
    /// the matching type name, logging a warning that names the field. Fields already found by Init
    /// are left untouched. Replacements are also cast with as, so a resource of another type would
    /// leave the field null.
    /// </summary>
    public void HandleNullException()
    {
        
        if (m_Button_Challenge == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_Challenge------ is null. ");
            m_Button_Challenge = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Button_GetAward == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_GetAward------ is null. ");
            m_Button_GetAward = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Button_Add == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_Add------ is null. ");
            m_Button_Add = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Button_Ranklist == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_Ranklist------ is null. ");
            m_Button_Ranklist = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Button_Shop == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Button_Shop------ is null. ");
            m_Button_Shop = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIButton") as IXUIButton;
        }
        
        if (m_Group_Time == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Group_Time------ is null. ");
            m_Group_Time = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIGroup") as IXUIGroup;
        }
        
        if (m_Label_Time == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Label_Time------ is null. ");
            m_Label_Time = ServiceLocator<UIFactory>.Get().InstantiateRes("XUILabel") as IXUILabel;
        }
        
        if (m_Label_Number == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Label_Number------ is null. ");
            m_Label_Number = ServiceLocator<UIFactory>.Get().InstantiateRes("XUILabel") as IXUILabel;
        }
        
        if (m_Label_Score == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Label_Score------ is null. ");
            m_Label_Score = ServiceLocator<UIFactory>.Get().InstantiateRes("XUILabel") as IXUILabel;
        }
        
        if (m_Label_PlayerRank == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : Label_PlayerRank------ is null. ");
            m_Label_PlayerRank = ServiceLocator<UIFactory>.Get().InstantiateRes("XUILabel") as IXUILabel;
        }
        
        if (m_List_Role == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : List_Role------ is null. ");
            m_List_Role = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIList") as IXUIList;
        }
        
        if (m_List_WinInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLine : List_WinInfo------ is null. ");
            m_List_WinInfo = ServiceLocator<UIFactory>.Get().InstantiateRes("XUIList") as IXUIList;
        }
        
    }
}
