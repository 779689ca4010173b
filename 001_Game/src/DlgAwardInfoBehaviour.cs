/*
 * Looks up each dialog control by its path in the panel and casts it to a label, input or button
 * interface. A plain log entry names any control that fails to resolve. Only when UIManager's
 * ProtectionEnabled flag is set does it then run HandleNullException. That method fills every
 * still-null field with a component UIManager returns for the matching type name.
 */
using Game;
using Game.UI.UICommon;
using Game.Common;

public class DlgAwardInfoBehaviour : XUIPanel
{
	public IXUILabel  m_Label_Tip;
	public IXUILabel  m_Label_Input;
	public IXUILabel  m_Label_Explain;
	public IXUIInput  m_Input_Other;
	public IXUIButton  m_Button_Ok;
	public IXUIButton  m_Button_Close;
    public override void Init ()
    {
		// Runs the base panel setup before any control lookup.
		base.Init ();
		m_Label_Tip = FindUIObject("Label_Tip") as IXUILabel;
		if(m_Label_Tip == null){
			UnityEngine.Debug.Log("Label_Tip is null!");
		}
		// The path puts this label under Input_Other, so moving it elsewhere in the hierarchy
		// makes the lookup fail.
		m_Label_Input = FindUIObject("Input_Other/Label_Input") as IXUILabel;
		if(m_Label_Input == null){
			UnityEngine.Debug.Log("Label_Input is null!");
		}
		m_Label_Explain = FindUIObject("Label_Explain") as IXUILabel;
		if(m_Label_Explain == null){
			UnityEngine.Debug.Log("Label_Explain is null!");
		}
		m_Input_Other = FindUIObject("Input_Other") as IXUIInput;
		if(m_Input_Other == null){
			UnityEngine.Debug.Log("Input_Other is null!");
		}
		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if(m_Button_Ok == null){
			UnityEngine.Debug.Log("Button_Ok is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if(m_Button_Close == null){
			UnityEngine.Debug.Log("Button_Close is null!");
		}

		// Without protection, missing controls stay null after Init and are only logged.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
		    HandleNullException();
		}
    }


	/// <summary>
	/// Replaces only fields that are still null, so calling it again never overwrites controls
	/// found by Init.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Label_Tip == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Label_Tip------ is null. ");
			// The `as` cast yields null if the returned component is not an IXUILabel, so the
			// field can stay null here.
			m_Label_Tip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Input == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Label_Input------ is null. ");
			m_Label_Input = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Explain == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Label_Explain------ is null. ");
			m_Label_Explain = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Input_Other == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Input_Other------ is null. ");
			m_Input_Other = Singleton<UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if(m_Button_Ok == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Button_Ok------ is null. ");
			m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardInfo : Button_Close------ is null. ");
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	}

}
