/*
 * Binds the marriage main panel's close button and its five tab checkboxes to fields. DlgMarryMain
 * registers its handlers on these fields and checks or hides the checkboxes. Init looks each
 * control up by path and logs any that is missing or not of the expected type. When the UI
 * factory's CheckUIResourcesAndCode returns true, HandleNullException gives every remaining null
 * field a factory-created control instead.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMarryMainBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close; //!<-关闭
    public IXUICheckBox m_Checkbox_Marry; //!<-婚姻
    public IXUICheckBox m_Checkbox_Enter; //!<-婚宴
    public IXUICheckBox m_Checkbox_Award; //!<-婚礼奖励
    public IXUICheckBox m_Checkbox_Divorce; //!<-离婚
    public IXUICheckBox m_Checkbox_Propose; //!<-求婚

    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        // The tab checkboxes sit under Checkbox_Marry_Function. DlgMarryMain maps each one to an
        // enumDlgType value, and its UpdateView keeps exactly one of them checked.
        m_Checkbox_Marry = FindUIObject("Checkbox_Marry_Function/Checkbox_Marry") as IXUICheckBox;
        if (null == m_Checkbox_Marry)
        {
            Debug.Log("Checkbox_Marry is null!");
        }
        m_Checkbox_Enter = FindUIObject("Checkbox_Marry_Function/Checkbox_Enter") as IXUICheckBox;
        if (null == m_Checkbox_Enter)
        {
            Debug.Log("Checkbox_Enter is null!");
        }
        m_Checkbox_Award = FindUIObject("Checkbox_Marry_Function/Checkbox_Award") as IXUICheckBox;
        if (null == m_Checkbox_Award)
        {
            Debug.Log("Checkbox_Award is null!");
        }
        m_Checkbox_Divorce = FindUIObject("Checkbox_Marry_Function/Checkbox_Divorce") as IXUICheckBox;
        if (null == m_Checkbox_Divorce)
        {
            Debug.Log("Checkbox_Divorce is null!");
        }
        m_Checkbox_Propose = FindUIObject("Checkbox_Marry_Function/Checkbox_Propose") as IXUICheckBox;
        if (null == m_Checkbox_Propose)
        {
            Debug.Log("Checkbox_Propose is null!");
        }

        // Placeholders are created only when the factory check is on. Otherwise the failed lookups
        // stay null here.
        if (ServiceLocator<UIFactory>.GetInstance().CheckUIResourcesAndCode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each replacement uses the item type that matches its field: XUIButton for the close button
    /// and XUICheckBox for the five tabs. The as cast would turn any other type into null.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Button_Close------ is null. ");
            m_Button_Close = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_Checkbox_Marry)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Checkbox_Marry------ is null. ");
            m_Checkbox_Marry = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUICheckBox") as IXUICheckBox);
        }
        if (null == m_Checkbox_Enter)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Checkbox_Enter------ is null. ");
            m_Checkbox_Enter = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUICheckBox") as IXUICheckBox);
        }
        if (null == m_Checkbox_Award)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Checkbox_Award------ is null. ");
            m_Checkbox_Award = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUICheckBox") as IXUICheckBox);
        }
        if (null == m_Checkbox_Divorce)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Checkbox_Divorce------ is null. ");
            m_Checkbox_Divorce = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUICheckBox") as IXUICheckBox);
        }
        if (null == m_Checkbox_Propose)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryMain : Checkbox_Propose------ is null. ");
            m_Checkbox_Propose = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUICheckBox") as IXUICheckBox);
        }

    }

}
