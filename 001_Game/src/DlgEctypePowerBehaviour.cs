/*
 * Binds the recommended-power panel: four buttons at the panel root and four labels under
 * Group_Label, each looked up by path and cast to its widget interface. Init logs any missing
 * node. With the UI manager's protection flag on, HandleNullException then fills each null field
 * with a component of that type from the UI manager, so later reads of these fields see an object
 * rather than null.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;

public class DlgEctypePowerBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Power;
    public Game.UI.UICommon.IXUIButton m_Button_Go;
    public Game.UI.UICommon.IXUIButton m_Button_Power1;
    /// <summary>
    /// All four label paths start with Group_Label, so moving a label out of that group makes its
    /// lookup fail.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_RecommdenPower;
    public Game.UI.UICommon.IXUILabel m_Label_MyPower;
    public Game.UI.UICommon.IXUILabel m_Label_RecommdenPower1;
    public Game.UI.UICommon.IXUILabel m_Label_Text1;
	/// <summary>
	/// base.Init runs before the lookups; a failed lookup only logs and leaves the field null.
	/// </summary>
	public override void Init()
	{
	    base.Init();
        // Converting with as after the IXUIObject cast means a node of a different widget type is
        // treated the same as a missing node.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null ){
           Debug.Log("Button_Close is null!");
        }
        m_Button_Power = FindUIObject("Button_Power") as IXUIButton;
        if (m_Button_Power == null ){
           Debug.Log("Button_Power is null!");
        }
        m_Button_Go = FindUIObject("Button_Go") as IXUIButton;
        if (m_Button_Go == null ){
           Debug.Log("Button_Go is null!");
        }
        m_Button_Power1 = FindUIObject("Button_Power1") as IXUIButton;
        if (m_Button_Power1 == null ){
           Debug.Log("Button_Power1 is null!");
        }
        m_Label_RecommdenPower = FindUIObject("Group_Label/Label_RecommdenPower") as IXUILabel;
        if (m_Label_RecommdenPower == null ){
           Debug.Log("Label_RecommdenPower is null!");
        }
        m_Label_MyPower = FindUIObject("Group_Label/Label_MyPower") as IXUILabel;
        if (m_Label_MyPower == null ){
           Debug.Log("Label_MyPower is null!");
        }
        m_Label_RecommdenPower1 = FindUIObject("Group_Label/Label_RecommdenPower1") as IXUILabel;
        if (m_Label_RecommdenPower1 == null ){
           Debug.Log("Label_RecommdenPower1 is null!");
        }
        m_Label_Text1 = FindUIObject("Group_Label/Label_Text1") as IXUILabel;
        if (m_Label_Text1 == null ){
           Debug.Log("Label_Text1 is null!");
        }
		
		// Without protection, fields that failed to bind stay null after Init.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}	
	
    /// <summary>
    /// Only fields that are still null are replaced, so found widgets are never overwritten. Each
    /// replacement calls GetComponent with a type name on the UI manager singleton, so every
    /// missing button shares one component and every missing label shares another. A failed lookup
    /// or cast leaves the field null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Power == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Button_Power------ is null. ");
            m_Button_Power = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Go == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Button_Go------ is null. ");
            m_Button_Go = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Power1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Button_Power1------ is null. ");
            m_Button_Power1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_RecommdenPower == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Label_RecommdenPower------ is null. ");
            m_Label_RecommdenPower = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_MyPower == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Label_MyPower------ is null. ");
            m_Label_MyPower = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_RecommdenPower1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Label_RecommdenPower1------ is null. ");
            m_Label_RecommdenPower1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Text1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypePower : Label_Text1------ is null. ");
            m_Label_Text1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }



}
