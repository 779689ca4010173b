/*
 * Binds the widgets of the DlgHolyTip panel to typed fields: a main tip, a mirrored comparison
 * tip, four function buttons with their captions, and a base-map sprite. Init runs the base panel
 * setup first. It then resolves each widget by a slash-separated path through the panel hierarchy,
 * casts it to its interface, and logs one line for each lookup that yields null. When the UI
 * manager singleton has ProtectionEnabled set, Init then calls HandleNullException, which warns
 * about every field still null and assigns it whatever the UI manager returns for the matching
 * type name. The public fields are the only shared state: Init writes them first, and the recovery
 * pass reads and patches them afterwards.
 */
using Game;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

/// <summary>
/// Every field is public and is assigned in Init. Nothing in this class reads the widgets beyond
/// the null checks. The fields form two mirrored sets: one under Group_Tip, and one under
/// Group_CompareTip whose names carry a _Compare suffix. The function buttons, their caption labels
/// and Base_Map sit outside both tip branches.
/// </summary>
public class DlgHolyTipBehaviour : XUIPanel {
    /// <summary>
    /// Close button plus four function buttons. The four live under List_Button_Function, and each
    /// one owns a caption label among m_Label3 to m_Label6.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button1;
    public IXUIButton m_Button2;
    public IXUIButton m_Button3;
    public IXUIButton m_Button4;
    /// <summary>
    /// Containers of the main tip: Group_Tip itself, its tag group, the inner Panel that holds most
    /// of the content, and Group_Line, which holds the split-line sprites.
    /// </summary>
    public IXUIGroup m_Group_Tip;
    public IXUIGroup m_Group_EquipTag;
    public IXUIGroup m_Panel;
    public IXUIGroup m_Group_Line;
    /// <summary>
    /// The same four containers for the comparison tip, rooted at Group_CompareTip. The inner panel
    /// is named Panel_CompareTip rather than Panel_Compare, so the comparison paths are not simply
    /// the main paths with a suffix added.
    /// </summary>
    public IXUIGroup m_Group_CompareTip;
    public IXUIGroup m_CompareGroup_EquipTag;
    public IXUIGroup m_Panel_CompareTip;
    public IXUIGroup m_Group_Line_Compare;
    /// <summary>
    /// Background and five split lines of the main tip. The background path runs through
    /// Group_Multi, not Panel, so it is on a sibling branch of the inner panel rather than inside
    /// it.
    /// </summary>
    public IXUISprite m_Sprite_Tip_BG;
    public IXUISprite m_SplitLine1;
    public IXUISprite m_SplitLine2;
    public IXUISprite m_SplitLine3;
    public IXUISprite m_SplitLine4;
    public IXUISprite m_SplitLine5;
    /// <summary>
    /// Comparison-tip counterparts of the sprites above, found under Group_CompareTip's own
    /// Group_Multi branch and its Group_Line_Compare branch.
    /// </summary>
    public IXUISprite m_Sprite_Tip_BG_Compare;
    public IXUISprite m_SplitLine1_Compare;
    public IXUISprite m_SplitLine2_Compare;
    public IXUISprite m_SplitLine3_Compare;
    public IXUISprite m_SplitLine4_Compare;
    public IXUISprite m_SplitLine5_Compare;
    /// <summary>
    /// Base_Map is the only widget under Group_BaseMap. Its lookup path does not pass through
    /// either tip root, so a missing tip branch does not affect it.
    /// </summary>
    public IXUISprite m_Base_Map;
    /// <summary>
    /// List widgets of the main tip: the equipment icon, three content label lists and the star
    /// list, all direct children of Group_Tip/Panel.
    /// </summary>
    public IXUIList m_Equip_Icon;
    public IXUIList m_List_Label_Content;
    public IXUIList m_List_Label_Content2;
    public IXUIList m_List_Label_Content3;
    public IXUIList m_List_Star;
    /// <summary>
    /// Comparison-tip lists, each a direct child of Group_CompareTip/Panel_CompareTip and matching
    /// one main-tip list.
    /// </summary>
    public IXUIList m_Equip_Icon_Compare;
    public IXUIList m_List_Label_Content_Compare;
    public IXUIList m_List_Label_Content2_Compare;
    public IXUIList m_List_Label_Content3_Compare;
    public IXUIList m_List_Star_Compare;
    /// <summary>
    /// Main-tip labels, spread over the Feature, Feature2, Group_Completeness and Feature3 branches
    /// of the inner panel. The four completeness labels pair by number with the progress bars
    /// m_Completeness1 to m_Completeness4.
    /// </summary>
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_StarStair;
    public IXUILabel m_Label_Type;
    public IXUILabel m_Label_EquipPower;
    public IXUILabel m_Label_Grow;
    public IXUILabel m_Label_TypeGrow;
    public IXUILabel m_Label_Perfect;
    public IXUILabel m_Label_Completeness1;
    public IXUILabel m_Label_Completeness2;
    public IXUILabel m_Label_Completeness3;
    public IXUILabel m_Label_Completeness4;
    public IXUILabel m_Label_Property;
    public IXUILabel m_Label_TypeProperty;
    public IXUILabel m_Label_Intensify;
    public IXUILabel m_Label_IntensifyValue;
    /// <summary>
    /// Comparison-tip labels, in the same order and branch layout as the main-tip labels, with
    /// every branch and leaf name carrying the _Compare suffix.
    /// </summary>
    public IXUILabel m_Label_Name_Compare;
    public IXUILabel m_Label_StarStair_Compare;
    public IXUILabel m_Label_Type_Compare;
    public IXUILabel m_Label_EquipPower_Compare;
    public IXUILabel m_Label_Grow_Compare;
    public IXUILabel m_Label_TypeGrow_Compare;
    public IXUILabel m_Label_Perfect_Compare;
    public IXUILabel m_Label_Completeness1_Compare;
    public IXUILabel m_Label_Completeness2_Compare;
    public IXUILabel m_Label_Completeness3_Compare;
    public IXUILabel m_Label_Completeness4_Compare;
    public IXUILabel m_Label_Property_Compare;
    public IXUILabel m_Label_TypeProperty_Compare;
    public IXUILabel m_Label_Intensify_Compare;
    public IXUILabel m_Label_IntensifyValue_Compare;
    /// <summary>
    /// Caption labels inside the function buttons: m_Label3 sits under Button1 through to m_Label6
    /// under Button4, so each label's number is its button's number plus two.
    /// </summary>
    public IXUILabel m_Label3;
    public IXUILabel m_Label4;
    public IXUILabel m_Label5;
    public IXUILabel m_Label6;
    /// <summary>
    /// Progress bars of the main tip. Each CpN container holds both CompletenessN and
    /// Label_CompletenessN, so renaming or moving one Cp node makes two lookups fail at once.
    /// </summary>
    public IXUIProgress m_Completeness1;
    public IXUIProgress m_Completeness2;
    public IXUIProgress m_Completeness3;
    public IXUIProgress m_Completeness4;
    /// <summary>
    /// Comparison-tip progress bars, each under CpN_Compare inside Group_Completeness_Compare.
    /// </summary>
    public IXUIProgress m_Completeness1_Compare;
    public IXUIProgress m_Completeness2_Compare;
    public IXUIProgress m_Completeness3_Compare;
    public IXUIProgress m_Completeness4_Compare;

