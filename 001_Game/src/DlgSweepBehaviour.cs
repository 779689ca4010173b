/*
 * Binds the sweep prompt's two buttons, their caption labels and a tip label to fields by path,
 * logging each lookup that yields null. Then, only when UIManager.singleton.ProtectionEnabled is
 * set, HandleNullException fills the remaining nulls with components fetched by kind name.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using SkillAssit;
using Game.Common;
using Game.GlobalGame;
using GCGame.Table;

/// <summary> class DlgSweepBehaviour</summary>
public class DlgSweepBehaviour : Game.UI.UICommon.XUIPanel
{   
    public Game.UI.UICommon.IXUIButton m_Button_Ok;
    public Game.UI.UICommon.IXUIButton m_Button_No;
    public Game.UI.UICommon.IXUILabel m_Label_Ok;
    public Game.UI.UICommon.IXUILabel m_Label_No;
    public Game.UI.UICommon.IXUILabel m_Label_Tip;

 	public override void Init()
 	{  		
		base.Init();
		m_Button_Ok = FindUIObject("Button_Ok") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Ok == null) {
		    UnityEngine.Debug.Log("Button_Ok is null!");
		}
		m_Button_No = FindUIObject("Button_No") as Game.UI.UICommon.IXUIButton;
		if(m_Button_No == null) {
		    UnityEngine.Debug.Log("Button_No is null!");
		}
		// Each caption label is found through its button's path. Renaming Button_Ok or Button_No
		// breaks both the button lookup and its label lookup.
		m_Label_Ok = FindUIObject("Button_Ok/Label_Ok") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Ok == null) {
		    UnityEngine.Debug.Log("Label_Ok is null!");
		}
		m_Label_No = FindUIObject("Button_No/Label_No") as Game.UI.UICommon.IXUILabel;
		if(m_Label_No == null) {
		    UnityEngine.Debug.Log("Label_No is null!");
		}
		m_Label_Tip = FindUIObject("Label_Tip") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Tip == null) {
		    UnityEngine.Debug.Log("Label_Tip is null!");
		}
	    // Runs after all five lookups, so the fallback pass sees every null. With protection off,
	    // the fields stay null and readers must check them.
	    if(UIManager.singleton.ProtectionEnabled) {
	        HandleNullException();
	    }
 	}

	/// <summary>
	/// Touches only null fields and leaves found widgets untouched. If a fetched component fails
	/// the as cast, the field stays null after its single warning.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Button_Ok) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSweep : Button_Ok------ is null. ");
		    m_Button_Ok = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Button_No) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSweep : Button_No------ is null. ");
		    m_Button_No = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Label_Ok) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSweep : Label_Ok------ is null. ");
		    m_Label_Ok = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_No) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSweep : Label_No------ is null. ");
		    m_Label_No = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Tip) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSweep : Label_Tip------ is null. ");
		    m_Label_Tip = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
}
