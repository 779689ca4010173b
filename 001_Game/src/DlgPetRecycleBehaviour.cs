/*
 * Binds the pet recycle panel's widgets to typed fields. Init looks each widget up by its path in
 * the panel and logs any that is missing. Then, only when UIManager's protection is enabled,
 * HandleNullException fills each field that is still null with the component UIManager returns for
 * the matching type name, logging a warning. The money and gold labels sit inside their groups, so
 * each label and its group are looked up separately.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// A field stays null when its lookup fails and protection is off, so code that uses these fields
/// must allow for that.
/// </summary>
public class DlgPetRecycleBehaviour : XUIPanel {
    public IXUIButton m_Button_Free;
    public IXUIButton m_Button_Charge;
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Free;
    public IXUILabel m_Label_Charge;
    public IXUILabel m_Label_Money;
    public IXUILabel m_Label_Gold;
    public IXUIGroup m_Group_Money;
    public IXUIGroup m_Group_Gold;
    public override void Init()
    {
        base.Init();
        // A missing widget is only logged here; the field remains null and the other lookups go
        // on.
        m_Button_Free = FindUIObject("Button_Free") as IXUIButton;
        if (null == m_Button_Free)
        {
            UnityEngine.Debug.Log("Button_Free is null!");
        }
        m_Button_Charge = FindUIObject("Button_Charge") as IXUIButton;
        if (null == m_Button_Charge)
        {
            UnityEngine.Debug.Log("Button_Charge is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Label_Free = FindUIObject("Label_Free") as IXUILabel;
        if (null == m_Label_Free)
        {
            UnityEngine.Debug.Log("Label_Free is null!");
        }
        m_Label_Charge = FindUIObject("Label_Charge") as IXUILabel;
        if (null == m_Label_Charge)
        {
            UnityEngine.Debug.Log("Label_Charge is null!");
        }
        // These labels are found by full path inside their groups, so a label renamed or moved out
        // of its group is not found.
        m_Label_Money = FindUIObject("Group_Money/Label_Money") as IXUILabel;
        if (null == m_Label_Money)
        {
            UnityEngine.Debug.Log("Label_Money is null!");
        }
        m_Label_Gold = FindUIObject("Group_Gold/Label_Gold") as IXUILabel;
        if (null == m_Label_Gold)
        {
            UnityEngine.Debug.Log("Label_Gold is null!");
        }
        m_Group_Money = FindUIObject("Group_Money") as IXUIGroup;
        if (null == m_Group_Money)
        {
            UnityEngine.Debug.Log("Group_Money is null!");
        }
        m_Group_Gold = FindUIObject("Group_Gold") as IXUIGroup;
        if (null == m_Group_Gold)
        {
            UnityEngine.Debug.Log("Group_Gold is null!");
        }
        // The null check runs once, after every lookup, so it sees the whole set of missing
        // widgets.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            this.HandleNullException();
        }
    }

    public void HandleNullException()
    {
        // Each block stands alone: a field that is already bound is left as is, and each missing
        // field makes its own GetComponent call.
        if (null == m_Button_Free)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Button_Free------ is null. ");
            // Buttons take the component returned for XUIButton, labels the one for XUILabel and
            // groups the one for XUIGroup; the as cast yields null when the result lacks that
            // interface.
            m_Button_Free = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Charge)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Button_Charge------ is null. ");
            m_Button_Charge = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Label_Free)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Label_Free------ is null. ");
            m_Label_Free = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Charge)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Label_Charge------ is null. ");
            m_Label_Charge = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Money)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Label_Money------ is null. ");
            m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Gold)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Label_Gold------ is null. ");
            m_Label_Gold = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        // The groups are checked after their labels, in the same order as the lookups in Init.
        if (null == m_Group_Money)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Group_Money------ is null. ");
            m_Group_Money = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Gold)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRecycle : Group_Gold------ is null. ");
            m_Group_Gold = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
    }
}
