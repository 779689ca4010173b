// AUTO: Written by Unity UI Editor at Sat Mar 05 2016 09:30:50
using UnityEngine;
using Game.UI.UICommon;
using Game;
using MessageID = TALNEVEX.MessageID;

/// <summary>
/// Holds typed references to every control of the friends window, each found by its path below the
/// panel in Init. The dialog code reads these public fields, so a field left null by a failed
/// lookup stays null unless HandleNullException replaces it.
/// </summary>
public class DlgFriendBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Fields are declared in the same order that Init looks them up and HandleNullException checks
    /// them. A new control needs a field here, a lookup in Init and a fallback in
    /// HandleNullException, with a type string that matches the field's interface.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Left;
    public Game.UI.UICommon.IXUIButton m_Button_GetFriend;
    public Game.UI.UICommon.IXUIButton m_Button_Right;
    public Game.UI.UICommon.IXUIButton m_Button_Join;
    public Game.UI.UICommon.IXUIButton m_My_Emotion;
    public Game.UI.UICommon.IXUIButton m_Button_Manifesto;
    /// <summary>
    /// The five tab selectors are typed as buttons rather than a checkbox interface, and all live
    /// under the "Subtab" node. This class keeps no selection state between them.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Checkbox_Friend;
    public Game.UI.UICommon.IXUIButton m_Checkbox_LinkMan;
    public Game.UI.UICommon.IXUIButton m_Checkbox_TeamMember;
    public Game.UI.UICommon.IXUIButton m_Checkbox_Around;
    public Game.UI.UICommon.IXUIButton m_Checkbox_BlackList;
    public Game.UI.UICommon.IXUIButton m_Button_Close1;
    public Game.UI.UICommon.IXUIButton m_Button_SetUp_Sp;
    public Game.UI.UICommon.IXUIGroup m_Group_Content;
    public Game.UI.UICommon.IXUIGroup m_Group_Clause;
    public Game.UI.UICommon.IXUIGroup m_Group_Me;
    public Game.UI.UICommon.IXUIGroup m_Group_Panel1;
    public Game.UI.UICommon.IXUIGroup m_Group_Panel2;
    public Game.UI.UICommon.IXUIList m_List_Team;
    public Game.UI.UICommon.IXUIList m_List_Emotion;
    public Game.UI.UICommon.IXUIList m_Style_Me;
    public Game.UI.UICommon.IXUILabel m_NoFriend;
    public Game.UI.UICommon.IXUILabel m_Label_ledear_T;
    public Game.UI.UICommon.IXUILabel m_Label_Manifesto;
    public Game.UI.UICommon.IXUILabel m_Label_Num;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG;
    public Game.UI.UICommon.IXUISprite m_Sprite_BGStretch2;
    public Game.UI.UICommon.IXUIInput m_Input_Other_Sp;
    /// <summary>
    /// Runs base.Init before any lookup, then resolves each control by its path. Each result is
    /// cast with "as", so a missing node and a node of the wrong control type both leave the field
    /// null and produce the same "is null!" line. That line is only an informational Debug.Log and
    /// does not stop the remaining lookups.
    /// </summary>
    public override void Init() {
        base.Init();
        // Paths are relative to the panel. "Button_Close" sits directly under it, while deeper
        // controls need the full chain, such as "Group_Content/Group_Me/Button_Join". Renaming or
        // moving any node in the layout breaks the matching string here.
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Left = FindUIObject("Group_Content/Button_Left") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Button_GetFriend = FindUIObject("Group_Content/Button_GetFriend") as Game.UI.UICommon.IXUIButton;
        if (m_Button_GetFriend == null)
        {
            Debug.Log("Button_GetFriend is null!");
        }
        m_Button_Right = FindUIObject("Group_Content/Button_Right") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }
        // Button_Join is a direct child of Group_Me, while My_Emotion and Button_Manifesto sit one
        // level deeper under its "Me" child, so their paths must include that extra segment.
        m_Button_Join = FindUIObject("Group_Content/Group_Me/Button_Join") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Join == null)
        {
            Debug.Log("Button_Join is null!");
        }
        m_My_Emotion = FindUIObject("Group_Content/Group_Me/Me/My_Emotion") as Game.UI.UICommon.IXUIButton;
        if (m_My_Emotion == null)
        {
            Debug.Log("My_Emotion is null!");
        }
        m_Button_Manifesto = FindUIObject("Group_Content/Group_Me/Me/Button_Manifesto") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Manifesto == null)
        {
            Debug.Log("Button_Manifesto is null!");
        }
        m_Checkbox_Friend = FindUIObject("Subtab/Checkbox_Friend") as Game.UI.UICommon.IXUIButton;
        if (m_Checkbox_Friend == null)
        {
            Debug.Log("Checkbox_Friend is null!");
        }
        m_Checkbox_LinkMan = FindUIObject("Subtab/Checkbox_LinkMan") as Game.UI.UICommon.IXUIButton;
        if (m_Checkbox_LinkMan == null)
        {
            Debug.Log("Checkbox_LinkMan is null!");
        }
        m_Checkbox_TeamMember = FindUIObject("Subtab/Checkbox_TeamMember") as Game.UI.UICommon.IXUIButton;
        if (m_Checkbox_TeamMember == null)
        {
            Debug.Log("Checkbox_TeamMember is null!");
        }
        m_Checkbox_Around = FindUIObject("Subtab/Checkbox_Around") as Game.UI.UICommon.IXUIButton;
        if (m_Checkbox_Around == null)
        {
            Debug.Log("Checkbox_Around is null!");
        }
        m_Checkbox_BlackList = FindUIObject("Subtab/Checkbox_BlackList") as Game.UI.UICommon.IXUIButton;
        if (m_Checkbox_BlackList == null)
        {
            Debug.Log("Checkbox_BlackList is null!");
        }
        // Button_Close1, Button_SetUp_Sp and Input_Other_Sp all come from Group_Panel1, a
        // root-level group separate from Group_Content. Group_Panel2 likewise holds List_Emotion
        // and, under Group_Scale, Sprite_BGStretch2.
        m_Button_Close1 = FindUIObject("Group_Panel1/Button_Close1") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close1 == null)
        {
            Debug.Log("Button_Close1 is null!");
        }
        m_Button_SetUp_Sp = FindUIObject("Group_Panel1/Button_SetUp_Sp") as Game.UI.UICommon.IXUIButton;
        if (m_Button_SetUp_Sp == null)
        {
            Debug.Log("Button_SetUp_Sp is null!");
        }
        // The group fields are looked up after the controls inside them. Each lookup uses its own
        // full path from the panel, and none starts from a previously found field.
        m_Group_Content = FindUIObject("Group_Content") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Content == null)
        {
            Debug.Log("Group_Content is null!");
        }
        m_Group_Clause = FindUIObject("Group_Content/Group_Clause") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Clause == null)
        {
            Debug.Log("Group_Clause is null!");
        }
        m_Group_Me = FindUIObject("Group_Content/Group_Me") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Me == null)
        {
            Debug.Log("Group_Me is null!");
        }
        m_Group_Panel1 = FindUIObject("Group_Panel1") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Panel1 == null)
        {
            Debug.Log("Group_Panel1 is null!");
        }
        m_Group_Panel2 = FindUIObject("Group_Panel2") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Panel2 == null)
        {
            Debug.Log("Group_Panel2 is null!");
        }
        m_List_Team = FindUIObject("Group_Content/Group_Clause/List_Team") as Game.UI.UICommon.IXUIList;
        if (m_List_Team == null)
        {
            Debug.Log("List_Team is null!");
        }
        m_List_Emotion = FindUIObject("Group_Panel2/List_Emotion") as Game.UI.UICommon.IXUIList;
        if (m_List_Emotion == null)
        {
            Debug.Log("List_Emotion is null!");
        }
        // Style_Me is the only list looked up at the panel root, rather than under Group_Content
        // or Group_Panel2.
        m_Style_Me = FindUIObject("Style_Me") as Game.UI.UICommon.IXUIList;
        if (m_Style_Me == null)
        {
            Debug.Log("Style_Me is null!");
        }
        // NoFriend lives in Group_Clause beside List_Team, so both are reached through the same
        // "Group_Content/Group_Clause" prefix.
        m_NoFriend = FindUIObject("Group_Content/Group_Clause/NoFriend") as Game.UI.UICommon.IXUILabel;
        if (m_NoFriend == null)
        {
            Debug.Log("NoFriend is null!");
        }
        m_Label_ledear_T = FindUIObject("Group_Content/Group_Me/Me/Label_ledear_T") as Game.UI.UICommon.IXUILabel;
        if (m_Label_ledear_T == null)
        {
            Debug.Log("Label_ledear_T is null!");
        }
        // Label_Manifesto is a child of Button_Manifesto, so the text shown on that button is set
        // through this label field, not through the button field.
        m_Label_Manifesto = FindUIObject("Group_Content/Group_Me/Me/Button_Manifesto/Label_Manifesto") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Manifesto == null)
        {
            Debug.Log("Label_Manifesto is null!");
        }
        // Label_Num is the only path that starts at "XXX_MainFrame", a subtree outside
        // Group_Content and both panel groups.
        m_Label_Num = FindUIObject("XXX_MainFrame/Label_Num") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Num == null)
        {
            Debug.Log("Label_Num is null!");
        }
        // Sprite_BG is nested inside the My_Emotion button, three levels below Group_Content.
        m_Sprite_BG = FindUIObject("Group_Content/Group_Me/Me/My_Emotion/Sprite_BG") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BG == null)
        {
            Debug.Log("Sprite_BG is null!");
        }
        m_Sprite_BGStretch2 = FindUIObject("Group_Panel2/Group_Scale/Sprite_BGStretch2") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BGStretch2 == null)
        {
            Debug.Log("Sprite_BGStretch2 is null!");
        }
        m_Input_Other_Sp = FindUIObject("Group_Panel1/Input_Other_Sp") as Game.UI.UICommon.IXUIInput;
        if (m_Input_Other_Sp == null)
        {
            Debug.Log("Input_Other_Sp is null!");
        }
        // The fallback runs only when the UIManager singleton has ProtectionEnabled set. With it
        // off, a control missing from the layout stays null, and any member call on that field
        // throws a NullReferenceException.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Replaces each still-null field with a component from UIManager.GetComponent, chosen by a
    /// type name string that matches the field's interface. Fields already found are left
    /// untouched, so calling this again changes only fields that are still null. The result is also
    /// cast with "as", so a returned object that does not implement the interface leaves the field
    /// null with no further message.
    /// </summary>
    public void HandleNullException() {
        if (m_Button_Close == null) {
            // The warning names the dialog ("DlgFriend") and the control. With protection on, a
            // missing control is reported twice: first by the Debug.Log in Init, then by this
            // warning.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Left == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Left------ is null. ");
            m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_GetFriend == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_GetFriend------ is null. ");
            m_Button_GetFriend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Right == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Right------ is null. ");
            m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Join == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Join------ is null. ");
            m_Button_Join = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_My_Emotion == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : My_Emotion------ is null. ");
            m_My_Emotion = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Manifesto == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Manifesto------ is null. ");
            m_Button_Manifesto = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Checkbox_Friend == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Checkbox_Friend------ is null. ");
            m_Checkbox_Friend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Checkbox_LinkMan == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Checkbox_LinkMan------ is null. ");
            m_Checkbox_LinkMan = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Checkbox_TeamMember == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Checkbox_TeamMember------ is null. ");
            m_Checkbox_TeamMember = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Checkbox_Around == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Checkbox_Around------ is null. ");
            m_Checkbox_Around = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Checkbox_BlackList == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Checkbox_BlackList------ is null. ");
            m_Checkbox_BlackList = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Close1 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_Close1------ is null. ");
            m_Button_Close1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_SetUp_Sp == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Button_SetUp_Sp------ is null. ");
            m_Button_SetUp_Sp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        // Group fields ask for "XUIGroup". The string must name a type that implements IXUIGroup,
        // otherwise the cast leaves the field null.
        if (m_Group_Content == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Group_Content------ is null. ");
            m_Group_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Clause == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Group_Clause------ is null. ");
            m_Group_Clause = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Me == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Group_Me------ is null. ");
            m_Group_Me = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Panel1 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Group_Panel1------ is null. ");
            m_Group_Panel1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Panel2 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Group_Panel2------ is null. ");
            m_Group_Panel2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        // List fields, including Style_Me, ask for "XUIList" so the cast to IXUIList can succeed.
        if (m_List_Team == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : List_Team------ is null. ");
            m_List_Team = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_List_Emotion == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : List_Emotion------ is null. ");
            m_List_Emotion = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Style_Me == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Style_Me------ is null. ");
            m_Style_Me = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        // Label fields ask for "XUILabel". This covers all four labels, including Label_Num from
        // the XXX_MainFrame subtree.
        if (m_NoFriend == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : NoFriend------ is null. ");
            m_NoFriend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_ledear_T == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Label_ledear_T------ is null. ");
            m_Label_ledear_T = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Manifesto == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Label_Manifesto------ is null. ");
            m_Label_Manifesto = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Label_Num------ is null. ");
            m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        // Both sprite fields ask for "XUISprite", whether they come from Group_Content or from
        // Group_Panel2.
        if (m_Sprite_BG == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Sprite_BG------ is null. ");
            m_Sprite_BG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_BGStretch2 == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Sprite_BGStretch2------ is null. ");
            m_Sprite_BGStretch2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        // The single input field asks for "XUIInput". It is the last check, matching the last
        // field declared.
        if (m_Input_Other_Sp == null) {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFriend : Input_Other_Sp------ is null. ");
            m_Input_Other_Sp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput;
        }
    }
}
