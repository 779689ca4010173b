/*
 * Binds the friend request box's question and answer inputs under Fill/FriendFill and its send and
 * no-send buttons under PublicFrame/CenterLabel to typed fields. Init logs each element it cannot
 * resolve. With the UI manager's ProtectionEnabled flag on, HandleNullException gives each
 * remaining null field a component from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

public class DlgFriendMessageBoxBehaviour : XUIPanel
{
    public IXUIInput m_Input_Question;
    public IXUIInput m_Input_Answer;
    public IXUIButton m_Button_Send;
    public IXUIButton m_Button_NoSend;

	public override void Init()
	{
        base.Init();

        m_Input_Question = FindUIObject("Fill/FriendFill/Input_Question") as IXUIInput;
        if (m_Input_Question == null) { Debug.Log("Input_Question is null!");}
        m_Input_Answer = FindUIObject("Fill/FriendFill/Input_Answer") as IXUIInput;
        if (m_Input_Answer == null) { Debug.Log("Input_Answer is null!");}
        m_Button_Send = FindUIObject("PublicFrame/CenterLabel/Button_Send") as IXUIButton;
        if (m_Button_Send == null) { Debug.Log("Button_Send is null!");}
        m_Button_NoSend = FindUIObject("PublicFrame/CenterLabel/Button_NoSend") as IXUIButton;
        if (m_Button_NoSend == null) { Debug.Log("Button_NoSend is null!");}

        // Fallbacks run after all four lookups, and only when protection is enabled. Otherwise
        // missing fields stay null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
	}

    /// <summary>
    /// Warns for each null field, then asks the UI manager's GetComponent for XUIInput or XUIButton
    /// by name and casts the result with as to the field's interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Input_Question == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Input_Question------ is null. ");
            m_Input_Question = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_Answer == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Input_Answer------ is null. ");
            m_Input_Answer = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Button_Send == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Button_Send------ is null. ");
            m_Button_Send = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_NoSend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Button_NoSend------ is null. ");
            m_Button_NoSend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
    }
}
