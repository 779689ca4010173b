/*
 * Binds the money-request confirm box's button group, send and no-send buttons, and two info
 * labels to objects in the loaded UI. Init calls base.Init first, then finds each object by path
 * and casts it to the expected interface. A failed lookup or a wrong type gives null, which is
 * logged. If the UI manager has protection enabled, HandleNullException then gives each remaining
 * null field a component of the matching type from the UI manager. As a result, the dialog code
 * can use the fields without null checks when protection is on.
 */
using UnityEngine;

using Game.UI.UICommon;


public class DlgPrayformoneyConfirmBoxBehaviour : Game.UI.UICommon.XUIPanel
{

    public IXUIGroup m_Group_Button2;
    public IXUIButton m_Button_Send;
    public IXUIButton m_Button_NoSend;
    public IXUILabel m_LabelInfo1;
    public IXUILabel m_LabelInfo2;


    public override void Init()
    {
        base.Init();
            
        // The group and both buttons depend on the Group_Button2 node. The labels sit directly
        // under the panel root and are found independently.
        m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
        if(m_Group_Button2 == null){ Debug.Log("Group_Button2 is null!");}
        
        // A missing button only logs here. Nothing stops later code from registering a click
        // handler on a null field unless protection is on.
        m_Button_Send = FindUIObject("Group_Button2/Button_Send") as IXUIButton;
        if(m_Button_Send == null){ Debug.Log("Button_Send is null!");}
        
        m_Button_NoSend = FindUIObject("Group_Button2/Button_NoSend") as IXUIButton;
        if(m_Button_NoSend == null){ Debug.Log("Button_NoSend is null!");}
        
        m_LabelInfo1 = FindUIObject("LabelInfo1") as IXUILabel;
        if(m_LabelInfo1 == null){ Debug.Log("LabelInfo1 is null!");}
        
        m_LabelInfo2 = FindUIObject("LabelInfo2") as IXUILabel;
        if(m_LabelInfo2 == null){ Debug.Log("LabelInfo2 is null!");}

        // The protection check happens once per Init. Turning the flag on later does not repair
        // fields that were already left null.
        if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }


    }

    public void HandleNullException()
    {
        // Each check is independent, so one missing object does not affect the others. The warning
        // text names the dialog and the object to match the UI asset.
        if(m_Group_Button2 == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgPrayformoneyConfirmBox : Group_Button2------ is null. ");
            m_Group_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if(m_Button_Send == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgPrayformoneyConfirmBox : Button_Send------ is null. ");
            m_Button_Send = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_NoSend == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgPrayformoneyConfirmBox : Button_NoSend------ is null. ");
            m_Button_NoSend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_LabelInfo1 == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgPrayformoneyConfirmBox : LabelInfo1------ is null. ");
            // Both info labels, if missing, come from the same XUILabel lookup, so text set on one
            // may show on the other.
            m_LabelInfo1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_LabelInfo2 == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgPrayformoneyConfirmBox : LabelInfo2------ is null. ");
            m_LabelInfo2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

    }
}
