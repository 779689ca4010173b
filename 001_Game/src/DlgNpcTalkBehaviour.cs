/*
 * Looks up every widget of the dialogue panel by a slash-separated path below the panel, casts
 * each to its expected interface and keeps it in a public field for other code to use after Init.
 * Each lookup that yields null is logged with Debug.Log, and the field stays null. When the
 * UIFactory reports debug mode, Init then calls HandleNullException, which warns about each field
 * that is still null and fills it with an object that the factory returns for the matching type
 * name. Outside debug mode, callers must be ready for null fields.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

/// <summary>
/// All widget fields are public and are only filled by Init, so reading them before Init has run
/// gives null.
/// </summary>
public class DlgNpcTalkBehaviour : XUIPanel
{
    /// <summary>
    /// The six award labels sit under the Award node. Each name also has a variant ending in 1,
    /// which is looked up on its own path and gets its own log line.
    /// </summary>
    public IXUILabel m_Label_Exp;
    public IXUILabel m_Label_Exp1;
    public IXUILabel m_Label_Money;
    public IXUILabel m_Label_Money1;
    public IXUILabel m_Label_SkillExp;
    public IXUILabel m_Label_SkillExp1;
    public IXUILabel m_Label_NpcTalk;
    public IXUILabel m_Label_NpcName;
    /// <summary>
    /// Both lists are reached through nested paths: the award list sits under Award, and the task
    /// list sits under Task/Panel.
    /// </summary>
    public IXUIList m_List_AwardItem;
    public IXUIList m_List_Task;
    public IXUIButton m_Button_Next;
    public IXUIButton m_ImageButton_Shop;
    public IXUIButton m_ImageButton_Other;
    public IXUIButton m_ImageButton_Upgrade;
    public IXUIButton m_ImageButton_Talk;
    public IXUIButton m_Button_Close;
    /// <summary>
    /// Unlike the two background fields, this field is typed as IXUIPicture. Its lookup and its
    /// debug replacement both cast to that interface, so an object that is only a sprite would come
    /// back null.
    /// </summary>
    public IXUIPicture m_Sprite_Head;
    public IXUISprite m_Sprite_BGStretch;
    public IXUISprite m_Sprite_Talk_BGStretch;
    /// <summary>
    /// Holds the Task node itself, which is the parent of the path used for m_List_Task.
    /// </summary>
    public IXUIGroup m_Task;

    public override void Init()
    {
        // The base Init runs before any FindUIObject call, so whatever the base class prepares in
        // Init is in place for the lookups.
        base.Init();
        // The cast with as gives null in two cases: no object at the path, or an object that lacks
        // the interface. For example, if Award/Label_Exp resolved to a button, the field would be
        // null. Both cases produce the same log line.
        m_Label_Exp = FindUIObject("Award/Label_Exp") as IXUILabel;
        if (m_Label_Exp == null) { Debug.Log("Label_Exp is null!"); }
        m_Label_Exp1 = FindUIObject("Award/Label_Exp1") as IXUILabel;
        if (m_Label_Exp1 == null) { Debug.Log("Label_Exp1 is null!"); }
        m_Label_Money = FindUIObject("Award/Label_Money") as IXUILabel;
        if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }
        m_Label_Money1 = FindUIObject("Award/Label_Money1") as IXUILabel;
        if (m_Label_Money1 == null) { Debug.Log("Label_Money1 is null!"); }
        m_Label_SkillExp = FindUIObject("Award/Label_SkillExp") as IXUILabel;
        if (m_Label_SkillExp == null) { Debug.Log("Label_SkillExp is null!"); }
        m_Label_SkillExp1 = FindUIObject("Award/Label_SkillExp1") as IXUILabel;
        if (m_Label_SkillExp1 == null) { Debug.Log("Label_SkillExp1 is null!"); }
        // Paths are relative to the panel: Label_NpcTalk sits at the root, while the name label
        // and the head picture share the Npc node.
        m_Label_NpcTalk = FindUIObject("Label_NpcTalk") as IXUILabel;
        if (m_Label_NpcTalk == null) { Debug.Log("Label_NpcTalk is null!"); }
        m_Label_NpcName = FindUIObject("Npc/Label_NpcName") as IXUILabel;
        if (m_Label_NpcName == null) { Debug.Log("Label_NpcName is null!"); }
        m_List_AwardItem = FindUIObject("Award/List_AwardItem") as IXUIList;
        if (m_List_AwardItem == null) { Debug.Log("List_AwardItem is null!"); }
        // This path runs two levels deep, Task then Panel. If either node is renamed in the
        // layout, the lookup fails and only this field is logged as null.
        m_List_Task = FindUIObject("Task/Panel/List_Task") as IXUIList;
        if (m_List_Task == null) { Debug.Log("List_Task is null!"); }
        m_Button_Next = FindUIObject("Button_Next") as IXUIButton;
        if (m_Button_Next == null) { Debug.Log("Button_Next is null!"); }
        m_ImageButton_Shop = FindUIObject("Function/ImageButton_Shop") as IXUIButton;
        if (m_ImageButton_Shop == null) { Debug.Log("ImageButton_Shop is null!"); }
        m_ImageButton_Other = FindUIObject("Function/ImageButton_Other") as IXUIButton;
        if (m_ImageButton_Other == null) { Debug.Log("ImageButton_Other is null!"); }
        m_ImageButton_Upgrade = FindUIObject("Function/ImageButton_Upgrade") as IXUIButton;
        if (m_ImageButton_Upgrade == null) { Debug.Log("ImageButton_Upgrade is null!"); }
        m_ImageButton_Talk = FindUIObject("Function/ImageButton_Talk") as IXUIButton;
        if (m_ImageButton_Talk == null) { Debug.Log("ImageButton_Talk is null!"); }
        // The close button is found under the Anchor_TopLeft node, not at the root like
        // Button_Next.
        m_Button_Close = FindUIObject("Anchor_TopLeft/Button_Close") as IXUIButton;
        if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }
        m_Sprite_Head = FindUIObject("Npc/Sprite_Head") as IXUIPicture;
        if (m_Sprite_Head == null) { Debug.Log("Sprite_Head is null!"); }
        m_Sprite_BGStretch = FindUIObject("Sprite_BGStretch") as IXUISprite;
        if (m_Sprite_BGStretch == null) { Debug.Log("Sprite_BGStretch is null!"); }
        m_Sprite_Talk_BGStretch = FindUIObject("Sprite_Talk_BGStretch") as IXUISprite;
        if (m_Sprite_Talk_BGStretch == null) { Debug.Log("Sprite_Talk_BGStretch is null!"); }
        // Looked up last. A null here does not stop the run; the debug step below still runs.
        m_Task = FindUIObject("Task") as IXUIGroup;
        if (m_Task == null) { Debug.Log("Task is null!"); }
        // The factory is fetched from the ServiceLocator at the moment of the check. Only when
        // IsDebug returns true are null fields filled in; otherwise they remain null after Init.
        if (ServiceLocator<UIFactory>.GetInstance().IsDebug())
        {
            HandleNullException();
        }
    }

   
    /// <summary>
    /// Only fields that are still null are touched, so fields bound in Init keep their objects, and
    /// a second call changes nothing for fields already filled. Each replaced field logs one
    /// warning that names the widget.
    /// </summary>
    public void HandleNullException()
    {
        // The factory is asked by the type name string, here XUILabel. The result goes through the
        // same as cast, so if the factory returns an object of another type, the field stays null
        // even after the warning.
        if (m_Label_Exp == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_Exp------ is null. "); m_Label_Exp = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_Exp1 == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_Exp1------ is null. "); m_Label_Exp1 = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_Money == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_Money------ is null. "); m_Label_Money = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_Money1 == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_Money1------ is null. "); m_Label_Money1 = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_SkillExp == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_SkillExp------ is null. "); m_Label_SkillExp = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_SkillExp1 == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_SkillExp1------ is null. "); m_Label_SkillExp1 = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_NpcTalk == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_NpcTalk------ is null. "); m_Label_NpcTalk = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        if (m_Label_NpcName == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Label_NpcName------ is null. "); m_Label_NpcName = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUILabel") as IXUILabel; }
        // Each list field makes its own FindIXUIObject call with the XUIList key. This code does
        // not show whether the two calls return the same object.
        if (m_List_AwardItem == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : List_AwardItem------ is null. "); m_List_AwardItem = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIList") as IXUIList; }
        if (m_List_Task == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : List_Task------ is null. "); m_List_Task = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIList") as IXUIList; }
        if (m_Button_Next == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Button_Next------ is null. "); m_Button_Next = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        if (m_ImageButton_Shop == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : ImageButton_Shop------ is null. "); m_ImageButton_Shop = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        if (m_ImageButton_Other == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : ImageButton_Other------ is null. "); m_ImageButton_Other = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        if (m_ImageButton_Upgrade == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : ImageButton_Upgrade------ is null. "); m_ImageButton_Upgrade = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        if (m_ImageButton_Talk == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : ImageButton_Talk------ is null. "); m_ImageButton_Talk = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        if (m_Button_Close == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Button_Close------ is null. "); m_Button_Close = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIButton") as IXUIButton; }
        // The key XUIPicture matches the IXUIPicture field type. If a key and its interface
        // differ, the cast gives null.
        if (m_Sprite_Head == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Sprite_Head------ is null. "); m_Sprite_Head = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIPicture") as IXUIPicture; }
        if (m_Sprite_BGStretch == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Sprite_BGStretch------ is null. "); m_Sprite_BGStretch = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUISprite") as IXUISprite; }
        if (m_Sprite_Talk_BGStretch == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Sprite_Talk_BGStretch------ is null. "); m_Sprite_Talk_BGStretch = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUISprite") as IXUISprite; }
        // The group field uses the XUIGroup key, which ends the pass over all twenty fields in the
        // same order as Init.
        if (m_Task == null){ Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcTalk : Task------ is null. "); m_Task = ServiceLocator<UIFactory>.GetInstance().FindIXUIObject("XUIGroup") as IXUIGroup; }
    }
}
