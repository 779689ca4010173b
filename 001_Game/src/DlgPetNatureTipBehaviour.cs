/*
 * Binds the nature tooltip's close button, current and next nature labels, and nature list by name
 * during Init, logging each one the UI lacks. In the factory's test mode, HandleNullException
 * swaps every still-null field for a generic widget of the same kind. DlgPetNatureTip can then
 * register its close handler and set texts without hitting null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetNatureTipBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Nature;
    public IXUILabel m_Label_Nature_Next;
    public IXUIList m_List_Nature;

    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Label_Nature = FindUIObject("Label_Nature") as IXUILabel;
        if (null == m_Label_Nature)
        {
            Debug.Log("Label_Nature is null!");
        }
        m_Label_Nature_Next = FindUIObject("Label_Nature_Next") as IXUILabel;
        if (null == m_Label_Nature_Next)
        {
            Debug.Log("Label_Nature_Next is null!");
        }
        m_List_Nature = FindUIObject("List_Nature") as IXUIList;
        if (null == m_List_Nature)
        {
            Debug.Log("List_Nature is null!");
        }
        // Outside test mode, missing widgets stay null after the log line.
        if(ServiceLocator<UIFactory>.GetInstance().IsTestMode())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Each null field gets a fresh factory object of its own widget kind and a warning naming the
    /// widget. Fields that were found are kept.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetNatureTip : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIButton") as IXUIButton;
        }
        if (null == m_Label_Nature)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetNatureTip : Label_Nature------ is null. ");
            m_Label_Nature = ServiceLocator<UIFactory>.GetInstance().GetObject("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Nature_Next)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetNatureTip : Label_Nature_Next------ is null. ");
            m_Label_Nature_Next = ServiceLocator<UIFactory>.GetInstance().GetObject("XUILabel") as IXUILabel;
        }
        if (null == m_List_Nature)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetNatureTip : List_Nature------ is null. ");
            m_List_Nature = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIList") as IXUIList;
        }
    }
}
