/*
 * Binds the widgets of the guild welfare dialog to typed fields by looking each one up through
 * FindUIObject, using a slash path relative to the panel, and casting it to the expected
 * interface. Init does every lookup in a fixed order and writes a plain log line for each one that
 * comes back null. Only once all lookups are done does it check the UIManager singleton's
 * ProtectionEnabled flag. If the flag is on, HandleNullException revisits exactly the fields still
 * null, logs a warning and fills each from UIManager by type name. The fields are the only state,
 * and callers read them after Init.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// Panel behaviour whose only job is to override Init and bind widgets; HandleNullException is
/// public, so it can also be run again after Init.
/// </summary>
public class DlgGuildWelfareBehaviour : XUIPanel
{
    /// <summary>
    /// These three groups belong to the Function1 subtree: the Function1 root, its Group_Button2
    /// holding the No2/Ok2 buttons, and its Message1 area.
    /// </summary>
    public IXUIGroup m_Function1;
    public IXUIGroup m_Group_Button2;
    public IXUIGroup m_Message1;
    /// <summary>
    /// Function2 is a second root subtree, with its own button group, its Ok button and the
    /// LabelInfoSp label; it shares nothing with Function1.
    /// </summary>
    public IXUIGroup m_Function2;
    public IXUIGroup m_Group_Button;
    public IXUIButton m_Button_No2;
    public IXUIButton m_Button_Ok2;
    public IXUIButton m_Button_Ok;
    /// <summary>
    /// Looked up at the panel root ("Button_Close") rather than under either Function subtree.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_No2;
    public IXUILabel m_Label_Ok2;
    public IXUILabel m_Label_TitleValue;
    public IXUILabel m_Label_TowerAwardInfo;
    public IXUILabel m_Label_TowerAwardInfo2;

    /// <summary>
    /// The five cost and box labels all sit under Function1/Group_Label, but Group_Label itself is
    /// never bound to a field.
    /// </summary>
    public IXUILabel m_LabelCost1;
    public IXUILabel m_LabelBox;
    public IXUILabel m_LabelCost2;
    public IXUILabel m_LabelCostValue1;
    public IXUILabel m_LabelCostValue2;


    public IXUILabel m_Label_Tip;
    public IXUILabel m_LabelInfoSp;
    public IXUILabel m_Label_Ok;
    /// <summary>
    /// Found at Function1/Currency/List_ShowItem; the intermediate Currency node is only part of
    /// the path and has no field.
    /// </summary>
    public IXUIList m_List_ShowItem;
    /// <summary>
    /// Both sprites live under Function1/Message1/Group_Scale, so the layout must nest them in that
    /// order for the lookup to succeed.
    /// </summary>
    public IXUISprite m_SlicedSprite_BG;
    public IXUISprite m_Sprite_BGStretch;
    /// <summary>
    /// The order matters: base.Init runs first, then every FindUIObject lookup, and the protection
    /// pass comes last so it sees the final null or non-null state of every field.
    /// </summary>
    public override void Init()
    {
        // Runs before any lookup, so whatever the base panel sets up in Init is in place when
        // FindUIObject is called.
        base.Init();
        // The `as` cast yields null both when nothing is found at the path and when the object
        // found does not implement IXUIGroup, so the log line below cannot tell a missing node
        // from a node of the wrong type.
        m_Function1 = FindUIObject("Function1") as IXUIGroup;
        if(m_Function1 == null)
        {
            Debug.Log("Function1 is null!");
        }
        m_Group_Button2 = FindUIObject("Function1/Group_Button2") as IXUIGroup;
        if(m_Group_Button2 == null)
        {
            Debug.Log("Group_Button2 is null!");
        }
        m_Message1 = FindUIObject("Function1/Message1") as IXUIGroup;
        if(m_Message1 == null)
        {
            Debug.Log("Message1 is null!");
        }
        m_Function2 = FindUIObject("Function2") as IXUIGroup;
        if(m_Function2 == null)
        {
            Debug.Log("Function2 is null!");
        }
        m_Group_Button = FindUIObject("Function2/Group_Button") as IXUIGroup;
        if(m_Group_Button == null)
        {
            Debug.Log("Group_Button is null!");
        }
        // Paths nest to any depth; for example, Button_No2 is resolved through Function1, then
        // Group_Button2, then Button_No2, and its label adds one more step, "/Label_No2".
        m_Button_No2 = FindUIObject("Function1/Group_Button2/Button_No2") as IXUIButton;
        if(m_Button_No2 == null)
        {
            Debug.Log("Button_No2 is null!");
        }
        m_Button_Ok2 = FindUIObject("Function1/Group_Button2/Button_Ok2") as IXUIButton;
        if(m_Button_Ok2 == null)
        {
            Debug.Log("Button_Ok2 is null!");
        }
        m_Button_Ok = FindUIObject("Function2/Group_Button/Button_Ok") as IXUIButton;
        if(m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Label_No2 = FindUIObject("Function1/Group_Button2/Button_No2/Label_No2") as IXUILabel;
        if(m_Label_No2 == null)
        {
            Debug.Log("Label_No2 is null!");
        }
        m_Label_Ok2 = FindUIObject("Function1/Group_Button2/Button_Ok2/Label_Ok2") as IXUILabel;
        if(m_Label_Ok2 == null)
        {
            Debug.Log("Label_Ok2 is null!");
        }
        m_Label_TitleValue = FindUIObject("Function1/Label_TitleValue") as IXUILabel;
        if(m_Label_TitleValue == null)
        {
            Debug.Log("Label_TitleValue is null!");
        }
        m_Label_TowerAwardInfo = FindUIObject("Function1/Message1/Label_TowerAwardInfo") as IXUILabel;
        if(m_Label_TowerAwardInfo == null)
        {
            Debug.Log("Label_TowerAwardInfo is null!");
        }
        m_Label_TowerAwardInfo2 = FindUIObject("Function1/Message1/Label_TowerAwardInfo2") as IXUILabel;
        if(m_Label_TowerAwardInfo2 == null)
        {
            Debug.Log("Label_TowerAwardInfo2 is null!");
        }
        // This lookup and the four that follow use `if (x == null)` with a space, but they behave
        // the same as the others: log and leave the field null.
        m_LabelCost1 = FindUIObject("Function1/Group_Label/LabelCost1") as IXUILabel;
        if (m_LabelCost1 == null)
        {
            Debug.Log("LabelCost1 is null!");
        }
        m_LabelBox = FindUIObject("Function1/Group_Label/LabelBox") as IXUILabel;
        if (m_LabelBox == null)
        {
            Debug.Log("LabelBox is null!");
        }
        m_LabelCost2 = FindUIObject("Function1/Group_Label/LabelCost2") as IXUILabel;
        if (m_LabelCost2 == null)
        {
            Debug.Log("LabelCost2 is null!");
        }
        m_LabelCostValue1 = FindUIObject("Function1/Group_Label/LabelCostValue1") as IXUILabel;
        if (m_LabelCostValue1 == null)
        {
            Debug.Log("LabelCostValue1 is null!");
        }
        m_LabelCostValue2 = FindUIObject("Function1/Group_Label/LabelCostValue2") as IXUILabel;
        if (m_LabelCostValue2 == null)
        {
            Debug.Log("LabelCostValue2 is null!");
        }
        m_Label_Tip = FindUIObject("Function1/Label_Tip") as IXUILabel;
        if(m_Label_Tip == null)
        {
            Debug.Log("Label_Tip is null!");
        }
        m_LabelInfoSp = FindUIObject("Function2/LabelInfoSp") as IXUILabel;
        if(m_LabelInfoSp == null)
        {
            Debug.Log("LabelInfoSp is null!");
        }
        m_Label_Ok = FindUIObject("Function2/Group_Button/Button_Ok/Label_Ok") as IXUILabel;
        if(m_Label_Ok == null)
        {
            Debug.Log("Label_Ok is null!");
        }
        // The cast is to IXUIList, so the node must carry a list component, not just any widget.
        m_List_ShowItem = FindUIObject("Function1/Currency/List_ShowItem") as IXUIList;
        if(m_List_ShowItem == null)
        {
            Debug.Log("List_ShowItem is null!");
        }
        m_SlicedSprite_BG = FindUIObject("Function1/Message1/Group_Scale/SlicedSprite_BG") as IXUISprite;
        if(m_SlicedSprite_BG == null)
        {
            Debug.Log("SlicedSprite_BG is null!");
        }
        m_Sprite_BGStretch = FindUIObject("Function1/Message1/Group_Scale/Sprite_BGStretch") as IXUISprite;
        if(m_Sprite_BGStretch == null)
        {
            Debug.Log("Sprite_BGStretch is null!");
        }
        // When protection is off, every field that failed to resolve stays null after Init, and
        // any member access on it throws a NullReferenceException.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Makes one pass over all fields in the order they were declared; each field that is still
    /// null gets a warning naming the dialog and the missing widget, and is then replaced with
    /// whatever UIManager returns for the matching type name.
    /// </summary>
    public void HandleNullException()
    {
        // Fields that are already set are left alone, so calling this method again overwrites
        // nothing that resolved earlier.
        if (m_Function1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Function1------ is null. ");
            // The string names a concrete type ("XUIGroup") while the result is cast to the
            // interface; if that component does not implement IXUIGroup, the cast gives null and
            // the field stays null even after this step.
            m_Function1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Button2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Group_Button2------ is null. ");
            m_Group_Button2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Message1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Message1------ is null. ");
            m_Message1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Function2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Function2------ is null. ");
            m_Function2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Button == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Group_Button------ is null. ");
            m_Group_Button = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Button_No2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Button_No2------ is null. ");
            // Buttons use the "XUIButton" type name; every null button field is filled by the same
            // call with the same string.
            m_Button_No2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Ok2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Button_Ok2------ is null. ");
            m_Button_Ok2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Button_Ok------ is null. ");
            m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_No2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_No2------ is null. ");
            // Labels use "XUILabel"; fourteen label fields go through this identical branch, each
            // with its own widget name in the warning.
            m_Label_No2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Ok2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_Ok2------ is null. ");
            m_Label_Ok2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_TitleValue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_TitleValue------ is null. ");
            m_Label_TitleValue = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_TowerAwardInfo == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_TowerAwardInfo------ is null. ");
            m_Label_TowerAwardInfo = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_TowerAwardInfo2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_TowerAwardInfo2------ is null. ");
            m_Label_TowerAwardInfo2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelCost1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelCost1------ is null. ");
            m_LabelCost1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelBox == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelBox------ is null. ");
            m_LabelBox = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelCost2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelCost2------ is null. ");
            m_LabelCost2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelCostValue1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelCostValue1------ is null. ");
            m_LabelCostValue1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelCostValue2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelCostValue2------ is null. ");
            m_LabelCostValue2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_Tip------ is null. ");
            m_Label_Tip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_LabelInfoSp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : LabelInfoSp------ is null. ");
            m_LabelInfoSp = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Label_Ok------ is null. ");
            m_Label_Ok = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_ShowItem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : List_ShowItem------ is null. ");
            // The list is the only IXUIList field, so it is the only place that asks UIManager for
            // "XUIList".
            m_List_ShowItem = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_SlicedSprite_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : SlicedSprite_BG------ is null. ");
            // Both sprite fields ask for "XUISprite", so after this pass both hold the result of
            // the same lookup by type name.
            m_SlicedSprite_BG = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_BGStretch == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildWelfare : Sprite_BGStretch------ is null. ");
            m_Sprite_BGStretch = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
