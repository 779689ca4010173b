#region Using Direcive
using UnityEngine;
using XUPorterJSON;
using Game.UI;
using Game.UI.UICommon;
using Game.Data;
using Game.Const;
using Game.Script;

#endregion
public class DlgFriendAddBehaviour : Game.UI.UICommon.XUIPanel
{
    #region Member Variables
    /// <summary>
    /// The close button sits at the panel root, while the left, right and search buttons are looked
    /// up under Group_Content.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Left;
    public Game.UI.UICommon.IXUIButton m_Button_Right;
    public Game.UI.UICommon.IXUIButton m_Button_Search;
    /// <summary>
    /// Group_Clause and Group_Search are children of Group_Content, and the search button lives
    /// inside Group_Search.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Group_Content;
    public Game.UI.UICommon.IXUIGroup m_Group_Clause;
    public Game.UI.UICommon.IXUIGroup m_Group_Search;
    /// <summary>
    /// List_Tag sits inside Group_Clause, while List_Emotion and Input_Other are looked up directly
    /// at the panel root.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_List_Tag;
    public Game.UI.UICommon.IXUIList m_List_Emotion;
    public Game.UI.UICommon.IXUIInput m_Input_Other;
    /// <summary>
    /// All four labels are looked up under XXX_MainFrame.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Title;
    public Game.UI.UICommon.IXUILabel m_Label_MyID;
    public Game.UI.UICommon.IXUILabel m_Label_MyID1;
    public Game.UI.UICommon.IXUILabel m_Label_Num;
    #endregion
    /// <summary>
    /// base.Init runs first, before any FindUIObject call. Each lookup casts with "as", so a
    /// missing child and a child of the wrong control type both leave the field null and only log a
    /// message.
    /// </summary>
    public override void Init()
    {
        base.Init();
        this.m_Button_Close = (this.FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton);
        if (this.m_Button_Close == null)
            UnityEngine.Debug.Log("Button_Close is null!");
        this.m_Button_Left = (this.FindUIObject("Group_Content/Button_Left") as Game.UI.UICommon.IXUIButton);
        if (this.m_Button_Left == null)
            UnityEngine.Debug.Log("Button_Left is null!");
        this.m_Button_Right = (this.FindUIObject("Group_Content/Button_Right") as Game.UI.UICommon.IXUIButton);
        if (this.m_Button_Right == null)
            UnityEngine.Debug.Log("Button_Right is null!");
        this.m_Button_Search = (this.FindUIObject("Group_Content/Group_Search/Button_Search") as Game.UI.UICommon.IXUIButton);
        if (this.m_Button_Search == null)
            UnityEngine.Debug.Log("Button_Search is null!");
        this.m_Group_Content = (this.FindUIObject("Group_Content") as Game.UI.UICommon.IXUIGroup);
        if (this.m_Group_Content == null)
            UnityEngine.Debug.Log("Group_Content is null!");
        this.m_Group_Clause = (this.FindUIObject("Group_Content/Group_Clause") as Game.UI.UICommon.IXUIGroup);
        if (this.m_Group_Clause == null)
            UnityEngine.Debug.Log("Group_Clause is null!");
        this.m_Group_Search = (this.FindUIObject("Group_Content/Group_Search") as Game.UI.UICommon.IXUIGroup);
        if (this.m_Group_Search == null)
            UnityEngine.Debug.Log("Group_Search is null!");
        this.m_List_Tag = (this.FindUIObject("Group_Content/Group_Clause/List_Tag") as Game.UI.UICommon.IXUIList);
        if (this.m_List_Tag == null)
            UnityEngine.Debug.Log("List_Tag is null!");
        this.m_List_Emotion = (this.FindUIObject("List_Emotion") as Game.UI.UICommon.IXUIList);
        if (this.m_List_Emotion == null)
            UnityEngine.Debug.Log("List_Emotion is null!");
        this.m_Input_Other = (this.FindUIObject("Input_Other") as Game.UI.UICommon.IXUIInput);
        if (this.m_Input_Other == null)
            UnityEngine.Debug.Log("Input_Other is null!");
        this.m_Label_Title = (this.FindUIObject("XXX_MainFrame/Label_Title") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_Title == null)
            UnityEngine.Debug.Log("Label_Title is null!");
        this.m_Label_MyID = (this.FindUIObject("XXX_MainFrame/Label_MyID") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_MyID == null)
            UnityEngine.Debug.Log("Label_MyID is null!");
        this.m_Label_MyID1 = (this.FindUIObject("XXX_MainFrame/Label_MyID1") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_MyID1 == null)
            UnityEngine.Debug.Log("Label_MyID1 is null!");
        this.m_Label_Num = (this.FindUIObject("XXX_MainFrame/Label_Num") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_Num == null)
            UnityEngine.Debug.Log("Label_Num is null!");
        // The fallback runs only after every lookup, so it sees the final null state of all
        // fourteen fields. Without protection, null fields stay null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Each null field is logged as a warning and replaced through UIManager.GetComponent with the
    /// type name matching its interface: XUIButton, XUIGroup, XUIList, XUIInput or XUILabel. The
    /// replacement comes from the UIManager singleton, not from this panel's hierarchy. If that
    /// call gives nothing or the cast fails, the field stays null.
    /// </summary>
    public void HandleNullException()
        {
            if (this.m_Button_Close == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Button_Close------ is null. ");
                this.m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (this.m_Button_Left == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Button_Left------ is null. ");
                this.m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (this.m_Button_Right == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Button_Right------ is null. ");
                this.m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (this.m_Button_Search == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Button_Search------ is null. ");
                this.m_Button_Search = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (this.m_Group_Content == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Group_Content------ is null. ");
                // The three groups receive the same XUIGroup lookup.
                this.m_Group_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
            }
            if (this.m_Group_Clause == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Group_Clause------ is null. ");
                this.m_Group_Clause = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
            }
            if (this.m_Group_Search == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Group_Search------ is null. ");
                this.m_Group_Search = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
            }
            if (this.m_List_Tag == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : List_Tag------ is null. ");
                // List_Tag and List_Emotion both fall back to an XUIList component.
                this.m_List_Tag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (this.m_List_Emotion == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : List_Emotion------ is null. ");
                this.m_List_Emotion = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
            }
            if (this.m_Input_Other == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Input_Other------ is null. ");
                // The input is the only field that uses the XUIInput type.
                this.m_Input_Other = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput;
            }
            if (this.m_Label_Title == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Label_Title------ is null. ");
                // The four labels fall back to the same XUILabel lookup on the manager.
                this.m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
            }
            if (this.m_Label_MyID == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Label_MyID------ is null. ");
                this.m_Label_MyID = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
            }
            if (this.m_Label_MyID1 == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Label_MyID1------ is null. ");
                this.m_Label_MyID1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
            }
            if (this.m_Label_Num == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendAdd : Label_Num------ is null. ");
                this.m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
            }
        }
}
