// AUTO: Written by Unity UI Editor at 2016-08-13 02:42:35
using UnityEngine;
using Game.UI.UICommon;
using Game;
using MessageID = TALNEVEX.MessageID;

/// <summary>
/// Holds the five controls of the two-label confirmation box, found by path in Init. The two
/// buttons sit under Group_Button2, and both labels sit at the panel root.
/// </summary>
public class DlgEquipConfirmBoxBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIGroup m_Group_Button2;
    public Game.UI.UICommon.IXUIButton m_Button_Send;
    public Game.UI.UICommon.IXUIButton m_Button_NoSend;
    public Game.UI.UICommon.IXUILabel m_LabelInfo1;
    public Game.UI.UICommon.IXUILabel m_LabelInfo2;
    /// <summary>
    /// Calls base.Init first, then casts each path lookup with "as". A missing or wrongly typed
    /// node leaves its field null and logs an informational message without stopping the rest.
    /// </summary>
    public override void Init() {
        base.Init();
        m_Group_Button2 = FindUIObject("Group_Button2") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button2 == null)
        {
            Debug.Log("Group_Button2 is null!");
        }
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
        m_LabelInfo2 = FindUIObject("LabelInfo2") as Game.UI.UICommon.IXUILabel;
        if (m_LabelInfo2 == null)
        {
            Debug.Log("LabelInfo2 is null!");
        }
        // With ProtectionEnabled off, missing fields stay null. The dialog's later SetText or
        // RegisterClickEventHandler calls on them would then throw.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Fills only still-null fields with UIManager.GetComponent results, using a type string that
    /// matches each field's interface ("XUIGroup", "XUIButton", "XUILabel"). A result the "as" cast
    /// rejects leaves the field null.
    /// </summary>
    public void HandleNullException() {
        if (m_Group_Button2 == null) {
            // The warning tags the control with "DlgEquipConfirmBox". With protection on, each
            // missing control is logged once here and once in Init.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipConfirmBox : Group_Button2------ is null. ");
            m_Group_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Button_Send == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipConfirmBox : Button_Send------ is null. ");
            m_Button_Send = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_NoSend == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipConfirmBox : Button_NoSend------ is null. ");
            m_Button_NoSend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_LabelInfo1 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipConfirmBox : LabelInfo1------ is null. ");
            m_LabelInfo1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_LabelInfo2 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipConfirmBox : LabelInfo2------ is null. ");
            m_LabelInfo2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
    }
}