    /// <summary>
    /// Must run before any field is used. Each lookup is independent: a failed one only logs and
    /// leaves its own field null, and all the lookups after it still run.
    /// </summary>
    public override void Init() {
        // The base setup runs before any lookup, so the base panel's initialisation always comes
        // ahead of the widget binding below.
        base.Init();
        // Pattern for every lookup. FindUIObject takes a slash-separated hierarchy path. The as
        // cast yields null both when the lookup returns null and when the found object is not of
        // the wanted interface, for example if the Button_Close node held a label. Either way only
        // an info-level Debug.Log line is written, and execution continues with the field null.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close) {Debug.Log("Button_Close is null!");}
        // The four function buttons are reached through List_Button_Function. Their captions are
        // looked up further down through these same button paths, so renaming a button node breaks
        // both the button and its caption.
        m_Button1 = FindUIObject("List_Button_Function/Button1") as IXUIButton;
        if (null == m_Button1) {Debug.Log("Button1 is null!");}
        m_Button2 = FindUIObject("List_Button_Function/Button2") as IXUIButton;
        if (null == m_Button2) {Debug.Log("Button2 is null!");}
        m_Button3 = FindUIObject("List_Button_Function/Button3") as IXUIButton;
        if (null == m_Button3) {Debug.Log("Button3 is null!");}
        m_Button4 = FindUIObject("List_Button_Function/Button4") as IXUIButton;
        if (null == m_Button4) {Debug.Log("Button4 is null!");}
        // Container lookups for the main tip. Group_Tip is fetched on its own even though later
        // paths pass through it: those later lookups resolve full path strings and never go
        // through this field.
        m_Group_Tip = FindUIObject("Group_Tip") as IXUIGroup;
        if (null == m_Group_Tip) {Debug.Log("Group_Tip is null!");}
        m_Group_EquipTag = FindUIObject("Group_Tip/Group_EquipTag") as IXUIGroup;
        if (null == m_Group_EquipTag) {Debug.Log("Group_EquipTag is null!");}
        m_Panel = FindUIObject("Group_Tip/Panel") as IXUIGroup;
        if (null == m_Panel) {Debug.Log("Panel is null!");}
        m_Group_Line = FindUIObject("Group_Tip/Panel/Group_Line") as IXUIGroup;
        if (null == m_Group_Line) {Debug.Log("Group_Line is null!");}
        // The same containers for the comparison tip. Every _Compare path starts with
        // Group_CompareTip, so that root name must match the hierarchy for any of the comparison
        // half to bind.
        m_Group_CompareTip = FindUIObject("Group_CompareTip") as IXUIGroup;
        if (null == m_Group_CompareTip) {Debug.Log("Group_CompareTip is null!");}
        m_CompareGroup_EquipTag = FindUIObject("Group_CompareTip/CompareGroup_EquipTag") as IXUIGroup;
        if (null == m_CompareGroup_EquipTag) {Debug.Log("CompareGroup_EquipTag is null!");}
        m_Panel_CompareTip = FindUIObject("Group_CompareTip/Panel_CompareTip") as IXUIGroup;
        if (null == m_Panel_CompareTip) {Debug.Log("Panel_CompareTip is null!");}
        m_Group_Line_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare") as IXUIGroup;
        if (null == m_Group_Line_Compare) {Debug.Log("Group_Line_Compare is null!");}
        // Sprite lookups start here. The two background sprites use Group_Multi paths while the
        // split lines use Group_Line paths. The m_Group_Line field found above is not used to
        // reach them.
        m_Sprite_Tip_BG = FindUIObject("Group_Tip/Group_Multi/Sprite_Tip_BG") as IXUISprite;
        if (null == m_Sprite_Tip_BG) {Debug.Log("Sprite_Tip_BG is null!");}
        m_SplitLine1 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine1") as IXUISprite;
        if (null == m_SplitLine1) {Debug.Log("SplitLine1 is null!");}
        m_SplitLine2 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine2") as IXUISprite;
        if (null == m_SplitLine2) {Debug.Log("SplitLine2 is null!");}
        m_SplitLine3 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine3") as IXUISprite;
        if (null == m_SplitLine3) {Debug.Log("SplitLine3 is null!");}
        m_SplitLine4 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine4") as IXUISprite;
        if (null == m_SplitLine4) {Debug.Log("SplitLine4 is null!");}
        m_SplitLine5 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine5") as IXUISprite;
        if (null == m_SplitLine5) {Debug.Log("SplitLine5 is null!");}
        // Comparison background. The Group_Multi segment of its path has no suffix; only the leaf
        // name carries _Compare.
        m_Sprite_Tip_BG_Compare = FindUIObject("Group_CompareTip/Group_Multi/Sprite_Tip_BG_Compare") as IXUISprite;
        if (null == m_Sprite_Tip_BG_Compare) {Debug.Log("Sprite_Tip_BG_Compare is null!");}
        // Comparison split lines nest three levels deep, under Group_CompareTip, Panel_CompareTip
        // and Group_Line_Compare, with the suffix repeated on each leaf name.
        m_SplitLine1_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine1_Compare") as IXUISprite;
        if (null == m_SplitLine1_Compare) {Debug.Log("SplitLine1_Compare is null!");}
        m_SplitLine2_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine2_Compare") as IXUISprite;
        if (null == m_SplitLine2_Compare) {Debug.Log("SplitLine2_Compare is null!");}
        m_SplitLine3_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine3_Compare") as IXUISprite;
        if (null == m_SplitLine3_Compare) {Debug.Log("SplitLine3_Compare is null!");}
        m_SplitLine4_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine4_Compare") as IXUISprite;
        if (null == m_SplitLine4_Compare) {Debug.Log("SplitLine4_Compare is null!");}
        m_SplitLine5_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine5_Compare") as IXUISprite;
        if (null == m_SplitLine5_Compare) {Debug.Log("SplitLine5_Compare is null!");}
        // Base_Map is resolved from Group_BaseMap, outside both tip branches and the button list.
        m_Base_Map = FindUIObject("Group_BaseMap/Base_Map") as IXUISprite;
        if (null == m_Base_Map) {Debug.Log("Base_Map is null!");}
        // List lookups for the main tip: icon, three content lists and star list, each a direct
        // child of the inner Panel.
        m_Equip_Icon = FindUIObject("Group_Tip/Panel/Equip_Icon") as IXUIList;
        if (null == m_Equip_Icon) {Debug.Log("Equip_Icon is null!");}
        m_List_Label_Content = FindUIObject("Group_Tip/Panel/List_Label_Content") as IXUIList;
        if (null == m_List_Label_Content) {Debug.Log("List_Label_Content is null!");}
        m_List_Label_Content2 = FindUIObject("Group_Tip/Panel/List_Label_Content2") as IXUIList;
        if (null == m_List_Label_Content2) {Debug.Log("List_Label_Content2 is null!");}
        m_List_Label_Content3 = FindUIObject("Group_Tip/Panel/List_Label_Content3") as IXUIList;
        if (null == m_List_Label_Content3) {Debug.Log("List_Label_Content3 is null!");}
        m_List_Star = FindUIObject("Group_Tip/Panel/List_Star") as IXUIList;
        if (null == m_List_Star) {Debug.Log("List_Star is null!");}
        // Comparison-tip lists, mirroring the five main-tip list lookups above in the same order.
        m_Equip_Icon_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Equip_Icon_Compare") as IXUIList;
        if (null == m_Equip_Icon_Compare) {Debug.Log("Equip_Icon_Compare is null!");}
        m_List_Label_Content_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_Content_Compare") as IXUIList;
        if (null == m_List_Label_Content_Compare) {Debug.Log("List_Label_Content_Compare is null!");}
        m_List_Label_Content2_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_Content2_Compare") as IXUIList;
        if (null == m_List_Label_Content2_Compare) {Debug.Log("List_Label_Content2_Compare is null!");}
        m_List_Label_Content3_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_Content3_Compare") as IXUIList;
        if (null == m_List_Label_Content3_Compare) {Debug.Log("List_Label_Content3_Compare is null!");}
        m_List_Star_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Star_Compare") as IXUIList;
        if (null == m_List_Star_Compare) {Debug.Log("List_Star_Compare is null!");}
        // Label lookups follow. The main-tip name, star stair, type and power labels come from the
        // Feature branch.
        m_Label_Name = FindUIObject("Group_Tip/Panel/Feature/Label_Name") as IXUILabel;
        if (null == m_Label_Name) {Debug.Log("Label_Name is null!");}
        m_Label_StarStair = FindUIObject("Group_Tip/Panel/Feature/Label_StarStair") as IXUILabel;
        if (null == m_Label_StarStair) {Debug.Log("Label_StarStair is null!");}
        m_Label_Type = FindUIObject("Group_Tip/Panel/Feature/Label_Type") as IXUILabel;
        if (null == m_Label_Type) {Debug.Log("Label_Type is null!");}
        m_Label_EquipPower = FindUIObject("Group_Tip/Panel/Feature/Label_EquipPower") as IXUILabel;
        if (null == m_Label_EquipPower) {Debug.Log("Label_EquipPower is null!");}
        // The grow, type-grow and perfect labels come from the Feature2 branch.
        m_Label_Grow = FindUIObject("Group_Tip/Panel/Feature2/Label_Grow") as IXUILabel;
        if (null == m_Label_Grow) {Debug.Log("Label_Grow is null!");}
        m_Label_TypeGrow = FindUIObject("Group_Tip/Panel/Feature2/Label_TypeGrow") as IXUILabel;
        if (null == m_Label_TypeGrow) {Debug.Log("Label_TypeGrow is null!");}
        m_Label_Perfect = FindUIObject("Group_Tip/Panel/Feature2/Label_Perfect") as IXUILabel;
        if (null == m_Label_Perfect) {Debug.Log("Label_Perfect is null!");}
        // Each completeness label sits in its own Cp container. The progress bar with the same
        // number is looked up later from that same container.
        m_Label_Completeness1 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp1/Label_Completeness1") as IXUILabel;
        if (null == m_Label_Completeness1) {Debug.Log("Label_Completeness1 is null!");}
        m_Label_Completeness2 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp2/Label_Completeness2") as IXUILabel;
        if (null == m_Label_Completeness2) {Debug.Log("Label_Completeness2 is null!");}
        m_Label_Completeness3 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp3/Label_Completeness3") as IXUILabel;
        if (null == m_Label_Completeness3) {Debug.Log("Label_Completeness3 is null!");}
        m_Label_Completeness4 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp4/Label_Completeness4") as IXUILabel;
        if (null == m_Label_Completeness4) {Debug.Log("Label_Completeness4 is null!");}
        // The property, type-property, intensify and intensify-value labels come from the Feature3
        // branch.
        m_Label_Property = FindUIObject("Group_Tip/Panel/Feature3/Label_Property") as IXUILabel;
        if (null == m_Label_Property) {Debug.Log("Label_Property is null!");}
        m_Label_TypeProperty = FindUIObject("Group_Tip/Panel/Feature3/Label_TypeProperty") as IXUILabel;
        if (null == m_Label_TypeProperty) {Debug.Log("Label_TypeProperty is null!");}
        m_Label_Intensify = FindUIObject("Group_Tip/Panel/Feature3/Label_Intensify") as IXUILabel;
        if (null == m_Label_Intensify) {Debug.Log("Label_Intensify is null!");}
        m_Label_IntensifyValue = FindUIObject("Group_Tip/Panel/Feature3/Label_IntensifyValue") as IXUILabel;
        if (null == m_Label_IntensifyValue) {Debug.Log("Label_IntensifyValue is null!");}
        // Comparison labels repeat the main-tip label lookups in the same order, under
        // Feature_Compare, Feature2_Compare, Group_Completeness_Compare and Feature3_Compare.
        m_Label_Name_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_Name_Compare") as IXUILabel;
        if (null == m_Label_Name_Compare) {Debug.Log("Label_Name_Compare is null!");}
        m_Label_StarStair_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_StarStair_Compare") as IXUILabel;
        if (null == m_Label_StarStair_Compare) {Debug.Log("Label_StarStair_Compare is null!");}
        m_Label_Type_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_Type_Compare") as IXUILabel;
        if (null == m_Label_Type_Compare) {Debug.Log("Label_Type_Compare is null!");}
        m_Label_EquipPower_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_EquipPower_Compare") as IXUILabel;
        if (null == m_Label_EquipPower_Compare) {Debug.Log("Label_EquipPower_Compare is null!");}
        m_Label_Grow_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature2_Compare/Label_Grow_Compare") as IXUILabel;
        if (null == m_Label_Grow_Compare) {Debug.Log("Label_Grow_Compare is null!");}
        m_Label_TypeGrow_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature2_Compare/Label_TypeGrow_Compare") as IXUILabel;
        if (null == m_Label_TypeGrow_Compare) {Debug.Log("Label_TypeGrow_Compare is null!");}
        m_Label_Perfect_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature2_Compare/Label_Perfect_Compare") as IXUILabel;
        if (null == m_Label_Perfect_Compare) {Debug.Log("Label_Perfect_Compare is null!");}
        m_Label_Completeness1_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp1_Compare/Label_Completeness1_Compare") as IXUILabel;
        if (null == m_Label_Completeness1_Compare) {Debug.Log("Label_Completeness1_Compare is null!");}
        m_Label_Completeness2_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp2_Compare/Label_Completeness2_Compare") as IXUILabel;
        if (null == m_Label_Completeness2_Compare) {Debug.Log("Label_Completeness2_Compare is null!");}
        m_Label_Completeness3_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp3_Compare/Label_Completeness3_Compare") as IXUILabel;
        if (null == m_Label_Completeness3_Compare) {Debug.Log("Label_Completeness3_Compare is null!");}
        m_Label_Completeness4_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp4_Compare/Label_Completeness4_Compare") as IXUILabel;
        if (null == m_Label_Completeness4_Compare) {Debug.Log("Label_Completeness4_Compare is null!");}
        m_Label_Property_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature3_Compare/Label_Property_Compare") as IXUILabel;
        if (null == m_Label_Property_Compare) {Debug.Log("Label_Property_Compare is null!");}
        m_Label_TypeProperty_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature3_Compare/Label_TypeProperty_Compare") as IXUILabel;
        if (null == m_Label_TypeProperty_Compare) {Debug.Log("Label_TypeProperty_Compare is null!");}
        m_Label_Intensify_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature3_Compare/Label_Intensify_Compare") as IXUILabel;
        if (null == m_Label_Intensify_Compare) {Debug.Log("Label_Intensify_Compare is null!");}
        m_Label_IntensifyValue_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature3_Compare/Label_IntensifyValue_Compare") as IXUILabel;
        if (null == m_Label_IntensifyValue_Compare) {Debug.Log("Label_IntensifyValue_Compare is null!");}
        // Button captions. Each path extends the matching List_Button_Function/ButtonN path with
        // Group_Sprite. A caption lookup can therefore fail while its button lookup succeeds, when
        // only the Group_Sprite or label node is absent.
        m_Label3 = FindUIObject("List_Button_Function/Button1/Group_Sprite/Label3") as IXUILabel;
        if (null == m_Label3) {Debug.Log("Label3 is null!");}
        m_Label4 = FindUIObject("List_Button_Function/Button2/Group_Sprite/Label4") as IXUILabel;
        if (null == m_Label4) {Debug.Log("Label4 is null!");}
        m_Label5 = FindUIObject("List_Button_Function/Button3/Group_Sprite/Label5") as IXUILabel;
        if (null == m_Label5) {Debug.Log("Label5 is null!");}
        m_Label6 = FindUIObject("List_Button_Function/Button4/Group_Sprite/Label6") as IXUILabel;
        if (null == m_Label6) {Debug.Log("Label6 is null!");}
        // Progress-bar lookups come last among the widgets. A failed bar leaves its paired
        // completeness label unaffected, because the two use separate full paths.
        m_Completeness1 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp1/Completeness1") as IXUIProgress;
        if (null == m_Completeness1) {Debug.Log("Completeness1 is null!");}
        m_Completeness2 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp2/Completeness2") as IXUIProgress;
        if (null == m_Completeness2) {Debug.Log("Completeness2 is null!");}
        m_Completeness3 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp3/Completeness3") as IXUIProgress;
        if (null == m_Completeness3) {Debug.Log("Completeness3 is null!");}
        m_Completeness4 = FindUIObject("Group_Tip/Panel/Group_Completeness/Cp4/Completeness4") as IXUIProgress;
        if (null == m_Completeness4) {Debug.Log("Completeness4 is null!");}
        // Comparison progress bars, paired with Label_CompletenessN_Compare through the shared
        // CpN_Compare container.
        m_Completeness1_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp1_Compare/Completeness1_Compare") as IXUIProgress;
        if (null == m_Completeness1_Compare) {Debug.Log("Completeness1_Compare is null!");}
        m_Completeness2_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp2_Compare/Completeness2_Compare") as IXUIProgress;
        if (null == m_Completeness2_Compare) {Debug.Log("Completeness2_Compare is null!");}
        m_Completeness3_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp3_Compare/Completeness3_Compare") as IXUIProgress;
        if (null == m_Completeness3_Compare) {Debug.Log("Completeness3_Compare is null!");}
        m_Completeness4_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Completeness_Compare/Cp4_Compare/Completeness4_Compare") as IXUIProgress;
        if (null == m_Completeness4_Compare) {Debug.Log("Completeness4_Compare is null!");}
        // The recovery pass is optional and switched globally by the UI manager singleton. With
        // ProtectionEnabled false, any field left null above stays null, and code that uses it
        // must cope with that. The pass comes after every lookup because it acts on whatever they
        // left null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
            // HandleNullException is public, so it can also be called later. It only touches
            // fields that are null at that moment.
            HandleNullException();
        }
    }

    /// <summary>
    /// Second pass over all fields, in the same order as the lookups. Each null field gets a
    /// warning naming the panel and the widget, then receives what the UI manager's GetComponent
    /// returns for a concrete type name, cast to the field's interface. Non-null fields are left
    /// alone. If the returned object is not of the interface, the cast leaves the field null again,
    /// and a later call would warn about it once more.
    /// </summary>
    public void HandleNullException() {
        // Worked case: if Button_Close is absent from the panel, Init has already logged
        // "Button_Close is null!". Here a warning follows and the field is filled from
        // GetComponent("XUIButton"). With protection on, one absent widget therefore produces two
        // log lines, one at info level and one at warning level.
        if (null == m_Button_Close) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Button_Close------ is null. ");
           // The requested name is the interface name without its leading I, for example XUIButton
           // for IXUIButton. This string and the cast type must be kept in step if a field's type
           // changes.
           m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button1) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Button1------ is null. ");
           m_Button1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button2) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Button2------ is null. ");
           m_Button2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Button3------ is null. ");
           m_Button3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button4) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Button4------ is null. ");
           m_Button4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        // Group fields are requested as XUIGroup. The main and comparison containers are checked
        // one after another in declaration order.
        if (null == m_Group_Tip) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Group_Tip------ is null. ");
           m_Group_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_EquipTag) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Group_EquipTag------ is null. ");
           m_Group_EquipTag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Panel) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Panel------ is null. ");
           m_Panel = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Line) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Group_Line------ is null. ");
           m_Group_Line = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_CompareTip) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Group_CompareTip------ is null. ");
           m_Group_CompareTip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_CompareGroup_EquipTag) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : CompareGroup_EquipTag------ is null. ");
           m_CompareGroup_EquipTag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Panel_CompareTip) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Panel_CompareTip------ is null. ");
           m_Panel_CompareTip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Line_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Group_Line_Compare------ is null. ");
           m_Group_Line_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        // Sprite fields are requested as XUISprite. This covers both backgrounds, all ten split
        // lines and Base_Map.
        if (null == m_Sprite_Tip_BG) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Sprite_Tip_BG------ is null. ");
           m_Sprite_Tip_BG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine1) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine1------ is null. ");
           m_SplitLine1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine2) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine2------ is null. ");
           m_SplitLine2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine3------ is null. ");
           m_SplitLine3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine4) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine4------ is null. ");
           m_SplitLine4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine5) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine5------ is null. ");
           m_SplitLine5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Sprite_Tip_BG_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Sprite_Tip_BG_Compare------ is null. ");
           m_Sprite_Tip_BG_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine1_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine1_Compare------ is null. ");
           m_SplitLine1_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine2_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine2_Compare------ is null. ");
           m_SplitLine2_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine3_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine3_Compare------ is null. ");
           m_SplitLine3_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine4_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine4_Compare------ is null. ");
           m_SplitLine4_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_SplitLine5_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : SplitLine5_Compare------ is null. ");
           m_SplitLine5_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Base_Map) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Base_Map------ is null. ");
           m_Base_Map = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        // List fields are requested as XUIList. Ten lists are handled, five for each tip.
        if (null == m_Equip_Icon) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Equip_Icon------ is null. ");
           m_Equip_Icon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content------ is null. ");
           m_List_Label_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content2) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content2------ is null. ");
           m_List_Label_Content2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content3------ is null. ");
           m_List_Label_Content3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Star) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Star------ is null. ");
           m_List_Star = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_Equip_Icon_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Equip_Icon_Compare------ is null. ");
           m_Equip_Icon_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content_Compare------ is null. ");
           m_List_Label_Content_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content2_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content2_Compare------ is null. ");
           m_List_Label_Content2_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Label_Content3_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Label_Content3_Compare------ is null. ");
           m_List_Label_Content3_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Star_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : List_Star_Compare------ is null. ");
           m_List_Star_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        // Label fields are requested as XUILabel. This is the longest stretch: fifteen labels for
        // each tip plus the four button captions, thirty-four checks in all.
        if (null == m_Label_Name) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Name------ is null. ");
           m_Label_Name = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_StarStair) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_StarStair------ is null. ");
           m_Label_StarStair = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Type) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Type------ is null. ");
           m_Label_Type = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_EquipPower) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_EquipPower------ is null. ");
           m_Label_EquipPower = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Grow) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Grow------ is null. ");
           m_Label_Grow = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TypeGrow) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_TypeGrow------ is null. ");
           m_Label_TypeGrow = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Perfect) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Perfect------ is null. ");
           m_Label_Perfect = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        // Completeness labels are patched separately from their progress bars, which come later.
        // If a Cp container has neither widget, it produces two warnings here.
        if (null == m_Label_Completeness1) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness1------ is null. ");
           m_Label_Completeness1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness2) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness2------ is null. ");
           m_Label_Completeness2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness3------ is null. ");
           m_Label_Completeness3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness4) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness4------ is null. ");
           m_Label_Completeness4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Property) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Property------ is null. ");
           m_Label_Property = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TypeProperty) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_TypeProperty------ is null. ");
           m_Label_TypeProperty = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Intensify) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Intensify------ is null. ");
           m_Label_Intensify = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_IntensifyValue) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_IntensifyValue------ is null. ");
           m_Label_IntensifyValue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        // From here the comparison-tip labels repeat the main-tip checks. The warning text names
        // the _Compare widget, so log lines from the two tips can be told apart.
        if (null == m_Label_Name_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Name_Compare------ is null. ");
           m_Label_Name_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_StarStair_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_StarStair_Compare------ is null. ");
           m_Label_StarStair_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Type_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Type_Compare------ is null. ");
           m_Label_Type_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_EquipPower_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_EquipPower_Compare------ is null. ");
           m_Label_EquipPower_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Grow_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Grow_Compare------ is null. ");
           m_Label_Grow_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TypeGrow_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_TypeGrow_Compare------ is null. ");
           m_Label_TypeGrow_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Perfect_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Perfect_Compare------ is null. ");
           m_Label_Perfect_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness1_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness1_Compare------ is null. ");
           m_Label_Completeness1_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness2_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness2_Compare------ is null. ");
           m_Label_Completeness2_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness3_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness3_Compare------ is null. ");
           m_Label_Completeness3_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Completeness4_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Completeness4_Compare------ is null. ");
           m_Label_Completeness4_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Property_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Property_Compare------ is null. ");
           m_Label_Property_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TypeProperty_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_TypeProperty_Compare------ is null. ");
           m_Label_TypeProperty_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Intensify_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_Intensify_Compare------ is null. ");
           m_Label_Intensify_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_IntensifyValue_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label_IntensifyValue_Compare------ is null. ");
           m_Label_IntensifyValue_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        // Button captions Label3 to Label6. A caption can be patched even when its button was
        // found, since each field is checked on its own.
        if (null == m_Label3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label3------ is null. ");
           m_Label3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label4) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label4------ is null. ");
           m_Label4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label5) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label5------ is null. ");
           m_Label5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label6) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Label6------ is null. ");
           m_Label6 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        // Progress fields are requested as XUIProgress, main tip first and then comparison tip,
        // which ends the pass.
        if (null == m_Completeness1) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness1------ is null. ");
           m_Completeness1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_Completeness2) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness2------ is null. ");
           m_Completeness2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_Completeness3) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness3------ is null. ");
           m_Completeness3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_Completeness4) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness4------ is null. ");
           m_Completeness4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        // Comparison progress bars. As with every entry, the warning string is a literal separate
        // from the field name, so renaming a field does not change its log text.
        if (null == m_Completeness1_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness1_Compare------ is null. ");
           m_Completeness1_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_Completeness2_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness2_Compare------ is null. ");
           m_Completeness2_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_Completeness3_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness3_Compare------ is null. ");
           m_Completeness3_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
        // Last check. A new widget field needs three matching edits: its declaration, a lookup
        // with its log line in Init, and an entry here. Without the last of these, the field is
        // never patched when protection is on.
        if (null == m_Completeness4_Compare) {
           UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyTip : Completeness4_Compare------ is null. ");
           m_Completeness4_Compare = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
    }
}
