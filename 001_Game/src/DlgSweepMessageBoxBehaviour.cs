/*
 * Binds the sweep message label by path when the panel initialises. If the label is missing and
 * protection is enabled, a warning is logged and the XUILabel component found on the UI manager is
 * used in its place.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.UI;
using Game.Common;

public class DlgSweepMessageBoxBehaviour : XUIPanel 
{
    public IXUILabel m_Label_Sweep;

    public override void Init()
    {
        base.Init();

        m_Label_Sweep = FindUIObject("Sweep_Message/Label_Sweep") as IXUILabel;
        if (m_Label_Sweep == null)
            Debug.Log("Label_Sweep is null!");
        if (UIManager.singleton.ProtectionEnabled)
            HandleNullException();
    }

    public void HandleNullException()
    {
        if (m_Label_Sweep == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgSweepMessageBox" + " : " + "Label_Sweep" + "------ is null. ");
     m_Label_Sweep = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }

}
