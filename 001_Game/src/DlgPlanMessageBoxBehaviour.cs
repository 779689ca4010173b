/*
 * Binds a message box's background sprite and text label by their paths under Plan_Message,
 * logging each one not found. When the UI manager's protection is on, HandleNullException replaces
 * any missing widget with a component of the matching type taken from the UI manager, with a
 * warning, so later calls get an object instead of null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgPlanMessageBoxBehaviour : XUIPanel
{
	public IXUISprite m_SlicedSprite_BG;

	public IXUILabel m_Label_Plan;
    public override void Init()
    {
        base.Init();
		
        m_SlicedSprite_BG = FindUIObject("Plan_Message/Group_Scale/SlicedSprite_BG") as IXUISprite;
        if (m_SlicedSprite_BG == null)
        {
            Debug.Log("SlicedSprite_BG is null!");
        }
        
		m_Label_Plan = FindUIObject("Plan_Message/Label_Plan") as IXUILabel;
        if (m_Label_Plan == null)
        {
            Debug.Log("Label_Plan is null!");
        }
        
        if (Game.UIManager.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_SlicedSprite_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlanMessageBox : SlicedSprite_BG------ is null. ");
            m_SlicedSprite_BG = Game.UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Label_Plan == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlanMessageBox : Label_Plan------ is null. ");
            m_Label_Plan = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
