/*
 * Binds the cancel-consignment dialog's name label, its two buttons and its tip list to fields
 * when the panel initializes. Each widget is found as a direct child transform by name, and its
 * component is fetched by type name and cast to the interface. If the UI factory reports
 * protection enabled, each field still null afterwards receives a new factory component of the
 * same kind.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// The fields below are read by DlgAuctionCancel through GetBehaviour().
/// </summary>
public class DlgAuctionCancelBehaviour : XUIPanel
{

    public IXUILabel m_Label_Name;
    public IXUIButton m_ImageButton_Cancel;
    public IXUIButton m_ImageButton_ConsignCancel;
    public IXUIList m_List_Tips;

    public override void Init()
    {
        base.Init();

        // If the child transform is not found, the field is not assigned at all, and the null
        // check below logs it. A found child whose component is missing or of another type also
        // leaves null, because GetComponent and the "as" cast both yield null.
        Transform go_Label_Name = this.transform.FindChild("Label_Name");
        if (null != go_Label_Name)
        {
            m_Label_Name = go_Label_Name.GetComponent("XUILabel") as IXUILabel; ;
        }
        if (null == m_Label_Name)
        {
            Debug.Log("Label_Name is null!");
        }
        Transform go_ImageButton_Cancel = this.transform.FindChild("ImageButton_Cancel");
        if (null != go_ImageButton_Cancel)
        {
            m_ImageButton_Cancel = go_ImageButton_Cancel.GetComponent("XUIButton") as IXUIButton; ;
        }
        if (null == m_ImageButton_Cancel)
        {
            Debug.Log("ImageButton_Cancel is null!");
        }
        Transform go_ImageButton_ConsignCancel = this.transform.FindChild("ImageButton_ConsignCancel");
        if (null != go_ImageButton_ConsignCancel)
        {
            m_ImageButton_ConsignCancel = go_ImageButton_ConsignCancel.GetComponent("XUIButton") as IXUIButton; ;
        }
        if (null == m_ImageButton_ConsignCancel)
        {
            Debug.Log("ImageButton_ConsignCancel is null!");
        }
        Transform go_List_Tips = this.transform.FindChild("List_Tips");
        if (null != go_List_Tips)
        {
            m_List_Tips = go_List_Tips.GetComponent("XUIList") as IXUIList; ;
        }
        if (null == m_List_Tips)
        {
            Debug.Log("List_Tips is null!");
        }
        
        // Runs after every lookup, so only widgets that stayed unresolved are replaced.
        if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces null fields only, each with a warning naming the widget, and leaves resolved fields
    /// untouched.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Label_Name)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionCancel : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_ImageButton_Cancel)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionCancel : ImageButton_Cancel------ is null. ");
            m_ImageButton_Cancel = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (null == m_ImageButton_ConsignCancel)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionCancel : ImageButton_ConsignCancel------ is null. ");
            m_ImageButton_ConsignCancel = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (null == m_List_Tips)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionCancel : List_Tips------ is null. ");
            m_List_Tips = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
    }
}
