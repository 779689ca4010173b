/*
 * Looks up the VIP activity panel's activeness group and its nested activity list during Init,
 * logging each lookup that fails. When the factory reports missing UI nodes, it fills any
 * still-null field with a new factory object of the matching kind.
 */
using Core;

using Game.UI.UICommon;

using Platform;

using UnityEngine;

public class DlgVipActivityBehaviour : XUIPanel
{
    public IXUIGroup m_Group_Activeness;
    public IXUIList m_List_Activity;

    public override void Init()
    {
        base.Init();
        this.m_Group_Activeness = (FindUIObject("Group_Activeness") as IXUIGroup);
        if (this.m_Group_Activeness == null)
        {
            Debug.Log("Group_Activeness is null!");
        }
        // The list sits several levels deep, so a renamed node anywhere on this path leaves the
        // field null.
        this.m_List_Activity = (FindUIObject("Group_Activeness/Activeness_Detail/Panel_Activity/List_Activity") as IXUIList);
        if (this.m_List_Activity == null)
        {
            Debug.Log("List_Activity is null!");
        }
        if (ServiceLocator<UIFactory>.singleton.CheckUIFileNodeMissing())
        {
            this.HandleNullException();
        }
    }
    
    
    public void HandleNullException()
    {
        if (this.m_Group_Activeness == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgVipActivity : Group_Activeness------ is null. ");

            this.m_Group_Activeness = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_List_Activity == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgVipActivity : List_Activity------ is null. ");

            // This replacement is created as an XUIList, unlike the group field, so DlgVipActivity
            // can still call list members on it.
            this.m_List_Activity = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIList") as IXUIList);
        }
    }
}
