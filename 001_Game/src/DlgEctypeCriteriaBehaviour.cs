/*
 * Binds the entry-requirements dialog's two buttons and four labels to public fields so other code
 * can drive them. Init must run first. It runs the base panel setup, then resolves each control by
 * its path under the panel. For each control that is missing or not of the expected interface it
 * logs a plain message, since `as` yields null in both cases. Only when the UI manager's
 * ProtectionEnabled flag is set does it then call HandleNullException, which warns and fills each
 * still-null field from the manager; without protection, missing fields stay null.
 */
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgEctypeCriteriaBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Go;
    public Game.UI.UICommon.IXUILabel m_Label_Need;
    public Game.UI.UICommon.IXUILabel m_Label_Tip1;
    public Game.UI.UICommon.IXUILabel m_Label_Criteria;
    public Game.UI.UICommon.IXUILabel m_Label_Tip2;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
    		Debug.Log("Button_Close is null!");
        }
        m_Button_Go = FindUIObject("Button_Go") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Go == null)
        {
    		Debug.Log("Button_Go is null!");
        }
        // The four labels sit under Group_Label, so their paths carry that prefix. Renaming or
        // moving that group in the UI resource means changing all four paths here.
        m_Label_Need = FindUIObject("Group_Label/Label_Need") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Need == null)
        {
    		Debug.Log("Label_Need is null!");
        }
        m_Label_Tip1 = FindUIObject("Group_Label/Label_Tip1") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Tip1 == null)
        {
    		Debug.Log("Label_Tip1 is null!");
        }
        m_Label_Criteria = FindUIObject("Group_Label/Label_Criteria") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Criteria == null)
        {
    		Debug.Log("Label_Criteria is null!");
        }
        m_Label_Tip2 = FindUIObject("Group_Label/Label_Tip2") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Tip2 == null)
        {
    		Debug.Log("Label_Tip2 is null!");
        }
		// This check runs after every lookup so that HandleNullException sees the final state of
		// all six fields.
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
    }
    
    /// <summary>
    /// Fills only fields that are still null, so a control found in Init is never replaced. A
    /// missing button gets the manager's GetComponent("XUIButton") result and a missing label its
    /// GetComponent("XUILabel") result. Because of the `as` cast, a field can still end up null if
    /// that result is not the expected interface.
    /// </summary>
    public void HandleNullException()
    {        if (m_Button_Close == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Button_Close" + "------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Button_Go == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Button_Go" + "------ is null. ");
			m_Button_Go = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Label_Need == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Label_Need" + "------ is null. ");
			m_Label_Need = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Label_Tip1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Label_Tip1" + "------ is null. ");
			m_Label_Tip1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Label_Criteria == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Label_Criteria" + "------ is null. ");
			m_Label_Criteria = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Label_Tip2 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgEctypeCriteria" + " : " + "Label_Tip2" + "------ is null. ");
			m_Label_Tip2 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
    }
}
