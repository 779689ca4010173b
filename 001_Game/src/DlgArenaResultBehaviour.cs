/*
 * Binds the arena result panel's widgets by their paths in the panel and logs each one the panel
 * lacks. When the UI manager's protection flag is on, Init then calls HandleNullException, which
 * fills every field that is still null with a component the UI manager returns for that widget
 * type, so later code gets a component instead of null whenever the manager supplies one.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgArenaResultBehaviour : XUIPanel
{
	public IXUIButton m_Button_Leave;
	public IXUILabel m_Label_Leave;
	public IXUILabel m_Label_MeNum;
	public IXUILabel m_Label_PkNum;
	public IXUILabel m_Label_TargetNum;
	public IXUILabel m_Label_CountDown;
	public IXUILabel m_Label_Title;

	/// <summary>
	/// Each lookup casts with as, so a widget that is missing, or is of another type, leaves the
	/// field null and is only logged.
	/// </summary>
	public override void Init()
	{
		base.Init();
        m_Button_Leave = FindUIObject("Button_Leave") as IXUIButton;
		if(null == m_Button_Leave)
		{
			Debug.Log("Button_Leave is null!");
		}
        m_Label_Leave = FindUIObject("Button_Leave/Label_Leave") as IXUILabel;
		if(null == m_Label_Leave)
		{
			Debug.Log("Label_Leave is null!");
		}
        // The paths follow the panel layout: the player's own result labels sit under
        // Groud_ResultMe and the opponent's under Groud_ResultTarget, spelled as in the resources.
        m_Label_MeNum = FindUIObject("Groud_ResultMe/Label_MeNum") as IXUILabel;
        if (null == m_Label_MeNum)
        {
            Debug.Log("Label_MeNum is null!");
        }
        m_Label_PkNum = FindUIObject("Groud_ResultMe/Label_PkNum") as IXUILabel;
        if (null == m_Label_PkNum)
        {
            Debug.Log("Label_PkNum is null!");
        }
        m_Label_TargetNum = FindUIObject("Groud_ResultTarget/Label_TargetNum") as IXUILabel;
        if (null == m_Label_TargetNum)
        {
            Debug.Log("Label_TargetNum is null!");
        }
        m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
        if (null == m_Label_CountDown)
        {
            Debug.Log("Label_CountDown is null!");
        }
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if (null == m_Label_Title)
        {
            Debug.Log("Label_Title is null!");
        }

		// The UI manager decides whether protection is on; when it is off, missing widgets stay
		// null.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


	/// <summary>
	/// Checks the fields in declaration order and replaces only those still null, logging a warning
	/// that names each one. Buttons get an XUIButton and labels an XUILabel from the UI manager.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Button_Leave)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Button_Leave------ is null. ");
			m_Button_Leave = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIButton") as IXUIButton;
		}
		if(null == m_Label_Leave)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_Leave------ is null. ");
			m_Label_Leave = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUILabel") as IXUILabel;
		}
        if (null == m_Label_MeNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_MeNum------ is null. ");
            m_Label_MeNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_PkNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_PkNum------ is null. ");
            m_Label_PkNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TargetNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_TargetNum------ is null. ");
            m_Label_TargetNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_CountDown)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_CountDown------ is null. ");
            m_Label_CountDown = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Title)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaResult : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        return;
	}
}
