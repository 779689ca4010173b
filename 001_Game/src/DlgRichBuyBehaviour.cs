/*
 * Binds the dice-purchase dialog's four widgets, all under the Group_OK child, to public fields,
 * and logs each one it cannot resolve. When the UIFactory service is valid, it then fills every
 * field that is still null with a factory object, with a warning, because DlgRichBuy uses the
 * buttons and checkbox without null checks.
 */
using Game.UI.UICommon;
using Core;
using Platform;

using U = UnityEngine;

public class DlgRichBuyBehaviour : XUIPanel
{
    public IXUILabel m_Label_Tip;
    public IXUIButton m_Button_Ok;
    public IXUIButton m_Button_Cancel;
    public IXUICheckBox m_Checkbox_Auto;

    public override void Init()
    {
        // base.Init must run before the lookups. Each path is relative to this panel's transform.
        base.Init();
        // DlgRichBuy never writes this tip label. Its text comes only from the prefab.
        U.Transform trChild = transform.FindChild("Group_OK/Label_Tip");
        if (null != trChild)
        {
            m_Label_Tip = trChild.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Tip)
        {
            U.Debug.Log("Label_Tip is null!");
        }
        trChild = transform.FindChild("Group_OK/Button_Ok");
        if (null != trChild)
        {
            m_Button_Ok = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Ok)
        {
            U.Debug.Log("Button_Ok is null!");
        }
        trChild = transform.FindChild("Group_OK/Button_Cancel");
        if (null != trChild)
        {
            m_Button_Cancel = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Cancel)
        {
            U.Debug.Log("Button_Cancel is null!");
        }
        // This checkbox is separate from the one on the main rich dialog. Both are synced through
        // PlayerData's auto flag.
        trChild = transform.FindChild("Group_OK/Checkbox_Auto");
        if (null != trChild)
        {
            m_Checkbox_Auto = trChild.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (null == m_Checkbox_Auto)
        {
            U.Debug.Log("Checkbox_Auto is null!");
        }

        // Don't remove this code, it is used to handle null exception
        if(ServiceLocator<UIFactory>.instance.isValid())
        {
            // HandleNullException changes only fields left null by the lookups above.
            HandleNullException();
        }
    }

    /// <summary>
    /// The type-name strings match those used in Init for each field. Keep them in step if a
    /// widget's component type changes.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Label_Tip) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRichBuy : Label_Tip------ is null. "); m_Label_Tip = ServiceLocator<UIFactory>.instance.getIUIObj("XUILabel") as IXUILabel; }
        if (null == m_Button_Ok) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRichBuy : Button_Ok------ is null. "); m_Button_Ok = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_Button_Cancel) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRichBuy : Button_Cancel------ is null. "); m_Button_Cancel = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_Checkbox_Auto) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRichBuy : Checkbox_Auto------ is null. "); m_Checkbox_Auto = ServiceLocator<UIFactory>.instance.getIUIObj("XUICheckBox") as IXUICheckBox; }
    }

}
