/*
 * Binds the endless-tower ranking dialog's widgets to public fields. Init looks up the close,
 * state and goto buttons, the paging controls, the info labels, the ranking list and three
 * ranking-type checkboxes by path under the panel. Each miss is logged and its field is left null.
 * If the UIManager singleton reports ProtectionEnabled after all lookups, HandleNullException
 * fills the remaining null fields by component type name. Other code should read these fields only
 * after Init has run.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

/// <summary>
/// Widgets sit in three subtrees plus the root. Group_Page holds the paging buttons and page label,
/// Group_Label holds the info labels, and RankingList holds the checkboxes. The remaining buttons
/// and List_Ranking are at the root.
/// </summary>
public class DlgEndlessTowerRankListBehaviour : XUIPanel {
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_State;
    public IXUIButton m_Button_Goto;
    /// <summary>
    /// Left and Right are found under Group_Page alongside Label_Page; renaming that node makes all
    /// three lookups fail.
    /// </summary>
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUILabel m_Label_Page;
    public IXUILabel m_Label_VipTip;
    public IXUILabel m_Label_Pro1;
    public IXUILabel m_Label_RankingMe1;
    /// <summary>
    /// A list control at the root path "List_Ranking", distinct from the RankingList group below
    /// despite the similar names.
    /// </summary>
    public IXUIList m_List_Ranking;
    public IXUIGroup m_RankingList;
    /// <summary>
    /// The three checkboxes are found under RankingList; each is cast to IXUICheckBox, so a node of
    /// another kind at that path leaves its field null.
    /// </summary>
    public IXUICheckBox m_Checkbox_FriendRanking;
    public IXUICheckBox m_Checkbox_WeekRanking;
    public IXUICheckBox m_Checkbox_DayRanking;
    /// <summary>
    /// base.Init runs first. Each FindUIObject result is cast with "as", so a missing node and a
    /// node of the wrong kind both give null, and either case is only logged. No lookup depends on
    /// another: the group fields and their children's paths are resolved separately.
    /// </summary>
    public override void Init() {
        base.Init ();
        m_Button_Close = FindUIObject ("Button_Close") as IXUIButton;
        if (m_Button_Close == null ){
            UnityEngine.Debug.Log ("Button_Close is null!");
        }
        m_Button_State = FindUIObject ("Button_State") as IXUIButton;
        if (m_Button_State == null ){
            UnityEngine.Debug.Log ("Button_State is null!");
        }
        m_Button_Goto = FindUIObject ("Button_Goto") as IXUIButton;
        if (m_Button_Goto == null ){
            UnityEngine.Debug.Log ("Button_Goto is null!");
        }
        m_Button_Left = FindUIObject ("Group_Page/Button_Left") as IXUIButton;
        if (m_Button_Left == null ){
            UnityEngine.Debug.Log ("Button_Left is null!");
        }
        m_Button_Right = FindUIObject ("Group_Page/Button_Right") as IXUIButton;
        if (m_Button_Right == null ){
            UnityEngine.Debug.Log ("Button_Right is null!");
        }
        m_Label_Page = FindUIObject ("Group_Page/Label_Page") as IXUILabel;
        if (m_Label_Page == null ){
            UnityEngine.Debug.Log ("Label_Page is null!");
        }
        m_Label_VipTip = FindUIObject ("Group_Label/Label_VipTip") as IXUILabel;
        if (m_Label_VipTip == null ){
            UnityEngine.Debug.Log ("Label_VipTip is null!");
        }
        m_Label_Pro1 = FindUIObject ("Group_Label/Label_Pro1") as IXUILabel;
        if (m_Label_Pro1 == null ){
            UnityEngine.Debug.Log ("Label_Pro1 is null!");
        }
        m_Label_RankingMe1 = FindUIObject ("Group_Label/Label_RankingMe1") as IXUILabel;
        if (m_Label_RankingMe1 == null ){
            UnityEngine.Debug.Log ("Label_RankingMe1 is null!");
        }
        m_List_Ranking = FindUIObject ("List_Ranking") as IXUIList;
        if (m_List_Ranking == null ){
            UnityEngine.Debug.Log ("List_Ranking is null!");
        }
        m_RankingList = FindUIObject ("RankingList") as IXUIGroup;
        if (m_RankingList == null ){
            UnityEngine.Debug.Log ("RankingList is null!");
        }
        m_Checkbox_FriendRanking = FindUIObject ("RankingList/Checkbox_FriendRanking") as IXUICheckBox;
        if (m_Checkbox_FriendRanking == null ){
            UnityEngine.Debug.Log ("Checkbox_FriendRanking is null!");
        }
        m_Checkbox_WeekRanking = FindUIObject ("RankingList/Checkbox_WeekRanking") as IXUICheckBox;
        if (m_Checkbox_WeekRanking == null ){
            UnityEngine.Debug.Log ("Checkbox_WeekRanking is null!");
        }
        m_Checkbox_DayRanking = FindUIObject ("RankingList/Checkbox_DayRanking") as IXUICheckBox;
        if (m_Checkbox_DayRanking == null ){
            UnityEngine.Debug.Log ("Checkbox_DayRanking is null!");
        }
        // Runs after all fourteen lookups, so every field's final result is visible to
        // HandleNullException; without protection the nulls remain.
        if (Singleton<global::Game.UIManager>.singleton.ProtectionEnabled){
            HandleNullException();
        }
    }
    /// <summary>
    /// Fills only the fields still null, so already-bound widgets are untouched and a second call
    /// changes nothing that is already set. Each missing field is warned about under the name
    /// DlgEndlessTowerRankList. It is then assigned UIManager.GetComponent for its concrete type
    /// name, cast with "as", and stays null if that result lacks the interface.
    /// </summary>
    public void HandleNullException() {
        if (m_Button_Close == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Button_Close------ is null. ");
            // All five buttons request "XUIButton" and all four labels request "XUILabel";
            // identical requests for the same kind are resolved by UIManager.
            m_Button_Close = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_State == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Button_State------ is null. ");
            m_Button_State = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Goto == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Button_Goto------ is null. ");
            m_Button_Goto = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Button_Left------ is null. ");
            m_Button_Left = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Button_Right------ is null. ");
            m_Button_Right = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Page == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Label_Page------ is null. ");
            m_Label_Page = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_VipTip == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Label_VipTip------ is null. ");
            m_Label_VipTip = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Pro1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Label_Pro1------ is null. ");
            m_Label_Pro1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_RankingMe1 == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Label_RankingMe1------ is null. ");
            m_Label_RankingMe1 = Singleton<global::Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_Ranking == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : List_Ranking------ is null. ");
            // The list is the only field here that requests "XUIList".
            m_List_Ranking = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_RankingList == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : RankingList------ is null. ");
            m_RankingList = Singleton<global::Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Checkbox_FriendRanking == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Checkbox_FriendRanking------ is null. ");
            // The three checkboxes all request "XUICheckBox".
            m_Checkbox_FriendRanking = Singleton<global::Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_WeekRanking == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Checkbox_WeekRanking------ is null. ");
            m_Checkbox_WeekRanking = Singleton<global::Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_DayRanking == null ){
            UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgEndlessTowerRankList : Checkbox_DayRanking------ is null. ");
            m_Checkbox_DayRanking = Singleton<global::Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
    }
}
