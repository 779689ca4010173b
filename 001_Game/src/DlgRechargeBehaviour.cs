/*
 * Binds the controls of the recharge information panel to typed fields by looking each one up by
 * its path under the panel root. Init does all the lookups in one pass and logs each control that
 * is not found, leaving its field null. When the UI factory asks for fallback controls,
 * HandleNullException fills every field that is still null with a fresh control built by the
 * factory. The dialog code then reads these public fields through its behaviour and gets an object
 * instead of null. The panel only holds references; it registers no handlers and sets no text
 * itself.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Panel behaviour whose public fields are read by the matching dialog class. Each field is written
/// in Init and, when fallback is on, may be replaced in HandleNullException; nothing else in this
/// class assigns them.
/// </summary>
public class DlgRechargeBehaviour : XUIPanel
{
    /// <summary>
    /// Each field name matches the last segment of its lookup path, and the same name appears in
    /// the warning text in HandleNullException, so renaming a control means changing all three
    /// places.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Infor2;
    public IXUIButton m_Button_Infor1;
    public IXUIList m_List_Recharge;
    public IXUIGroup m_Group_Gift;
    public IXUIGroup m_Group_Step3;
    public IXUIGroup m_Group_Step2;
    public IXUIGroup m_Group_Step1;
    public IXUILabel m_Label_9980;
    public IXUILabel m_Label_Infor3_1;
    public IXUILabel m_Label_Infor2_1;
    public IXUILabel m_Label_Infor2_2;
    public IXUILabel m_Label_Infor2_3;
    public IXUILabel m_Label_Infor2_4;
    public IXUILabel m_Label_Infor1_1;
    public IXUILabel m_Label_Infor1_2;
    public IXUILabel m_Label_Infor1_3;
    public IXUISprite m_Sprite_APP;
    public IXUISprite m_Sprite_Infor1;
    public IXUIProgress m_ProgressBar_Infor2;

    /// <summary>
    /// Until Init returns, every field is null. A failed lookup only logs, so the lookups after it
    /// still run.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Root-level controls use a bare name. The as cast gives null both when nothing is found
        // and when the found object is not a button, and both cases take the same logging branch.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }

        // Nested controls are addressed by their full slash-separated path from the panel root, so
        // moving Button_Infor2 out of Group_Step2 in the layout breaks this lookup even though its
        // name is unchanged.
        m_Button_Infor2 = FindUIObject("Group_Infor/Group_Step2/Button_Infor2") as IXUIButton;
        if (null == m_Button_Infor2)
        {
            Debug.Log("Button_Infor2 is null!");
        }

        m_Button_Infor1 = FindUIObject("Group_Infor/Group_Step1/Button_Infor1") as IXUIButton;
        if (null == m_Button_Infor1)
        {
            Debug.Log("Button_Infor1 is null!");
        }

        m_List_Recharge = FindUIObject("List_Recharge") as IXUIList;
        if (null == m_List_Recharge)
        {
            Debug.Log("List_Recharge is null!");
        }

        // Group_Gift is a root-level group, while the Step1 to Step3 groups below all sit under
        // Group_Infor, and their labels, buttons and sprite are looked up through that same
        // prefix.
        m_Group_Gift = FindUIObject("Group_Gift") as IXUIGroup;
        if (null == m_Group_Gift)
        {
            Debug.Log("Group_Gift is null!");
        }

        m_Group_Step3 = FindUIObject("Group_Infor/Group_Step3") as IXUIGroup;
        if (null == m_Group_Step3)
        {
            Debug.Log("Group_Step3 is null!");
        }

        m_Group_Step2 = FindUIObject("Group_Infor/Group_Step2") as IXUIGroup;
        if (null == m_Group_Step2)
        {
            Debug.Log("Group_Step2 is null!");
        }

        m_Group_Step1 = FindUIObject("Group_Infor/Group_Step1") as IXUIGroup;
        if (null == m_Group_Step1)
        {
            Debug.Log("Group_Step1 is null!");
        }

        m_Label_9980 = FindUIObject("Group_Gift/Label_9980") as IXUILabel;
        if (null == m_Label_9980)
        {
            Debug.Log("Label_9980 is null!");
        }

        m_Label_Infor3_1 = FindUIObject("Group_Infor/Group_Step3/Label_Infor3_1") as IXUILabel;
        if (null == m_Label_Infor3_1)
        {
            Debug.Log("Label_Infor3_1 is null!");
        }

        m_Label_Infor2_1 = FindUIObject("Group_Infor/Group_Step2/Label_Infor2_1") as IXUILabel;
        if (null == m_Label_Infor2_1)
        {
            Debug.Log("Label_Infor2_1 is null!");
        }

        m_Label_Infor2_2 = FindUIObject("Group_Infor/Group_Step2/Label_Infor2_2") as IXUILabel;
        if (null == m_Label_Infor2_2)
        {
            Debug.Log("Label_Infor2_2 is null!");
        }

        m_Label_Infor2_3 = FindUIObject("Group_Infor/Group_Step2/Label_Infor2_3") as IXUILabel;
        if (null == m_Label_Infor2_3)
        {
            Debug.Log("Label_Infor2_3 is null!");
        }

        m_Label_Infor2_4 = FindUIObject("Group_Infor/Group_Step2/Label_Infor2_4") as IXUILabel;
        if (null == m_Label_Infor2_4)
        {
            Debug.Log("Label_Infor2_4 is null!");
        }

        m_Label_Infor1_1 = FindUIObject("Group_Infor/Group_Step1/Label_Infor1_1") as IXUILabel;
        if (null == m_Label_Infor1_1)
        {
            Debug.Log("Label_Infor1_1 is null!");
        }

        m_Label_Infor1_2 = FindUIObject("Group_Infor/Group_Step1/Label_Infor1_2") as IXUILabel;
        if (null == m_Label_Infor1_2)
        {
            Debug.Log("Label_Infor1_2 is null!");
        }

        m_Label_Infor1_3 = FindUIObject("Group_Infor/Group_Step1/Label_Infor1_3") as IXUILabel;
        if (null == m_Label_Infor1_3)
        {
            Debug.Log("Label_Infor1_3 is null!");
        }

        m_Sprite_APP = FindUIObject("Sprite_APP") as IXUISprite;
        if (null == m_Sprite_APP)
        {
            Debug.Log("Sprite_APP is null!");
        }

        m_Sprite_Infor1 = FindUIObject("Group_Infor/Group_Step1/Sprite_Infor1") as IXUISprite;
        if (null == m_Sprite_Infor1)
        {
            Debug.Log("Sprite_Infor1 is null!");
        }

        m_ProgressBar_Infor2 = FindUIObject("Group_Infor/Group_Step2/ProgressBar_Infor2") as IXUIProgress;
        if (null == m_ProgressBar_Infor2)
        {
            Debug.Log("ProgressBar_Infor2 is null!");
        }

        // Fallback runs only when the factory reports that it is needed; otherwise any control
        // that was not found stays null, and code that uses it must cope with null.
        if (ServiceLocator<UIFactory>.Instance().NeedsFallbackControls())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces only fields that are still null, so controls found in Init are never overwritten,
    /// and a second call creates nothing once all fields are set. Each branch logs a warning naming
    /// the dialog and the control, then asks the factory for a new control by type name. The type
    /// string must match the field's interface, because the result is cast with as, and a mismatch
    /// leaves the field null again.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Button_Close------ is null. ");
            // XUIButton is requested for every IXUIButton field; the branches below follow the
            // same pattern with XUIList, XUIGroup, XUILabel, XUISprite and XUIProgress.
            m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_Button_Infor2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Button_Infor2------ is null. ");
            m_Button_Infor2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_Button_Infor1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Button_Infor1------ is null. ");
            m_Button_Infor1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_List_Recharge)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : List_Recharge------ is null. ");
            m_List_Recharge = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIList") as IXUIList;
        }

        if (null == m_Group_Gift)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Group_Gift------ is null. ");
            m_Group_Gift = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Group_Step3)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Group_Step3------ is null. ");
            m_Group_Step3 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Group_Step2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Group_Step2------ is null. ");
            m_Group_Step2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Group_Step1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Group_Step1------ is null. ");
            m_Group_Step1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIGroup") as IXUIGroup;
        }

        if (null == m_Label_9980)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_9980------ is null. ");
            m_Label_9980 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor3_1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor3_1------ is null. ");
            m_Label_Infor3_1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor2_1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor2_1------ is null. ");
            m_Label_Infor2_1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor2_2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor2_2------ is null. ");
            m_Label_Infor2_2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor2_3)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor2_3------ is null. ");
            m_Label_Infor2_3 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor2_4)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor2_4------ is null. ");
            m_Label_Infor2_4 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor1_1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor1_1------ is null. ");
            m_Label_Infor1_1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor1_2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor1_2------ is null. ");
            m_Label_Infor1_2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Infor1_3)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Label_Infor1_3------ is null. ");
            m_Label_Infor1_3 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Sprite_APP)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Sprite_APP------ is null. ");
            m_Sprite_APP = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUISprite") as IXUISprite;
        }

        if (null == m_Sprite_Infor1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : Sprite_Infor1------ is null. ");
            m_Sprite_Infor1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUISprite") as IXUISprite;
        }

        if (null == m_ProgressBar_Infor2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRecharge : ProgressBar_Infor2------ is null. ");
            // This is the last branch. A new control field needs both a lookup in Init and a
            // matching branch here, or it never gets a fallback.
            m_ProgressBar_Infor2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIProgress") as IXUIProgress;
        }
    }
}
