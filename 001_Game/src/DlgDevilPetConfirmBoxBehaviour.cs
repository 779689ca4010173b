/*
 * Binds the pet confirmation box's button group, its two buttons and two info labels to public
 * fields. Init resolves each control by path and logs a message when the result is null. If the UI
 * manager's ProtectionEnabled flag is set, it then calls HandleNullException to warn and put a
 * component from the manager into each missing field.
 */
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgDevilPetConfirmBoxBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIGroup m_Group_Button2;
    public Game.UI.UICommon.IXUIButton m_Button_Send;
    public Game.UI.UICommon.IXUIButton m_Button_NoSend;
    public Game.UI.UICommon.IXUILabel m_LabelInfo1;
    public Game.UI.UICommon.IXUILabel m_LabelInfo3;
    public override void Init()
    {
        base.Init();
        m_Group_Button2 = FindUIObject("Group_Button2") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button2 == null)
        {
    		Debug.Log("Group_Button2 is null!");
        }
        // Each path is resolved on its own from the panel, so the buttons are looked up by their
        // full path under Group_Button2 rather than through m_Group_Button2. Renaming that group
        // in the resource means changing three paths here.
        m_Button_Send = FindUIObject("Group_Button2/Button_Send") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Send == null)
        {
    		Debug.Log("Button_Send is null!");
        }
        m_Button_NoSend = FindUIObject("Group_Button2/Button_NoSend") as Game.UI.UICommon.IXUIButton;
        if (m_Button_NoSend == null)
        {
    		Debug.Log("Button_NoSend is null!");
        }
        m_LabelInfo1 = FindUIObject("LabelInfo1") as Game.UI.UICommon.IXUILabel;
        if (m_LabelInfo1 == null)
        {
    		Debug.Log("LabelInfo1 is null!");
        }
        m_LabelInfo3 = FindUIObject("LabelInfo3") as Game.UI.UICommon.IXUILabel;
        if (m_LabelInfo3 == null)
        {
    		Debug.Log("LabelInfo3 is null!");
        }
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
    }
    
    /// <summary>
    /// Replaces only null fields: the group with the manager's XUIGroup component, the buttons with
    /// its XUIButton and the labels with its XUILabel. Each warning names both the dialog and the
    /// control, so a mismatch between UI resource and code can be traced. A failed `as` cast still
    /// leaves the field null.
    /// </summary>
    public void HandleNullException()
    {        if (m_Group_Button2 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgDevilPetConfirmBox" + " : " + "Group_Button2" + "------ is null. ");
			m_Group_Button2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;		}
        if (m_Button_Send == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgDevilPetConfirmBox" + " : " + "Button_Send" + "------ is null. ");
			m_Button_Send = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Button_NoSend == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgDevilPetConfirmBox" + " : " + "Button_NoSend" + "------ is null. ");
			m_Button_NoSend = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_LabelInfo1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgDevilPetConfirmBox" + " : " + "LabelInfo1" + "------ is null. ");
			m_LabelInfo1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_LabelInfo3 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgDevilPetConfirmBox" + " : " + "LabelInfo3" + "------ is null. ");
			m_LabelInfo3 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
    }
}
