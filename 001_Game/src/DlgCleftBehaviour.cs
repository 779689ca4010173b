/*
 * Binds a dialog's controls to typed fields once, when the panel is initialized. Init looks up
 * each control by name or slash-separated path, casts it to the interface its field expects, and
 * logs every lookup that comes back empty. After all lookups, and only when the UI manager's
 * protection flag is on, HandleNullException walks the same fields in the same order. It fills
 * each still-null field with a component requested from the UI manager singleton by type name. The
 * fields are public, so after Init they are the shared state for any code that drives this dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using Common.Structs;
using Common.Structs.ProtoBuf;
using Common.Utils;
using Common.Data;
using Game.Data;
using Game;
using Game.UI;

/// <summary>
/// Derives from XUIPanel and overrides its Init; every field below starts null until Init assigns
/// it.
/// </summary>
public class DlgCleftBehaviour : XUIPanel
{
    /// <summary>
    /// Buttons: the _H pair sits under Group_History, and Get1 and Get2 sit under the two message
    /// groups, as the lookup paths in Init show.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Challenge;
    public IXUIButton m_Button_Get1;
    public IXUIButton m_Button_Get2;
    public IXUIButton m_Button_Rule;
    public IXUIButton m_Button_Close_H;
    public IXUIButton m_Button_Rule_H;
    public IXUIButton m_Button_History;
    /// <summary>
    /// Sprites and one picture: Sprite_BG2 is looked up under XXX_MainFrame, the other two at the
    /// panel's top level.
    /// </summary>
    public IXUISprite m_Sprite_BG2;
    public IXUISprite m_Sprite_Model;
    public IXUIPicture m_Texture_Me;
    /// <summary>
    /// Labels: several sit inside a group, so renaming that group in the UI resource also changes
    /// the path their lookup needs.
    /// </summary>
    public IXUILabel m_Label_Time;
    public IXUILabel m_Label_LastTime;
    public IXUILabel m_Label_LastMonster;
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_MessengeTip;
    public IXUILabel m_Label_MessengeTip_H;
    public IXUILabel m_Label_HistoryTip;
    /// <summary>
    /// Groups, including AwardEffect, which is nested under Group_FinalMessenge rather than at the
    /// top level.
    /// </summary>
    public IXUIGroup m_Group_FinalMessenge;
    public IXUIGroup m_AwardEffect;
    public IXUIGroup m_Group_Messenge;
    public IXUIGroup m_Group_History;
    public IXUIGroup m_Group_KeepEffect;
    public IXUIGroup m_Group_AppearEffect;
    /// <summary>
    /// Lists: each is nested at least one level deep, and List_Content is two levels under
    /// Group_History.
    /// </summary>
    public IXUIList m_Group_Item1;
    public IXUIList m_Group_Item2;
    public IXUIList m_List_Content;

    /// <summary>
    /// Runs base.Init first, then resolves every field. The safeguard pass must come last because
    /// it only fills fields that the lookups left null.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The as cast also turns a control of the wrong type into null, so a log line here can
        // mean either an absent object or one that does not implement IXUIButton.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            // Only logs: the field stays null and Init carries on, so one missing control never
            // stops the remaining controls from being resolved.
            Debug.Log("Button_Close is null!");
        }

        m_Button_Challenge = FindUIObject("Button_Challenge") as IXUIButton;
        if (m_Button_Challenge == null)
        {
            Debug.Log("Button_Challenge is null!");
        }

        // The path includes the parent group, so this button is found only inside
        // Group_FinalMessenge. Moving it elsewhere in the resource breaks the lookup even if its
        // name is unchanged.
        m_Button_Get1 = FindUIObject("Group_FinalMessenge/Button_Get1") as IXUIButton;
        if (m_Button_Get1 == null)
        {
            Debug.Log("Button_Get1 is null!");
        }

        m_Button_Get2 = FindUIObject("Group_Messenge/Button_Get2") as IXUIButton;
        if (m_Button_Get2 == null)
        {
            Debug.Log("Button_Get2 is null!");
        }

        m_Button_Rule = FindUIObject("Button_Rule") as IXUIButton;
        if (m_Button_Rule == null)
        {
            Debug.Log("Button_Rule is null!");
        }

        m_Button_Close_H = FindUIObject("Group_History/Button_Close_H") as IXUIButton;
        if (m_Button_Close_H == null)
        {
            Debug.Log("Button_Close_H is null!");
        }

        m_Button_Rule_H = FindUIObject("Group_History/Button_Rule_H") as IXUIButton;
        if (m_Button_Rule_H == null)
        {
            Debug.Log("Button_Rule_H is null!");
        }

        m_Button_History = FindUIObject("Button_History") as IXUIButton;
        if (m_Button_History == null)
        {
            Debug.Log("Button_History is null!");
        }

        m_Sprite_BG2 = FindUIObject("XXX_MainFrame/Sprite_BG2") as IXUISprite;
        if (m_Sprite_BG2 == null)
        {
            Debug.Log("Sprite_BG2 is null!");
        }

        m_Sprite_Model = FindUIObject("Sprite_Model") as IXUISprite;
        if (m_Sprite_Model == null)
        {
            Debug.Log("Sprite_Model is null!");
        }

        m_Texture_Me = FindUIObject("Texture_Me") as IXUIPicture;
        if (m_Texture_Me == null)
        {
            Debug.Log("Texture_Me is null!");
        }

        m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
        if (m_Label_Time == null)
        {
            Debug.Log("Label_Time is null!");
        }

        m_Label_LastTime = FindUIObject("Label_LastTime") as IXUILabel;
        if (m_Label_LastTime == null)
        {
            Debug.Log("Label_LastTime is null!");
        }

        m_Label_LastMonster = FindUIObject("Label_LastMonster") as IXUILabel;
        if (m_Label_LastMonster == null)
        {
            Debug.Log("Label_LastMonster is null!");
        }

        // Label_Title shares the Group_FinalMessenge prefix with Button_Get1, AwardEffect and
        // Group_Item1, so renaming that group affects four lookups besides the group's own.
        m_Label_Title = FindUIObject("Group_FinalMessenge/Label_Title") as IXUILabel;
        if (m_Label_Title == null)
        {
            Debug.Log("Label_Title is null!");
        }

        m_Label_MessengeTip = FindUIObject("Group_Messenge/Label_MessengeTip") as IXUILabel;
        if (m_Label_MessengeTip == null)
        {
            Debug.Log("Label_MessengeTip is null!");
        }

        m_Label_MessengeTip_H = FindUIObject("Group_History/Label_MessengeTip_H") as IXUILabel;
        if (m_Label_MessengeTip_H == null)
        {
            Debug.Log("Label_MessengeTip_H is null!");
        }

        m_Label_HistoryTip = FindUIObject("Group_History/Label_HistoryTip") as IXUILabel;
        if (m_Label_HistoryTip == null)
        {
            Debug.Log("Label_HistoryTip is null!");
        }

        m_Group_FinalMessenge = FindUIObject("Group_FinalMessenge") as IXUIGroup;
        if (m_Group_FinalMessenge == null)
        {
            Debug.Log("Group_FinalMessenge is null!");
        }

        m_AwardEffect = FindUIObject("Group_FinalMessenge/AwardEffect") as IXUIGroup;
        if (m_AwardEffect == null)
        {
            Debug.Log("AwardEffect is null!");
        }

        m_Group_Messenge = FindUIObject("Group_Messenge") as IXUIGroup;
        if (m_Group_Messenge == null)
        {
            Debug.Log("Group_Messenge is null!");
        }

        m_Group_History = FindUIObject("Group_History") as IXUIGroup;
        if (m_Group_History == null)
        {
            Debug.Log("Group_History is null!");
        }

        m_Group_KeepEffect = FindUIObject("Group_KeepEffect") as IXUIGroup;
        if (m_Group_KeepEffect == null)
        {
            Debug.Log("Group_KeepEffect is null!");
        }

        m_Group_AppearEffect = FindUIObject("Group_AppearEffect") as IXUIGroup;
        if (m_Group_AppearEffect == null)
        {
            Debug.Log("Group_AppearEffect is null!");
        }

        m_Group_Item1 = FindUIObject("Group_FinalMessenge/Group_Item1") as IXUIList;
        if (m_Group_Item1 == null)
        {
            Debug.Log("Group_Item1 is null!");
        }

        m_Group_Item2 = FindUIObject("Group_Messenge/Group_Item2") as IXUIList;
        if (m_Group_Item2 == null)
        {
            Debug.Log("Group_Item2 is null!");
        }

        // The path names Group_History twice, so the list must sit under an inner object of that
        // name inside the outer group. Both levels must keep those names for the lookup to
        // succeed.
        m_List_Content = FindUIObject("Group_History/Group_History/List_Content") as IXUIList;
        if (m_List_Content == null)
        {
            Debug.Log("List_Content is null!");
        }
        

        // Placeholders are installed only when the UI manager's ProtectionEnabled is true.
        // Otherwise missing fields stay null, and any later member access on them throws a
        // NullReferenceException.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Public, and touches only null fields, so calling it again leaves already-set fields alone. A
    /// control that Init found is never replaced.
    /// </summary>
    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            // With protection on, a missing control is reported twice: once by Init through
            // Debug.Log and once here as a warning.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Close------ is null. ");
            // The type-name string must match the field's kind. The result goes through as, so if
            // the manager yields nothing of that type, the field is still null after this pass.
            m_Button_Close = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Challenge == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Challenge------ is null. ");
            m_Button_Challenge = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Get1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Get1------ is null. ");
            m_Button_Get1 = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Get2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Get2------ is null. ");
            m_Button_Get2 = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Rule == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Rule------ is null. ");
            m_Button_Rule = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Close_H == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Close_H------ is null. ");
            m_Button_Close_H = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_Rule_H == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_Rule_H------ is null. ");
            m_Button_Rule_H = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if(m_Button_History == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Button_History------ is null. ");
            m_Button_History = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        // Sprites ask for XUISprite, just as the buttons above ask for XUIButton.
        if(m_Sprite_BG2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Sprite_BG2------ is null. ");
            m_Sprite_BG2 = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Sprite_Model == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Sprite_Model------ is null. ");
            m_Sprite_Model = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if(m_Texture_Me == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Texture_Me------ is null. ");
            // Texture_Me is the only picture field, so it alone asks for XUIPicture.
            m_Texture_Me = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }

        if(m_Label_Time == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_Time------ is null. ");
            m_Label_Time = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_LastTime == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_LastTime------ is null. ");
            m_Label_LastTime = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_LastMonster == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_LastMonster------ is null. ");
            m_Label_LastMonster = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_MessengeTip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_MessengeTip------ is null. ");
            m_Label_MessengeTip = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_MessengeTip_H == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_MessengeTip_H------ is null. ");
            m_Label_MessengeTip_H = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if(m_Label_HistoryTip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Label_HistoryTip------ is null. ");
            m_Label_HistoryTip = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        // Every group, including the nested AwardEffect, takes an XUIGroup placeholder. The
        // placeholder does not depend on where the control sat in the hierarchy.
        if(m_Group_FinalMessenge == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_FinalMessenge------ is null. ");
            m_Group_FinalMessenge = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_AwardEffect == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : AwardEffect------ is null. ");
            m_AwardEffect = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_Group_Messenge == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_Messenge------ is null. ");
            m_Group_Messenge = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_Group_History == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_History------ is null. ");
            m_Group_History = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_Group_KeepEffect == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_KeepEffect------ is null. ");
            m_Group_KeepEffect = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        if(m_Group_AppearEffect == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_AppearEffect------ is null. ");
            m_Group_AppearEffect = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }

        // Each missing field of one kind receives the result of an identical call, so several
        // missing lists can end up referring to the same placeholder.
        if(m_Group_Item1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_Item1------ is null. ");
            m_Group_Item1 = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }

        if(m_Group_Item2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : Group_Item2------ is null. ");
            m_Group_Item2 = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }

        // Last check. The order here matches Init, so a new control needs both a lookup in Init
        // and a matching block here, or its field gets no placeholder.
        if(m_List_Content == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgCleft : List_Content------ is null. ");
            m_List_Content = Game.Common.Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }

    }
}
