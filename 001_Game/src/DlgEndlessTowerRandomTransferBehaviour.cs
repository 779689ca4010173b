/*
 * Binds the endless-tower random-transfer dialog's widgets to public fields. Init finds three
 * buttons, two labels, a button group and a cost sprite by path under the panel and logs each one
 * not found. Each missing field is left null until HandleNullException runs, which happens only
 * when the UIManager singleton reports ProtectionEnabled. That method then fills the fields from
 * components requested by type name.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgEndlessTowerRandomTransferBehaviour : XUIPanel {
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_GoForward;
    public IXUIButton m_Button_GoOnTransfer;
    public IXUILabel m_LabelInfo2;
    public IXUILabel m_Label_Money;
    public IXUIGroup m_Group_Button2;
    public IXUISprite m_Sprite_Cost;
    public override void Init() {
        base.Init ();
        m_Button_Close = FindUIObject ("Button_Close") as IXUIButton;
        if (m_Button_Close == null ){
            UnityEngine.Debug.Log ("Button_Close is null!");
        }
        // Both action buttons are found under Group_Button2, and the group itself is looked up
        // afterwards as its own field. The order does not matter, because each path is resolved
        // from the panel root.
        m_Button_GoForward = FindUIObject ("Group_Button2/Button_GoForward") as IXUIButton;
        if (m_Button_GoForward == null ){
            UnityEngine.Debug.Log ("Button_GoForward is null!");
        }
        m_Button_GoOnTransfer = FindUIObject ("Group_Button2/Button_GoOnTransfer") as IXUIButton;
        if (m_Button_GoOnTransfer == null ){
            UnityEngine.Debug.Log ("Button_GoOnTransfer is null!");
        }
        m_LabelInfo2 = FindUIObject ("Group_Label/LabelInfo2") as IXUILabel;
        if (m_LabelInfo2 == null ){
            UnityEngine.Debug.Log ("LabelInfo2 is null!");
        }
        // Label_Money and Sprite_Cost share the Money node; if it is missing, both are logged as
        // null.
        m_Label_Money = FindUIObject ("Money/Label_Money") as IXUILabel;
        if (m_Label_Money == null ){
            UnityEngine.Debug.Log ("Label_Money is null!");
        }
        m_Group_Button2 = FindUIObject ("Group_Button2") as IXUIGroup;
        if (m_Group_Button2 == null ){
            UnityEngine.Debug.Log ("Group_Button2 is null!");
        }
        m_Sprite_Cost = FindUIObject ("Money/Sprite_Cost") as IXUISprite;
        if (m_Sprite_Cost == null ){
            UnityEngine.Debug.Log ("Sprite_Cost is null!");
        }
        // Checked after all seven lookups, so the null-handling pass sees every result; with
        // protection off, missing fields stay null.
        if (Singleton<global::Game.UIManager>.singleton.ProtectionEnabled){
            HandleNullException();
        }
    }
    /// <summary>
    /// Only null fields are replaced, and each replacement is UIManager.GetComponent for the
    /// concrete type name, cast with "as". A cast that fails leaves the field null, and fields
    /// already bound keep their values.
    /// </summary>
    public void HandleNullException() {
        if (m_Button_Close == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Button_Close------ is null. ");
            m_Button_Close = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_GoForward == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Button_GoForward------ is null. ");
            m_Button_GoForward = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_GoOnTransfer == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Button_GoOnTransfer------ is null. ");
            m_Button_GoOnTransfer = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_LabelInfo2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : LabelInfo2------ is null. ");
            m_LabelInfo2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Money == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Label_Money------ is null. ");
            m_Label_Money = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Group_Button2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Group_Button2------ is null. ");
            m_Group_Button2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Sprite_Cost == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRandomTransfer : Sprite_Cost------ is null. ");
            // The cost sprite is the only field requesting "XUISprite".
            m_Sprite_Cost = Singleton<global::Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
