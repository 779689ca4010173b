/*
 * Binds the equipment-set dialog's widgets to public fields so other code can read and write them
 * without searching the hierarchy. Init looks up each widget by its slash-separated path under the
 * panel and casts it to the expected interface. It logs each one that comes back null and leaves
 * that field null. After every lookup, if the UIManager singleton reports ProtectionEnabled,
 * HandleNullException fills each null field with a component fetched by type name. Callers should
 * therefore run Init before touching any field, and must expect null fields when protection is
 * off.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

/// <summary>
/// The widgets fall into two parallel groups, Function1 and Function2, plus a close button and a
/// tip label at the panel root. Function1 holds Label_Attribute1 to 6, Label_SetName1 and
/// Text_Icon1. Function2 holds Label_Attribute7 to 12, Label_SetName2 and Text_Icon2.
/// </summary>
public class DlgEquipSetBehaviour : XUIPanel {
    /// <summary>
    /// Looked up at the panel root by the bare name "Button_Close".
    /// </summary>
    public IXUIButton m_Button_Close;
    /// <summary>
    /// Container for the first set's widgets; each of its children is looked up by a full
    /// "Function1/..." path, not through this field.
    /// </summary>
    public IXUIGroup m_Function1;
    public IXUIGroup m_Function2;
    /// <summary>
    /// Declaration order is not display order: Attribute1 and Attribute7 come after the set-name
    /// labels. Nothing here depends on that order, because each field is assigned by its own
    /// lookup.
    /// </summary>
    public IXUILabel m_Label_Attribute2;
    public IXUILabel m_Label_Attribute3;
    public IXUILabel m_Label_Attribute4;
    public IXUILabel m_Label_Attribute5;
    public IXUILabel m_Label_Attribute6;
    public IXUILabel m_Label_SetName1;
    public IXUILabel m_Label_Attribute1;
    public IXUILabel m_Label_Attribute8;
    public IXUILabel m_Label_Attribute9;
    public IXUILabel m_Label_Attribute10;
    public IXUILabel m_Label_Attribute11;
    public IXUILabel m_Label_Attribute12;
    public IXUILabel m_Label_SetName2;
    public IXUILabel m_Label_Attribute7;
    /// <summary>
    /// Lives at the panel root, outside both groups, so it is found even if a group is renamed.
    /// </summary>
    public IXUILabel m_Label_Tip;
    /// <summary>
    /// Declared as a picture, not a label, despite the Text_ prefix; the lookup casts to
    /// IXUIPicture, so a label at this path would leave the field null.
    /// </summary>
    public IXUIPicture m_Text_Icon1;
    public IXUIPicture m_Text_Icon2;
    /// <summary>
    /// Runs base.Init before any lookup. For each field, FindUIObject takes a path relative to the
    /// panel and the result is cast with "as". A missing object and an object of the wrong kind
    /// both end up as null, and both produce the same log line. A failure is only logged, so later
    /// lookups still run.
    /// </summary>
    public override void Init() {
        base.Init ();
        m_Button_Close = FindUIObject ("Button_Close") as IXUIButton;
        if (m_Button_Close == null ){
            UnityEngine.Debug.Log ("Button_Close is null!");
        }
        // The group lookups and their children's lookups are independent. A missing Function1 does
        // not stop "Function1/Label_Attribute2" from being tried, but renaming the Function1 node
        // in the asset makes all seven of its children's lookups fail together.
        m_Function1 = FindUIObject ("Function1") as IXUIGroup;
        if (m_Function1 == null ){
            UnityEngine.Debug.Log ("Function1 is null!");
        }
        m_Function2 = FindUIObject ("Function2") as IXUIGroup;
        if (m_Function2 == null ){
            UnityEngine.Debug.Log ("Function2 is null!");
        }
        // Example: "Function1/Label_Attribute2" names the child Label_Attribute2 under Function1.
        // The log line omits the "Function1/" prefix, so it names only the leaf.
        m_Label_Attribute2 = FindUIObject ("Function1/Label_Attribute2") as IXUILabel;
        if (m_Label_Attribute2 == null ){
            UnityEngine.Debug.Log ("Label_Attribute2 is null!");
        }
        m_Label_Attribute3 = FindUIObject ("Function1/Label_Attribute3") as IXUILabel;
        if (m_Label_Attribute3 == null ){
            UnityEngine.Debug.Log ("Label_Attribute3 is null!");
        }
        m_Label_Attribute4 = FindUIObject ("Function1/Label_Attribute4") as IXUILabel;
        if (m_Label_Attribute4 == null ){
            UnityEngine.Debug.Log ("Label_Attribute4 is null!");
        }
        m_Label_Attribute5 = FindUIObject ("Function1/Label_Attribute5") as IXUILabel;
        if (m_Label_Attribute5 == null ){
            UnityEngine.Debug.Log ("Label_Attribute5 is null!");
        }
        m_Label_Attribute6 = FindUIObject ("Function1/Label_Attribute6") as IXUILabel;
        if (m_Label_Attribute6 == null ){
            UnityEngine.Debug.Log ("Label_Attribute6 is null!");
        }
        m_Label_SetName1 = FindUIObject ("Function1/Label_SetName1") as IXUILabel;
        if (m_Label_SetName1 == null ){
            UnityEngine.Debug.Log ("Label_SetName1 is null!");
        }
        m_Label_Attribute1 = FindUIObject ("Function1/Label_Attribute1") as IXUILabel;
        if (m_Label_Attribute1 == null ){
            UnityEngine.Debug.Log ("Label_Attribute1 is null!");
        }
        // The second group's children start here; Attribute7 to 12 are addressed under
        // "Function2/", mirroring the first group's 1 to 6.
        m_Label_Attribute8 = FindUIObject ("Function2/Label_Attribute8") as IXUILabel;
        if (m_Label_Attribute8 == null ){
            UnityEngine.Debug.Log ("Label_Attribute8 is null!");
        }
        m_Label_Attribute9 = FindUIObject ("Function2/Label_Attribute9") as IXUILabel;
        if (m_Label_Attribute9 == null ){
            UnityEngine.Debug.Log ("Label_Attribute9 is null!");
        }
        m_Label_Attribute10 = FindUIObject ("Function2/Label_Attribute10") as IXUILabel;
        if (m_Label_Attribute10 == null ){
            UnityEngine.Debug.Log ("Label_Attribute10 is null!");
        }
        m_Label_Attribute11 = FindUIObject ("Function2/Label_Attribute11") as IXUILabel;
        if (m_Label_Attribute11 == null ){
            UnityEngine.Debug.Log ("Label_Attribute11 is null!");
        }
        m_Label_Attribute12 = FindUIObject ("Function2/Label_Attribute12") as IXUILabel;
        if (m_Label_Attribute12 == null ){
            UnityEngine.Debug.Log ("Label_Attribute12 is null!");
        }
        m_Label_SetName2 = FindUIObject ("Function2/Label_SetName2") as IXUILabel;
        if (m_Label_SetName2 == null ){
            UnityEngine.Debug.Log ("Label_SetName2 is null!");
        }
        m_Label_Attribute7 = FindUIObject ("Function2/Label_Attribute7") as IXUILabel;
        if (m_Label_Attribute7 == null ){
            UnityEngine.Debug.Log ("Label_Attribute7 is null!");
        }
        // Bare root path, unlike the grouped labels around it.
        m_Label_Tip = FindUIObject ("Label_Tip") as IXUILabel;
        if (m_Label_Tip == null ){
            UnityEngine.Debug.Log ("Label_Tip is null!");
        }
        m_Text_Icon1 = FindUIObject ("Function1/Text_Icon1") as IXUIPicture;
        if (m_Text_Icon1 == null ){
            UnityEngine.Debug.Log ("Text_Icon1 is null!");
        }
        m_Text_Icon2 = FindUIObject ("Function2/Text_Icon2") as IXUIPicture;
        if (m_Text_Icon2 == null ){
            UnityEngine.Debug.Log ("Text_Icon2 is null!");
        }
        // Checked only after every lookup, so HandleNullException sees the final result for all
        // twenty fields at once. When protection is off, missing fields simply stay null.
        if (Singleton<global::Game.UIManager>.singleton.ProtectionEnabled){
            HandleNullException();
        }
    }
    /// <summary>
    /// Public and safe to call again: it touches only fields that are still null, so widgets
    /// already found keep their values. Each null field gets a warning naming the panel as
    /// DlgEquipSet. It then receives whatever UIManager.GetComponent returns for the concrete
    /// type-name string, cast with "as". If that result does not implement the interface, the field
    /// stays null.
    /// </summary>
    public void HandleNullException() {
        if (m_Button_Close == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Button_Close------ is null. ");
            // Buttons are requested as "XUIButton". Every missing field of one kind asks for the
            // same name, so whether two fields end up sharing one object is decided by UIManager.
            m_Button_Close = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Function1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Function1------ is null. ");
            // Both groups request "XUIGroup", so if both are missing they receive the result of
            // identical calls.
            m_Function1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Function2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Function2------ is null. ");
            m_Function2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Label_Attribute2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute2------ is null. ");
            // All fifteen labels (twelve attributes, two set names, one tip) request "XUILabel" in
            // the same way.
            m_Label_Attribute2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute3 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute3------ is null. ");
            m_Label_Attribute3 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute4 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute4------ is null. ");
            m_Label_Attribute4 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute5 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute5------ is null. ");
            m_Label_Attribute5 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute6 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute6------ is null. ");
            m_Label_Attribute6 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_SetName1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_SetName1------ is null. ");
            m_Label_SetName1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute1------ is null. ");
            m_Label_Attribute1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute8 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute8------ is null. ");
            m_Label_Attribute8 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute9 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute9------ is null. ");
            m_Label_Attribute9 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute10 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute10------ is null. ");
            m_Label_Attribute10 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute11 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute11------ is null. ");
            m_Label_Attribute11 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute12 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute12------ is null. ");
            m_Label_Attribute12 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_SetName2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_SetName2------ is null. ");
            m_Label_SetName2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Attribute7 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Attribute7------ is null. ");
            m_Label_Attribute7 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tip == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Label_Tip------ is null. ");
            m_Label_Tip = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Text_Icon1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Text_Icon1------ is null. ");
            // Pictures request "XUIPicture", matching the IXUIPicture cast used in Init.
            m_Text_Icon1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (m_Text_Icon2 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEquipSet : Text_Icon2------ is null. ");
            m_Text_Icon2 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
    }
}
