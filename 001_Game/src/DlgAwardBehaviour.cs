/*
 * Binds the controls of the award dialog by looking each one up under its slash-separated path
 * inside the panel and storing it in a public field typed by the interface it must implement. Init
 * does every lookup in a fixed order, and it logs an info message for each one that fails. When
 * UIManager.singleton reports ProtectionEnabled, Init then calls HandleNullException. That method
 * fills each field still null with a component fetched by type name from the same singleton, so
 * later code finds an object rather than null. The fields are the only state here; both methods
 * read and write them in the same order as they are declared.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;


/// <summary>
/// Panel behaviour that only holds and binds references; it has no logic of its own beyond Init and
/// the fallback pass. To add a control, a maintainer must make three matching edits: declare a
/// field, add a lookup with its null log in Init, and add a fallback block with the right type name
/// in HandleNullException. If the last edit is skipped, a missing control stays null even with
/// protection on.
/// </summary>
public class DlgAwardBehaviour : XUIPanel
{
    /// <summary>
    /// Fields are grouped by interface type: groups, buttons, labels, lists, sprites, the input and
    /// the progress bars. Each starts as null and gets its value only in Init or
    /// HandleNullException. Because they are public, other code may read or replace them after
    /// binding. The part of a field name after m_ matches the last segment of its scene path and
    /// the text in its log messages.
    /// </summary>
    public IXUIGroup m_Function0 = null;
    /// <summary>
    /// Bound to a node nested two levels inside the first item of Function0's list, at
    /// Function0/Function0_List/Phone_Item000/Group_Hide. It is that one scene object, not a child
    /// of every item in the list. m_Label_Name2 is found underneath it.
    /// </summary>
    public IXUIGroup m_Group_Hide = null;
    public IXUIGroup m_Function6 = null;
    public IXUIGroup m_Function4 = null;
    public IXUIGroup m_Function1 = null;
    public IXUIGroup m_Function5 = null;
    public IXUIGroup m_Function3 = null;
    public IXUIGroup m_Function7 = null;
    public IXUIGroup m_Function2 = null;
    /// <summary>
    /// Root group of the check-page area; its only bound child is m_List_CheckPage at
    /// Group_CheckPage/List_CheckPage.
    /// </summary>
    public IXUIGroup m_Group_CheckPage = null;
    public IXUIGroup m_Function8 = null;
    /// <summary>
    /// Child group of Function8. It holds m_Label_F8_SuccessNum, so if this node is absent, that
    /// label's lookup fails as well.
    /// </summary>
    public IXUIGroup m_Group_Man = null;
    public IXUIGroup m_Function9 = null;
    /// <summary>
    /// Gold and RedGold are sibling groups under Function9. Each holds one label and one progress
    /// bar: Group_Gold holds m_Label_F9_Gold and m_Completeness5, and Group_RedGold holds
    /// m_Label_F9_RenGold and m_Completeness3.
    /// </summary>
    public IXUIGroup m_Group_Gold = null;
    public IXUIGroup m_Group_RedGold = null;
    /// <summary>
    /// Buttons are stored as IXUIButton. A node that exists but carries no component implementing
    /// that interface still yields null, because the cast uses as and does not throw.
    /// </summary>
    public IXUIButton m_Button_R_F0_Award = null;
    /// <summary>
    /// Typed as a button although it sits inside m_Button_R_F0_Award at
    /// .../Button_R_F0_Award/Static_Award_F0. The two fields refer to separate scene objects, one
    /// nested in the other.
    /// </summary>
    public IXUIButton m_Static_Award_F0 = null;
    public IXUIButton m_Button_Close = null;
    public IXUIButton m_Button_R_F3_TopUp = null;
    public IXUIButton m_Button_R_F7_TopUp = null;
    public IXUIButton m_Button_R_F2_TopUp = null;
    public IXUIButton m_Button_R_F8_Copy = null;
    public IXUIButton m_Button_R_F8_Input = null;
    /// <summary>
    /// Bound at the deepest path in the dialog, below Static_Award_F0. Its log text is just "Label
    /// is null!", so in the logs a failure here can only be told apart from other labels by that
    /// bare name.
    /// </summary>
    public IXUILabel m_Label = null;
    public IXUILabel m_Label_F0 = null;
    public IXUILabel m_Label_F0_Finish = null;
    public IXUILabel m_Label_F0_Explain = null;
    public IXUILabel m_Label_F0_Already_Time = null;
    public IXUILabel m_Label_Name2 = null;
    public IXUILabel m_Label_F1 = null;
    public IXUILabel m_Label_F3_LastTime = null;
    public IXUILabel m_Label_F3_Already = null;
    public IXUILabel m_Label_F3_Time = null;
    public IXUILabel m_Label_F7_LastTime = null;
    public IXUILabel m_Label_F7_Time = null;
    public IXUILabel m_Label_F2_LastTime = null;
    public IXUILabel m_Label_F2_Already = null;
    public IXUILabel m_Label_F2_Time = null;
    public IXUILabel m_Label_F8_My = null;
    /// <summary>
    /// Lives inside the Input_Other node that m_Input_Other binds, so it is a child of the input
    /// field rather than a direct child of Function8.
    /// </summary>
    public IXUILabel m_Label_MediaCard = null;
    public IXUILabel m_Label_F8_SuccessNum = null;
    public IXUILabel m_Label_F9_Explain = null;
    public IXUILabel m_Label_Change = null;
    public IXUILabel m_Label_F9_Time = null;
    public IXUILabel m_Label_F9_Gold = null;
    public IXUILabel m_Label_F9_RenGold = null;
    /// <summary>
    /// Lists are stored as IXUIList. Apart from m_List_AwardItem_1 and m_List_CheckPage, each
    /// follows the pattern FunctionN/FunctionN_List under the matching group.
    /// </summary>
    public IXUIList m_List_AwardItem_1 = null;
    public IXUIList m_Function6_List = null;
    public IXUIList m_Function4_List = null;
    public IXUIList m_Function1_List = null;
    public IXUIList m_Function5_List = null;
    public IXUIList m_Function3_List = null;
    public IXUIList m_Function7_List = null;
    public IXUIList m_Function2_List = null;
    public IXUIList m_List_CheckPage = null;
    public IXUIList m_Function8_List = null;
    public IXUIList m_Function9_List = null;
    /// <summary>
    /// The first two sprites sit under a Sprite_BG node that has no field of its own. If that node
    /// is removed, both lookups fail although the parent is never logged.
    /// </summary>
    public IXUISprite m_Sprite_BG4 = null;
    public IXUISprite m_Sprite_Already_Time = null;
    public IXUISprite m_Sprite_NameFrme2 = null;
    public IXUISprite m_Sprite_Day = null;
    public IXUISprite m_Sprite_Period = null;
    /// <summary>
    /// The only input control. Its path Function8/Input_Other is also the parent of
    /// m_Label_MediaCard.
    /// </summary>
    public IXUIInput m_Input_Other = null;
    /// <summary>
    /// The digits do not follow the order of their parent groups: m_Completeness5 is found under
    /// Group_Gold and m_Completeness3 under Group_RedGold.
    /// </summary>
    public IXUIProgress m_Completeness5 = null;
    public IXUIProgress m_Completeness3 = null;


    /// <summary>
    /// Runs every lookup first and the optional fallback pass last. So by the time
    /// HandleNullException runs, every field has either a scene object or null, never a value from
    /// an earlier pass.
    /// </summary>
    public override void Init() 
        {
            // The base panel's own Init runs before any lookup made here.
            base.Init();
            // FindUIObject takes a path relative to this panel. The as cast turns both a missing
            // node and a node of the wrong type into null, so either case ends up in the check
            // below.
            m_Function0 = FindUIObject("Function0") as IXUIGroup;
            if (m_Function0 == null)
            {
                // An info-level message only; the field stays null and Init carries on with the
                // next lookup. No lookup here ever stops the others.
                Debug.Log("Function0 is null!");
            }
            // Example of how failures cascade: if the Function0 node is absent, this path and
            // every other one beginning Function0/ fail too. That gives fourteen messages in a
            // row, Function0 first and then thirteen children such as Group_Hide, Label_F0 and
            // Sprite_BG4.
            m_Group_Hide = FindUIObject("Function0/Function0_List/Phone_Item000/Group_Hide") as IXUIGroup;
            if (m_Group_Hide == null)
            {
                Debug.Log("Group_Hide is null!");
            }
            // Function6, Function4 and Function5 each bind only the group itself and its list.
            // Their lookups can therefore fail in pairs and no more.
            m_Function6 = FindUIObject("Function6") as IXUIGroup;
            if (m_Function6 == null)
            {
                Debug.Log("Function6 is null!");
            }
            m_Function4 = FindUIObject("Function4") as IXUIGroup;
            if (m_Function4 == null)
            {
                Debug.Log("Function4 is null!");
            }
            m_Function1 = FindUIObject("Function1") as IXUIGroup;
            if (m_Function1 == null)
            {
                Debug.Log("Function1 is null!");
            }
            m_Function5 = FindUIObject("Function5") as IXUIGroup;
            if (m_Function5 == null)
            {
                Debug.Log("Function5 is null!");
            }
            // If Function3 is absent, six messages follow from this one node: Function3,
            // Button_R_F3_TopUp, Label_F3_LastTime, Label_F3_Already, Label_F3_Time and
            // Function3_List.
            m_Function3 = FindUIObject("Function3") as IXUIGroup;
            if (m_Function3 == null)
            {
                Debug.Log("Function3 is null!");
            }
            m_Function7 = FindUIObject("Function7") as IXUIGroup;
            if (m_Function7 == null)
            {
                Debug.Log("Function7 is null!");
            }
            m_Function2 = FindUIObject("Function2") as IXUIGroup;
            if (m_Function2 == null)
            {
                Debug.Log("Function2 is null!");
            }
            m_Group_CheckPage = FindUIObject("Group_CheckPage") as IXUIGroup;
            if (m_Group_CheckPage == null)
            {
                Debug.Log("Group_CheckPage is null!");
            }
            // Function8 owns the largest set of mixed control types: a group, two buttons, an
            // input, three labels and a list. All of them depend on this node existing.
            m_Function8 = FindUIObject("Function8") as IXUIGroup;
            if (m_Function8 == null)
            {
                Debug.Log("Function8 is null!");
            }
            // Found through Function8, so a lookup failure here can come either from this node or
            // from its parent.
            m_Group_Man = FindUIObject("Function8/Group_Man") as IXUIGroup;
            if (m_Group_Man == null)
            {
                Debug.Log("Group_Man is null!");
            }
            // Function9 is the parent of thirteen bound fields, the most of any group: two child
            // groups, five labels, a list, two sprites and two progress bars.
            m_Function9 = FindUIObject("Function9") as IXUIGroup;
            if (m_Function9 == null)
            {
                Debug.Log("Function9 is null!");
            }
            m_Group_Gold = FindUIObject("Function9/Group_Gold") as IXUIGroup;
            if (m_Group_Gold == null)
            {
                Debug.Log("Group_Gold is null!");
            }
            m_Group_RedGold = FindUIObject("Function9/Group_RedGold") as IXUIGroup;
            if (m_Group_RedGold == null)
            {
                Debug.Log("Group_RedGold is null!");
            }
            // Parent of m_Static_Award_F0 and, through it, of m_Label, so this button's node must
            // exist for those two lookups to succeed.
            m_Button_R_F0_Award = FindUIObject("Function0/Function0_List/Phone_Item000/Button_R_F0_Award") as IXUIButton;
            if (m_Button_R_F0_Award == null)
            {
                Debug.Log("Button_R_F0_Award is null!");
            }
            m_Static_Award_F0 = FindUIObject("Function0/Function0_List/Phone_Item000/Button_R_F0_Award/Static_Award_F0") as IXUIButton;
            if (m_Static_Award_F0 == null)
            {
                Debug.Log("Static_Award_F0 is null!");
            }
            // Close itself is only an intermediate node in the path and has no field; only the
            // button inside it is bound.
            m_Button_Close = FindUIObject("Close/Button_Close") as IXUIButton;
            if (m_Button_Close == null)
            {
                Debug.Log("Button_Close is null!");
            }
            // The three TopUp buttons follow the same FunctionN/Button_R_FN_TopUp pattern for N =
            // 3, 7 and 2, and each depends only on its own group.
            m_Button_R_F3_TopUp = FindUIObject("Function3/Button_R_F3_TopUp") as IXUIButton;
            if (m_Button_R_F3_TopUp == null)
            {
                Debug.Log("Button_R_F3_TopUp is null!");
            }
            m_Button_R_F7_TopUp = FindUIObject("Function7/Button_R_F7_TopUp") as IXUIButton;
            if (m_Button_R_F7_TopUp == null)
            {
                Debug.Log("Button_R_F7_TopUp is null!");
            }
            m_Button_R_F2_TopUp = FindUIObject("Function2/Button_R_F2_TopUp") as IXUIButton;
            if (m_Button_R_F2_TopUp == null)
            {
                Debug.Log("Button_R_F2_TopUp is null!");
            }
            m_Button_R_F8_Copy = FindUIObject("Function8/Button_R_F8_Copy") as IXUIButton;
            if (m_Button_R_F8_Copy == null)
            {
                Debug.Log("Button_R_F8_Copy is null!");
            }
            m_Button_R_F8_Input = FindUIObject("Function8/Button_R_F8_Input") as IXUIButton;
            if (m_Button_R_F8_Input == null)
            {
                Debug.Log("Button_R_F8_Input is null!");
            }
            // The longest path in the dialog, five segments deep. It fails if any of Function0,
            // Function0_List, Phone_Item000, Button_R_F0_Award or Static_Award_F0 is renamed.
            m_Label = FindUIObject("Function0/Function0_List/Phone_Item000/Button_R_F0_Award/Static_Award_F0/Label") as IXUILabel;
            if (m_Label == null)
            {
                Debug.Log("Label is null!");
            }
            m_Label_F0 = FindUIObject("Function0/Function0_List/Phone_Item000/Label_F0") as IXUILabel;
            if (m_Label_F0 == null)
            {
                Debug.Log("Label_F0 is null!");
            }
            m_Label_F0_Finish = FindUIObject("Function0/Function0_List/Phone_Item000/Label_F0_Finish") as IXUILabel;
            if (m_Label_F0_Finish == null)
            {
                Debug.Log("Label_F0_Finish is null!");
            }
            m_Label_F0_Explain = FindUIObject("Function0/Function0_List/Phone_Item000/Label_F0_Explain") as IXUILabel;
            if (m_Label_F0_Explain == null)
            {
                Debug.Log("Label_F0_Explain is null!");
            }
            m_Label_F0_Already_Time = FindUIObject("Function0/Function0_List/Phone_Item000/Label_F0_Already_Time") as IXUILabel;
            if (m_Label_F0_Already_Time == null)
            {
                Debug.Log("Label_F0_Already_Time is null!");
            }
            // Found by way of the Group_Hide node bound above. The two lookups run independently,
            // but both rely on the same path prefix.
            m_Label_Name2 = FindUIObject("Function0/Function0_List/Phone_Item000/Group_Hide/Label_Name2") as IXUILabel;
            if (m_Label_Name2 == null)
            {
                Debug.Log("Label_Name2 is null!");
            }
            m_Label_F1 = FindUIObject("Function1/Label_F1") as IXUILabel;
            if (m_Label_F1 == null)
            {
                Debug.Log("Label_F1 is null!");
            }
            m_Label_F3_LastTime = FindUIObject("Function3/Label_F3_LastTime") as IXUILabel;
            if (m_Label_F3_LastTime == null)
            {
                Debug.Log("Label_F3_LastTime is null!");
            }
            m_Label_F3_Already = FindUIObject("Function3/Label_F3_Already") as IXUILabel;
            if (m_Label_F3_Already == null)
            {
                Debug.Log("Label_F3_Already is null!");
            }
            m_Label_F3_Time = FindUIObject("Function3/Label_F3_Time") as IXUILabel;
            if (m_Label_F3_Time == null)
            {
                Debug.Log("Label_F3_Time is null!");
            }
            m_Label_F7_LastTime = FindUIObject("Function7/Label_F7_LastTime") as IXUILabel;
            if (m_Label_F7_LastTime == null)
            {
                Debug.Log("Label_F7_LastTime is null!");
            }
            m_Label_F7_Time = FindUIObject("Function7/Label_F7_Time") as IXUILabel;
            if (m_Label_F7_Time == null)
            {
                Debug.Log("Label_F7_Time is null!");
            }
            m_Label_F2_LastTime = FindUIObject("Function2/Label_F2_LastTime") as IXUILabel;
            if (m_Label_F2_LastTime == null)
            {
                Debug.Log("Label_F2_LastTime is null!");
            }
            m_Label_F2_Already = FindUIObject("Function2/Label_F2_Already") as IXUILabel;
            if (m_Label_F2_Already == null)
            {
                Debug.Log("Label_F2_Already is null!");
            }
            m_Label_F2_Time = FindUIObject("Function2/Label_F2_Time") as IXUILabel;
            if (m_Label_F2_Time == null)
            {
                Debug.Log("Label_F2_Time is null!");
            }
            m_Label_F8_My = FindUIObject("Function8/Label_F8_My") as IXUILabel;
            if (m_Label_F8_My == null)
            {
                Debug.Log("Label_F8_My is null!");
            }
            // This path runs through Input_Other, which is bound further down as m_Input_Other.
            // The order of lookups does not matter, because each one resolves its full path on its
            // own.
            m_Label_MediaCard = FindUIObject("Function8/Input_Other/Label_MediaCard") as IXUILabel;
            if (m_Label_MediaCard == null)
            {
                Debug.Log("Label_MediaCard is null!");
            }
            m_Label_F8_SuccessNum = FindUIObject("Function8/Group_Man/Label_F8_SuccessNum") as IXUILabel;
            if (m_Label_F8_SuccessNum == null)
            {
                Debug.Log("Label_F8_SuccessNum is null!");
            }
            m_Label_F9_Explain = FindUIObject("Function9/Label_F9_Explain") as IXUILabel;
            if (m_Label_F9_Explain == null)
            {
                Debug.Log("Label_F9_Explain is null!");
            }
            m_Label_Change = FindUIObject("Function9/Label_Change") as IXUILabel;
            if (m_Label_Change == null)
            {
                Debug.Log("Label_Change is null!");
            }
            m_Label_F9_Time = FindUIObject("Function9/Label_F9_Time") as IXUILabel;
            if (m_Label_F9_Time == null)
            {
                Debug.Log("Label_F9_Time is null!");
            }
            m_Label_F9_Gold = FindUIObject("Function9/Group_Gold/Label_F9_Gold") as IXUILabel;
            if (m_Label_F9_Gold == null)
            {
                Debug.Log("Label_F9_Gold is null!");
            }
            // The group segment is Group_RedGold while the label segment is Label_F9_RenGold. Both
            // must match the scene exactly, as FindUIObject receives the literal string.
            m_Label_F9_RenGold = FindUIObject("Function9/Group_RedGold/Label_F9_RenGold") as IXUILabel;
            if (m_Label_F9_RenGold == null)
            {
                Debug.Log("Label_F9_RenGold is null!");
            }
            // Lives in the same Phone_Item000 item as the F0 labels, so it is a list nested inside
            // an item of Function0_List.
            m_List_AwardItem_1 = FindUIObject("Function0/Function0_List/Phone_Item000/List_AwardItem_1") as IXUIList;
            if (m_List_AwardItem_1 == null)
            {
                Debug.Log("List_AwardItem_1 is null!");
            }
            m_Function6_List = FindUIObject("Function6/Function6_List") as IXUIList;
            if (m_Function6_List == null)
            {
                Debug.Log("Function6_List is null!");
            }
            m_Function4_List = FindUIObject("Function4/Function4_List") as IXUIList;
            if (m_Function4_List == null)
            {
                Debug.Log("Function4_List is null!");
            }
            m_Function1_List = FindUIObject("Function1/Function1_List") as IXUIList;
            if (m_Function1_List == null)
            {
                Debug.Log("Function1_List is null!");
            }
            m_Function5_List = FindUIObject("Function5/Function5_List") as IXUIList;
            if (m_Function5_List == null)
            {
                Debug.Log("Function5_List is null!");
            }
            m_Function3_List = FindUIObject("Function3/Function3_List") as IXUIList;
            if (m_Function3_List == null)
            {
                Debug.Log("Function3_List is null!");
            }
            m_Function7_List = FindUIObject("Function7/Function7_List") as IXUIList;
            if (m_Function7_List == null)
            {
                Debug.Log("Function7_List is null!");
            }
            m_Function2_List = FindUIObject("Function2/Function2_List") as IXUIList;
            if (m_Function2_List == null)
            {
                Debug.Log("Function2_List is null!");
            }
            // The only list whose parent is not a FunctionN group; it is found under
            // Group_CheckPage.
            m_List_CheckPage = FindUIObject("Group_CheckPage/List_CheckPage") as IXUIList;
            if (m_List_CheckPage == null)
            {
                Debug.Log("List_CheckPage is null!");
            }
            m_Function8_List = FindUIObject("Function8/Function8_List") as IXUIList;
            if (m_Function8_List == null)
            {
                Debug.Log("Function8_List is null!");
            }
            m_Function9_List = FindUIObject("Function9/Function9_List") as IXUIList;
            if (m_Function9_List == null)
            {
                Debug.Log("Function9_List is null!");
            }
            // The intermediate Sprite_BG node appears only in these two paths and in no field of
            // its own.
            m_Sprite_BG4 = FindUIObject("Function0/Function0_List/Phone_Item000/Sprite_BG/Sprite_BG4") as IXUISprite;
            if (m_Sprite_BG4 == null)
            {
                Debug.Log("Sprite_BG4 is null!");
            }
            m_Sprite_Already_Time = FindUIObject("Function0/Function0_List/Phone_Item000/Sprite_BG/Sprite_Already_Time") as IXUISprite;
            if (m_Sprite_Already_Time == null)
            {
                Debug.Log("Sprite_Already_Time is null!");
            }
            m_Sprite_NameFrme2 = FindUIObject("Function0/Function0_List/Phone_Item000/Sprite_NameFrme2") as IXUISprite;
            if (m_Sprite_NameFrme2 == null)
            {
                Debug.Log("Sprite_NameFrme2 is null!");
            }
            m_Sprite_Day = FindUIObject("Function9/Sprite_Day") as IXUISprite;
            if (m_Sprite_Day == null)
            {
                Debug.Log("Sprite_Day is null!");
            }
            m_Sprite_Period = FindUIObject("Function9/Sprite_Period") as IXUISprite;
            if (m_Sprite_Period == null)
            {
                Debug.Log("Sprite_Period is null!");
            }
            // Bound after m_Label_MediaCard, although it is the parent of that label's node.
            m_Input_Other = FindUIObject("Function8/Input_Other") as IXUIInput;
            if (m_Input_Other == null)
            {
                Debug.Log("Input_Other is null!");
            }
            // The progress bars are the last fields bound, so their messages close the run of info
            // logs Init writes on any call.
            m_Completeness5 = FindUIObject("Function9/Group_Gold/Completeness5") as IXUIProgress;
            if (m_Completeness5 == null)
            {
                Debug.Log("Completeness5 is null!");
            }
            m_Completeness3 = FindUIObject("Function9/Group_RedGold/Completeness3") as IXUIProgress;
            if (m_Completeness3 == null)
            {
                Debug.Log("Completeness3 is null!");
            }

        // The fallback pass is conditional. With ProtectionEnabled false, every field whose lookup
        // failed stays null, and any later member access through it throws NullReferenceException.
        if (UIManager.singleton.ProtectionEnabled)
        {
            // With protection on, each failed control is reported twice: once by Debug.Log above,
            // and once by Debug.LogWarning in this call.
            HandleNullException();
        }
    }

    /// <summary>
    /// Walks every field again in declaration order and touches only those still null, so bound
    /// scene controls are never replaced. Calling it a second time changes nothing for fields that
    /// already hold a value. It is public, so it can also be called outside Init.
    /// </summary>
    public void HandleNullException()
        {
            // The same null test used in Init, applied now to the stored field. It catches both
            // lookups that found no node and those that found a node of the wrong type.
            if (m_Function0 == null)
            {
                // Warning-level text that names the dialog and the control, so filtered logs still
                // show which path in the scene has drifted from this code.
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function0------ is null. ");
                // GetComponent is called on UIManager.singleton with the type name as a string.
                // The as cast then yields null if nothing of that name is found or it does not
                // implement IXUIGroup, so the field can remain null even after this pass.
                m_Function0 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Hide == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Group_Hide------ is null. ");
                // Every group filled here comes from the same call on the same singleton. If that
                // call returns the same component each time, all missing groups end up sharing one
                // object.
                m_Group_Hide = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function6 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function6------ is null. ");
                m_Function6 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function4 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function4------ is null. ");
                m_Function4 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function1------ is null. ");
                m_Function1 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function5 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function5------ is null. ");
                m_Function5 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function3------ is null. ");
                m_Function3 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function7 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function7------ is null. ");
                m_Function7 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function2------ is null. ");
                m_Function2 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Group_CheckPage == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Group_CheckPage------ is null. ");
                m_Group_CheckPage = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function8 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function8------ is null. ");
                m_Function8 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Man == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Group_Man------ is null. ");
                m_Group_Man = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Function9 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function9------ is null. ");
                m_Function9 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Gold == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Group_Gold------ is null. ");
                m_Group_Gold = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Group_RedGold == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Group_RedGold------ is null. ");
                m_Group_RedGold = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
            }
            if (m_Button_R_F0_Award == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F0_Award------ is null. ");
                // Buttons are requested by the name XUIButton. If both Button_R_F3_TopUp and
                // Button_R_F7_TopUp are missing, each gets the result of an identical call on the
                // same object, so the two fields may refer to one component.
                m_Button_R_F0_Award = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Static_Award_F0 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Static_Award_F0------ is null. ");
                m_Static_Award_F0 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_Close == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_Close------ is null. ");
                m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_R_F3_TopUp == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F3_TopUp------ is null. ");
                m_Button_R_F3_TopUp = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_R_F7_TopUp == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F7_TopUp------ is null. ");
                m_Button_R_F7_TopUp = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_R_F2_TopUp == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F2_TopUp------ is null. ");
                m_Button_R_F2_TopUp = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_R_F8_Copy == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F8_Copy------ is null. ");
                m_Button_R_F8_Copy = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Button_R_F8_Input == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Button_R_F8_Input------ is null. ");
                m_Button_R_F8_Input = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
            }
            if (m_Label == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label------ is null. ");
                // Labels use the name XUILabel. Example: if Label_F3_Time and Label_F7_Time both
                // fail and the call returns one shared component, text written through one field
                // is the text read back through the other.
                m_Label = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F0 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F0------ is null. ");
                m_Label_F0 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F0_Finish == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F0_Finish------ is null. ");
                // Each block follows one template: warn, then assign. A new label field needs a
                // copy of it with its own field name in both the message and the assignment.
                m_Label_F0_Finish = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F0_Explain == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F0_Explain------ is null. ");
                m_Label_F0_Explain = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F0_Already_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F0_Already_Time------ is null. ");
                m_Label_F0_Already_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_Name2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_Name2------ is null. ");
                m_Label_Name2 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F1------ is null. ");
                m_Label_F1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F3_LastTime == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F3_LastTime------ is null. ");
                m_Label_F3_LastTime = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F3_Already == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F3_Already------ is null. ");
                m_Label_F3_Already = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F3_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F3_Time------ is null. ");
                m_Label_F3_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F7_LastTime == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F7_LastTime------ is null. ");
                m_Label_F7_LastTime = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F7_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F7_Time------ is null. ");
                m_Label_F7_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F2_LastTime == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F2_LastTime------ is null. ");
                m_Label_F2_LastTime = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F2_Already == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F2_Already------ is null. ");
                m_Label_F2_Already = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F2_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F2_Time------ is null. ");
                m_Label_F2_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F8_My == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F8_My------ is null. ");
                m_Label_F8_My = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_MediaCard == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_MediaCard------ is null. ");
                m_Label_MediaCard = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F8_SuccessNum == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F8_SuccessNum------ is null. ");
                m_Label_F8_SuccessNum = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F9_Explain == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F9_Explain------ is null. ");
                m_Label_F9_Explain = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_Change == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_Change------ is null. ");
                m_Label_Change = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F9_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F9_Time------ is null. ");
                m_Label_F9_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F9_Gold == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F9_Gold------ is null. ");
                m_Label_F9_Gold = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_Label_F9_RenGold == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Label_F9_RenGold------ is null. ");
                m_Label_F9_RenGold = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
            }
            if (m_List_AwardItem_1 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : List_AwardItem_1------ is null. ");
                // Lists are requested by the name XUIList. Shared results mean that items added
                // through one missing list field would show up on every other missing list field
                // holding the same component.
                m_List_AwardItem_1 = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function6_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function6_List------ is null. ");
                m_Function6_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function4_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function4_List------ is null. ");
                m_Function4_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function1_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function1_List------ is null. ");
                m_Function1_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function5_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function5_List------ is null. ");
                m_Function5_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function3_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function3_List------ is null. ");
                m_Function3_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function7_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function7_List------ is null. ");
                m_Function7_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function2_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function2_List------ is null. ");
                m_Function2_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_List_CheckPage == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : List_CheckPage------ is null. ");
                // Like the others in this pass, the check-page list gets a fallback only if Init
                // left it null. A list bound from the scene is left untouched.
                m_List_CheckPage = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function8_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function8_List------ is null. ");
                m_Function8_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Function9_List == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Function9_List------ is null. ");
                m_Function9_List = UIManager.singleton.GetComponent("XUIList") as IXUIList;
            }
            if (m_Sprite_BG4 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Sprite_BG4------ is null. ");
                // Sprites are requested by the name XUISprite. The five sprite fields share the
                // same fallback source, just as the other types do.
                m_Sprite_BG4 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
            }
            if (m_Sprite_Already_Time == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Sprite_Already_Time------ is null. ");
                m_Sprite_Already_Time = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
            }
            if (m_Sprite_NameFrme2 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Sprite_NameFrme2------ is null. ");
                m_Sprite_NameFrme2 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
            }
            if (m_Sprite_Day == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Sprite_Day------ is null. ");
                m_Sprite_Day = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
            }
            if (m_Sprite_Period == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Sprite_Period------ is null. ");
                m_Sprite_Period = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
            }
            if (m_Input_Other == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Input_Other------ is null. ");
                // The only field filled by the name XUIInput. If the singleton has no component of
                // that type, this field stays null.
                m_Input_Other = UIManager.singleton.GetComponent("XUIInput") as IXUIInput;
            }
            if (m_Completeness5 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Completeness5------ is null. ");
                // Progress bars are requested by the name XUIProgress. Both m_Completeness5 and
                // m_Completeness3 are filled from the same call when both are missing.
                m_Completeness5 = UIManager.singleton.GetComponent("XUIProgress") as IXUIProgress;
            }
            if (m_Completeness3 == null)
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgAward : Completeness3------ is null. ");
                // Last fallback; after it the method returns. Nothing else runs, and no count of
                // how many fields were filled is kept.
                m_Completeness3 = UIManager.singleton.GetComponent("XUIProgress") as IXUIProgress;
            }
        }
}
