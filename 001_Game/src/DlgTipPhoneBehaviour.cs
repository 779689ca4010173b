/*
 * Binds the 35 widget fields of a phone tip dialog to objects in the panel hierarchy. There are
 * two parallel sets: the main tip under Group_Tip and a comparison tip under Group_CompareTip.
 * Init first runs the base initialisation, then looks up every field by a slash-separated path
 * with FindUIObject. A missing widget only logs a message and leaves its field null. When
 * UIFactory's IsApple check returns true, HandleNullException then runs once and replaces each
 * null field with a new object from UIFactory.CreateObjectByType, so later code holding these
 * fields gets an object instead of null. Both methods use the fields in the same order: groups,
 * sprites, lists, then labels.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;
/// <summary>
/// A panel subclass whose public fields hold the tip's widgets once Init has run; the class itself
/// adds no behaviour beyond this lookup and the null fallback.
/// </summary>
public class DlgTipPhoneBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// The first four group fields belong to the main tip; each is resolved from a path starting at
	/// Group_Tip in Init.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_Tip;
	public Game.UI.UICommon.IXUIGroup m_Group_EquipTag;
	public Game.UI.UICommon.IXUIGroup m_Panel;
	public Game.UI.UICommon.IXUIGroup m_Group_Line;
	/// <summary>
	/// These four groups mirror the ones above for the comparison tip; their paths all start at
	/// Group_CompareTip, so the two tips can be filled independently.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_CompareTip;
	public Game.UI.UICommon.IXUIGroup m_CompareGroup_EquipTag;
	public Game.UI.UICommon.IXUIGroup m_Panel_CompareTip;
	public Game.UI.UICommon.IXUIGroup m_Group_Line_Compare;
	/// <summary>
	/// Sprite fields come in main and _Compare pairs: one background and two split lines for each
	/// tip.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_Tip_BG;
	public Game.UI.UICommon.IXUISprite m_SplitLine1;
	public Game.UI.UICommon.IXUISprite m_SplitLine2;
	public Game.UI.UICommon.IXUISprite m_SplitLine1_Compare;
	public Game.UI.UICommon.IXUISprite m_SplitLine2_Compare;
	public Game.UI.UICommon.IXUISprite m_Sprite_Tip_BG_Compare;
	/// <summary>
	/// Seventeen list fields: List_Button_Function has no _Compare partner, and each of the other
	/// eight main lists has one further down.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_List_Button_Function;
	public Game.UI.UICommon.IXUIList m_List_Gem;
	public Game.UI.UICommon.IXUIList m_List_Label_Content;
	public Game.UI.UICommon.IXUIList m_List_Label_EquipTrifleInfo;
	public Game.UI.UICommon.IXUIList m_List_Label_IntensifyDesp;
	public Game.UI.UICommon.IXUIList m_List_Label_WhiteAttrIntensify;
	public Game.UI.UICommon.IXUIList m_List_Star;
	public Game.UI.UICommon.IXUIList m_List_Star_Top;
	public Game.UI.UICommon.IXUIList m_List_StarBG;
	public Game.UI.UICommon.IXUIList m_List_Gem_Compare;
	public Game.UI.UICommon.IXUIList m_List_Label_Content_Compare;
	public Game.UI.UICommon.IXUIList m_List_Label_EquipTrifleInfo_Compare;
	public Game.UI.UICommon.IXUIList m_List_Label_IntensifyDesp_Compare;
	public Game.UI.UICommon.IXUIList m_List_Label_WhiteAttrIntensify_Compare;
	public Game.UI.UICommon.IXUIList m_List_Star_Compare;
	public Game.UI.UICommon.IXUIList m_List_Star_Top_Compare;
	public Game.UI.UICommon.IXUIList m_List_StarBG_Compare;
	/// <summary>
	/// Name and type labels, one pair per tip, are found under a Feature or Feature_Compare node
	/// that has no field of its own.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Name;
	public Game.UI.UICommon.IXUILabel m_Label_Type;
	public Game.UI.UICommon.IXUILabel m_Label_Name_Compare;
	public Game.UI.UICommon.IXUILabel m_Label_Type_Compare;
    /// <summary>
    /// Resolves every field in declaration order; each lookup is independent, so one missing widget
    /// never stops the others from being found.
    /// </summary>
    public override void Init()
    {
        // base.Init runs before any lookup, so whatever the base panel sets up in its own Init is
        // in place before FindUIObject is called.
        base.Init();
        // The string is a path below this panel; the as cast gives null both when nothing is found
        // and when the object found does not implement IXUIGroup, and both cases end in the same
        // null check.
        m_Group_Tip = FindUIObject("Group_Tip") as Game.UI.UICommon.IXUIGroup;
		// Only a plain log line is written here and execution moves on, so after Init a field may
		// still be null unless the fallback below runs.
		if( m_Group_Tip == null )
		{
				UnityEngine.Debug.Log("Group_Tip is null!");
		}
        // Nested paths repeat every parent segment, so renaming a node such as Group_Tip in the
        // resource changes the lookup for all widgets beneath it, not just the node itself.
        m_Group_EquipTag = FindUIObject("Group_Tip/Group_EquipTag") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_EquipTag == null )
		{
				UnityEngine.Debug.Log("Group_EquipTag is null!");
		}
        m_Panel = FindUIObject("Group_Tip/Panel") as Game.UI.UICommon.IXUIGroup;
		if( m_Panel == null )
		{
				UnityEngine.Debug.Log("Panel is null!");
		}
        // Group_Line is the parent of the two split-line sprites resolved below; their paths
        // include Panel/Group_Line in full.
        m_Group_Line = FindUIObject("Group_Tip/Panel/Group_Line") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Line == null )
		{
				UnityEngine.Debug.Log("Group_Line is null!");
		}
        // From here on, the paths start at Group_CompareTip for the comparison copy of the same
        // layout.
        m_Group_CompareTip = FindUIObject("Group_CompareTip") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_CompareTip == null )
		{
				UnityEngine.Debug.Log("Group_CompareTip is null!");
		}
        m_CompareGroup_EquipTag = FindUIObject("Group_CompareTip/CompareGroup_EquipTag") as Game.UI.UICommon.IXUIGroup;
		if( m_CompareGroup_EquipTag == null )
		{
				UnityEngine.Debug.Log("CompareGroup_EquipTag is null!");
		}
        m_Panel_CompareTip = FindUIObject("Group_CompareTip/Panel_CompareTip") as Game.UI.UICommon.IXUIGroup;
		if( m_Panel_CompareTip == null )
		{
				UnityEngine.Debug.Log("Panel_CompareTip is null!");
		}
        // Group_Line_Compare sits three levels deep, so it resolves only while Group_CompareTip,
        // Panel_CompareTip and this node all keep their names.
        m_Group_Line_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Line_Compare == null )
		{
				UnityEngine.Debug.Log("Group_Line_Compare is null!");
		}
        // Group_Multi appears only as a path segment; the background sprites of both tips sit
        // under their own Group_Multi node, outside Panel.
        m_Sprite_Tip_BG = FindUIObject("Group_Tip/Group_Multi/Sprite_Tip_BG") as Game.UI.UICommon.IXUISprite;
		if( m_Sprite_Tip_BG == null )
		{
				UnityEngine.Debug.Log("Sprite_Tip_BG is null!");
		}
        // SplitLine1 and SplitLine2 are looked up by full path, not through the m_Group_Line
        // field, so they resolve even when that group lookup failed.
        m_SplitLine1 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine1") as Game.UI.UICommon.IXUISprite;
		if( m_SplitLine1 == null )
		{
				UnityEngine.Debug.Log("SplitLine1 is null!");
		}
        m_SplitLine2 = FindUIObject("Group_Tip/Panel/Group_Line/SplitLine2") as Game.UI.UICommon.IXUISprite;
		if( m_SplitLine2 == null )
		{
				UnityEngine.Debug.Log("SplitLine2 is null!");
		}
        // The comparison split lines use the same layout as the main ones, with _Compare added to
        // each node name.
        m_SplitLine1_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine1_Compare") as Game.UI.UICommon.IXUISprite;
		if( m_SplitLine1_Compare == null )
		{
				UnityEngine.Debug.Log("SplitLine1_Compare is null!");
		}
        m_SplitLine2_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Group_Line_Compare/SplitLine2_Compare") as Game.UI.UICommon.IXUISprite;
		if( m_SplitLine2_Compare == null )
		{
				UnityEngine.Debug.Log("SplitLine2_Compare is null!");
		}
        m_Sprite_Tip_BG_Compare = FindUIObject("Group_CompareTip/Group_Multi/Sprite_Tip_BG_Compare") as Game.UI.UICommon.IXUISprite;
		if( m_Sprite_Tip_BG_Compare == null )
		{
				UnityEngine.Debug.Log("Sprite_Tip_BG_Compare is null!");
		}
        // The function button list hangs directly under Group_Tip rather than under Panel, and no
        // comparison version is looked up.
        m_List_Button_Function = FindUIObject("Group_Tip/List_Button_Function") as Game.UI.UICommon.IXUIList;
		if( m_List_Button_Function == null )
		{
				UnityEngine.Debug.Log("List_Button_Function is null!");
		}
        // The eight lists from here to List_StarBG all sit under Group_Tip/Panel; their comparison
        // counterparts follow in the same order.
        m_List_Gem = FindUIObject("Group_Tip/Panel/List_Gem") as Game.UI.UICommon.IXUIList;
		if( m_List_Gem == null )
		{
				UnityEngine.Debug.Log("List_Gem is null!");
		}
        m_List_Label_Content = FindUIObject("Group_Tip/Panel/List_Label_Content") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_Content == null )
		{
				UnityEngine.Debug.Log("List_Label_Content is null!");
		}
        m_List_Label_EquipTrifleInfo = FindUIObject("Group_Tip/Panel/List_Label_EquipTrifleInfo") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_EquipTrifleInfo == null )
		{
				UnityEngine.Debug.Log("List_Label_EquipTrifleInfo is null!");
		}
        m_List_Label_IntensifyDesp = FindUIObject("Group_Tip/Panel/List_Label_IntensifyDesp") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_IntensifyDesp == null )
		{
				UnityEngine.Debug.Log("List_Label_IntensifyDesp is null!");
		}
        m_List_Label_WhiteAttrIntensify = FindUIObject("Group_Tip/Panel/List_Label_WhiteAttrIntensify") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_WhiteAttrIntensify == null )
		{
				UnityEngine.Debug.Log("List_Label_WhiteAttrIntensify is null!");
		}
        // Three star lists are resolved separately (List_Star, List_Star_Top, List_StarBG), each
        // with its own path and null check.
        m_List_Star = FindUIObject("Group_Tip/Panel/List_Star") as Game.UI.UICommon.IXUIList;
		if( m_List_Star == null )
		{
				UnityEngine.Debug.Log("List_Star is null!");
		}
        m_List_Star_Top = FindUIObject("Group_Tip/Panel/List_Star_Top") as Game.UI.UICommon.IXUIList;
		if( m_List_Star_Top == null )
		{
				UnityEngine.Debug.Log("List_Star_Top is null!");
		}
        m_List_StarBG = FindUIObject("Group_Tip/Panel/List_StarBG") as Game.UI.UICommon.IXUIList;
		if( m_List_StarBG == null )
		{
				UnityEngine.Debug.Log("List_StarBG is null!");
		}
        // The comparison lists sit under Group_CompareTip/Panel_CompareTip, matching the main
        // lists one for one.
        m_List_Gem_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Gem_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Gem_Compare == null )
		{
				UnityEngine.Debug.Log("List_Gem_Compare is null!");
		}
        m_List_Label_Content_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_Content_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_Content_Compare == null )
		{
				UnityEngine.Debug.Log("List_Label_Content_Compare is null!");
		}
        m_List_Label_EquipTrifleInfo_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_EquipTrifleInfo_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_EquipTrifleInfo_Compare == null )
		{
				UnityEngine.Debug.Log("List_Label_EquipTrifleInfo_Compare is null!");
		}
        m_List_Label_IntensifyDesp_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_IntensifyDesp_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_IntensifyDesp_Compare == null )
		{
				UnityEngine.Debug.Log("List_Label_IntensifyDesp_Compare is null!");
		}
        m_List_Label_WhiteAttrIntensify_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Label_WhiteAttrIntensify_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Label_WhiteAttrIntensify_Compare == null )
		{
				UnityEngine.Debug.Log("List_Label_WhiteAttrIntensify_Compare is null!");
		}
        m_List_Star_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Star_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Star_Compare == null )
		{
				UnityEngine.Debug.Log("List_Star_Compare is null!");
		}
        m_List_Star_Top_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_Star_Top_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_Star_Top_Compare == null )
		{
				UnityEngine.Debug.Log("List_Star_Top_Compare is null!");
		}
        m_List_StarBG_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/List_StarBG_Compare") as Game.UI.UICommon.IXUIList;
		if( m_List_StarBG_Compare == null )
		{
				UnityEngine.Debug.Log("List_StarBG_Compare is null!");
		}
        // Label lookups cast to IXUILabel, so a node found here with a different widget type also
        // ends up null.
        m_Label_Name = FindUIObject("Group_Tip/Panel/Feature/Label_Name") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Name == null )
		{
				UnityEngine.Debug.Log("Label_Name is null!");
		}
        m_Label_Type = FindUIObject("Group_Tip/Panel/Feature/Label_Type") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Type == null )
		{
				UnityEngine.Debug.Log("Label_Type is null!");
		}
        // The comparison name and type labels use Feature_Compare as their parent segment.
        m_Label_Name_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_Name_Compare") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Name_Compare == null )
		{
				UnityEngine.Debug.Log("Label_Name_Compare is null!");
		}
        m_Label_Type_Compare = FindUIObject("Group_CompareTip/Panel_CompareTip/Feature_Compare/Label_Type_Compare") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Type_Compare == null )
		{
				UnityEngine.Debug.Log("Label_Type_Compare is null!");
		}
		// The fallback runs only when the factory service's IsApple returns true; on any other
		// result the fields that failed lookup stay null after Init returns.
		if(ServiceLocator<UIFactory>.GetInstance().IsApple())
		{
			// This is called last, after every lookup, so it sees the final state of all 35 fields
			// and replaces only those still null.
			HandleNullException();
		}
		
    }
	
	/// <summary>
	/// Fills in every field that is still null with a factory-made object of the matching widget
	/// type and leaves found widgets untouched; it is public and may also be called outside Init,
	/// where any field already non-null is skipped.
	/// </summary>
	public void HandleNullException()
	{
		// Every block follows the same pattern: check for null, log a warning naming the dialog
		// and the widget, then ask the factory for a replacement by type name.
		if( m_Group_Tip == null )
		{
			// The warning is built from fixed strings per widget, so the message names exactly
			// which node was missing from the resource.
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Group_Tip" + "------ is null. ");
			// The type name passed to the factory is the interface name without the leading I, and
			// the result is cast back with as to the field's interface type.
			m_Group_Tip = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		// Checks run in declaration order, and no check depends on another, so filling one group
		// never affects whether its child fields are replaced.
		if( m_Group_EquipTag == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Group_EquipTag" + "------ is null. ");
			m_Group_EquipTag = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Panel == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Panel" + "------ is null. ");
			m_Panel = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Line == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Group_Line" + "------ is null. ");
			m_Group_Line = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_CompareTip == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Group_CompareTip" + "------ is null. ");
			m_Group_CompareTip = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_CompareGroup_EquipTag == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : CompareGroup_EquipTag" + "------ is null. ");
			m_CompareGroup_EquipTag = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Panel_CompareTip == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Panel_CompareTip" + "------ is null. ");
			m_Panel_CompareTip = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Line_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Group_Line_Compare" + "------ is null. ");
			m_Group_Line_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		// Sprite fields request "XUISprite" from the factory.
		if( m_Sprite_Tip_BG == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Sprite_Tip_BG" + "------ is null. ");
			m_Sprite_Tip_BG = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		// Split-line sprites are replaced one by one; a missing Group_Line does not force
		// replacement of the lines beneath it, since each field is tested on its own.
		if( m_SplitLine1 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : SplitLine1" + "------ is null. ");
			m_SplitLine1 = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if( m_SplitLine2 == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : SplitLine2" + "------ is null. ");
			m_SplitLine2 = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if( m_SplitLine1_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : SplitLine1_Compare" + "------ is null. ");
			m_SplitLine1_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if( m_SplitLine2_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : SplitLine2_Compare" + "------ is null. ");
			m_SplitLine2_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if( m_Sprite_Tip_BG_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Sprite_Tip_BG_Compare" + "------ is null. ");
			m_Sprite_Tip_BG_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		// List fields request "XUIList"; all seventeen list fields are handled here, including
		// List_Button_Function, which exists only for the main tip.
		if( m_List_Button_Function == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Button_Function" + "------ is null. ");
			m_List_Button_Function = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Gem == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Gem" + "------ is null. ");
			m_List_Gem = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_Content == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_Content" + "------ is null. ");
			m_List_Label_Content = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_EquipTrifleInfo == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_EquipTrifleInfo" + "------ is null. ");
			m_List_Label_EquipTrifleInfo = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_IntensifyDesp == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_IntensifyDesp" + "------ is null. ");
			m_List_Label_IntensifyDesp = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_WhiteAttrIntensify == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_WhiteAttrIntensify" + "------ is null. ");
			m_List_Label_WhiteAttrIntensify = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Star == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Star" + "------ is null. ");
			m_List_Star = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Star_Top == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Star_Top" + "------ is null. ");
			m_List_Star_Top = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_StarBG == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_StarBG" + "------ is null. ");
			m_List_StarBG = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		// The comparison lists follow, in the same order as their lookups in Init.
		if( m_List_Gem_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Gem_Compare" + "------ is null. ");
			m_List_Gem_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_Content_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_Content_Compare" + "------ is null. ");
			m_List_Label_Content_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_EquipTrifleInfo_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_EquipTrifleInfo_Compare" + "------ is null. ");
			m_List_Label_EquipTrifleInfo_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_IntensifyDesp_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_IntensifyDesp_Compare" + "------ is null. ");
			m_List_Label_IntensifyDesp_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Label_WhiteAttrIntensify_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Label_WhiteAttrIntensify_Compare" + "------ is null. ");
			m_List_Label_WhiteAttrIntensify_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Star_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Star_Compare" + "------ is null. ");
			m_List_Star_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_Star_Top_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_Star_Top_Compare" + "------ is null. ");
			m_List_Star_Top_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_StarBG_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : List_StarBG_Compare" + "------ is null. ");
			m_List_StarBG_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUIList") as Game.UI.UICommon.IXUIList;
		}
		// Label fields request "XUILabel"; these four blocks end the sequence, matching the
		// declaration order.
		if( m_Label_Name == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Label_Name" + "------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Type == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Label_Type" + "------ is null. ");
			m_Label_Type = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Name_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Label_Name_Compare" + "------ is null. ");
			m_Label_Name_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		// This is the last field checked, so when the method returns, every field has either its
		// found widget or whatever the factory returned for it.
		if( m_Label_Type_Compare == null )
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgTipPhone : Label_Type_Compare" + "------ is null. ");
			m_Label_Type_Compare = ServiceLocator<UIFactory>.GetInstance().CreateObjectByType("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
}
