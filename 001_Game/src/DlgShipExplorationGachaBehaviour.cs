/*
 * Binds the exploration gacha panel's named child widgets to typed public fields. Init looks up
 * each field by its path under the panel with FindUIObject, casts it with as, and logs any that
 * come back null. Then, if the UIFactory service reports fallback enabled, HandleNullException
 * fills every field still null with a generic widget made by the factory, so callers get an object
 * instead of null. Init must run before any field is read. With fallback off, the missing fields
 * stay null and only the log lines show it.
 */
using UnityEngine;
using Core;
using Platform;

/// <summary>
/// Field paths copy the layout's node tree, so moving or renaming a node in the layout means
/// changing the matching string in Init.
/// </summary>
public class DlgShipExplorationGachaBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Public and unset until Init runs; the dialog code reaches them through the panel, so a field
	/// left null fails only when it is first used.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_GachaQuality3;
	public Game.UI.UICommon.IXUIButton m_Button_GachaQuality4;
	public Game.UI.UICommon.IXUIButton m_Button_GachaQuality5;
	public Game.UI.UICommon.IXUIButton m_Button_GachaTenQuality5;
	public Game.UI.UICommon.IXUIButton m_Button_Information;
	/// <summary>
	/// Container node: Group_Sprite and List_Member are found under it with the prefix
	/// "Animation/", so renaming it breaks those two lookups as well.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Animation;
	public Game.UI.UICommon.IXUIGroup m_Group_Sprite;
	public Game.UI.UICommon.IXUIGroup m_Group_GoldTenQuality5;
	public Game.UI.UICommon.IXUIGroup m_Group_GoldQuality3;
	public Game.UI.UICommon.IXUIGroup m_Group_GoldQuality4;
	public Game.UI.UICommon.IXUIGroup m_Group_GoldQuality5;
	/// <summary>
	/// Parent node for the three time groups, their timer labels and the four gacha-count labels;
	/// all of their paths start with "Group_NotTen/".
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_NotTen;
	public Game.UI.UICommon.IXUIGroup m_Group_Time1;
	public Game.UI.UICommon.IXUIGroup m_Group_Time2;
	public Game.UI.UICommon.IXUIGroup m_Group_Time3;
	public Game.UI.UICommon.IXUIList m_List_Member;
	public Game.UI.UICommon.IXUILabel m_Label_GoldTenQuality5;
	public Game.UI.UICommon.IXUILabel m_Label_TenQuality5DiscountTimes;
	public Game.UI.UICommon.IXUILabel m_Label_GoldQuality3;
	public Game.UI.UICommon.IXUILabel m_Label_GoldQuality4;
	public Game.UI.UICommon.IXUILabel m_Label_GoldQuality5;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;
	public Game.UI.UICommon.IXUILabel m_Label_GachaNumQuality3;
	public Game.UI.UICommon.IXUILabel m_Label_GachaNumQuality4;
	public Game.UI.UICommon.IXUILabel m_Label_GachaNumQuality5;
	public Game.UI.UICommon.IXUILabel m_Label_GachaNumTenQuality5;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_BattleMember;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_ShipMember;
	/// <summary>
	/// Timer labels sit one level under their Group_TimeN node, which is itself under Group_NotTen,
	/// giving three-segment paths.
	/// </summary>
	public Game.UI.UICommon.IXUITimerLabel m_Label_GachaTime1;
	public Game.UI.UICommon.IXUITimerLabel m_Label_GachaTime2;
	public Game.UI.UICommon.IXUITimerLabel m_Label_GachaTime3;

	/// <summary>
	/// Each lookup stands alone, so one missing or mistyped node logs its own line and does not
	/// stop the lookups after it.
	/// </summary>
	public override void Init()
	{
		// The base panel setup runs before any child lookup in this method.
		base.Init();
		// The as cast gives null both when no node is at the path and when the node there does not
		// implement the requested interface; both cases lead to the same log line.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_GachaQuality3 = FindUIObject("Button_GachaQuality3") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_GachaQuality3)
		{
			Debug.Log("Button_GachaQuality3 is null!");
		}
		m_Button_GachaQuality4 = FindUIObject("Button_GachaQuality4") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_GachaQuality4)
		{
			Debug.Log("Button_GachaQuality4 is null!");
		}
		m_Button_GachaQuality5 = FindUIObject("Button_GachaQuality5") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_GachaQuality5)
		{
			Debug.Log("Button_GachaQuality5 is null!");
		}
		m_Button_GachaTenQuality5 = FindUIObject("Button_GachaTenQuality5") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_GachaTenQuality5)
		{
			Debug.Log("Button_GachaTenQuality5 is null!");
		}
		m_Button_Information = FindUIObject("Button_Information") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Information)
		{
			Debug.Log("Button_Information is null!");
		}
		m_Animation = FindUIObject("Animation") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Animation)
		{
			Debug.Log("Animation is null!");
		}
		// Nested path: Group_Sprite is found under Animation, not at the panel root.
		m_Group_Sprite = FindUIObject("Animation/Group_Sprite") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_Sprite)
		{
			Debug.Log("Group_Sprite is null!");
		}
		// Each gold group has its own label found under it, for example
		// "Group_GoldQuality3/Label_GoldQuality3".
		m_Group_GoldTenQuality5 = FindUIObject("Group_GoldTenQuality5") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_GoldTenQuality5)
		{
			Debug.Log("Group_GoldTenQuality5 is null!");
		}
		m_Group_GoldQuality3 = FindUIObject("Group_GoldQuality3") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_GoldQuality3)
		{
			Debug.Log("Group_GoldQuality3 is null!");
		}
		m_Group_GoldQuality4 = FindUIObject("Group_GoldQuality4") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_GoldQuality4)
		{
			Debug.Log("Group_GoldQuality4 is null!");
		}
		m_Group_GoldQuality5 = FindUIObject("Group_GoldQuality5") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_GoldQuality5)
		{
			Debug.Log("Group_GoldQuality5 is null!");
		}
		m_Group_NotTen = FindUIObject("Group_NotTen") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_NotTen)
		{
			Debug.Log("Group_NotTen is null!");
		}
		// All three time groups share the Group_NotTen parent; Group_Time1 is matched with
		// Label_GachaTime1, and so on by number.
		m_Group_Time1 = FindUIObject("Group_NotTen/Group_Time1") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_Time1)
		{
			Debug.Log("Group_Time1 is null!");
		}
		m_Group_Time2 = FindUIObject("Group_NotTen/Group_Time2") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_Time2)
		{
			Debug.Log("Group_Time2 is null!");
		}
		m_Group_Time3 = FindUIObject("Group_NotTen/Group_Time3") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_Time3)
		{
			Debug.Log("Group_Time3 is null!");
		}
		m_List_Member = FindUIObject("Animation/List_Member") as Game.UI.UICommon.IXUIList;
		if (null == m_List_Member)
		{
			Debug.Log("List_Member is null!");
		}
		// Two labels sit under the ten-draw gold group, a gold label and a discount-times label,
		// while each single-draw gold group holds one.
		m_Label_GoldTenQuality5 = FindUIObject("Group_GoldTenQuality5/Label_GoldTenQuality5") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GoldTenQuality5)
		{
			Debug.Log("Label_GoldTenQuality5 is null!");
		}
		m_Label_TenQuality5DiscountTimes = FindUIObject("Group_GoldTenQuality5/Label_TenQuality5DiscountTimes") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_TenQuality5DiscountTimes)
		{
			Debug.Log("Label_TenQuality5DiscountTimes is null!");
		}
		m_Label_GoldQuality3 = FindUIObject("Group_GoldQuality3/Label_GoldQuality3") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GoldQuality3)
		{
			Debug.Log("Label_GoldQuality3 is null!");
		}
		m_Label_GoldQuality4 = FindUIObject("Group_GoldQuality4/Label_GoldQuality4") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GoldQuality4)
		{
			Debug.Log("Label_GoldQuality4 is null!");
		}
		m_Label_GoldQuality5 = FindUIObject("Group_GoldQuality5/Label_GoldQuality5") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GoldQuality5)
		{
			Debug.Log("Label_GoldQuality5 is null!");
		}
		// Label_Tip is found under XFrame_BG, a node that has no field of its own in this class.
		m_Label_Tip = FindUIObject("XFrame_BG/Label_Tip") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Tip)
		{
			Debug.Log("Label_Tip is null!");
		}
		// The gacha-count labels, including the ten-draw one, all live directly under Group_NotTen
		// rather than under their gold groups.
		m_Label_GachaNumQuality3 = FindUIObject("Group_NotTen/Label_GachaNumQuality3") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GachaNumQuality3)
		{
			Debug.Log("Label_GachaNumQuality3 is null!");
		}
		m_Label_GachaNumQuality4 = FindUIObject("Group_NotTen/Label_GachaNumQuality4") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GachaNumQuality4)
		{
			Debug.Log("Label_GachaNumQuality4 is null!");
		}
		m_Label_GachaNumQuality5 = FindUIObject("Group_NotTen/Label_GachaNumQuality5") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GachaNumQuality5)
		{
			Debug.Log("Label_GachaNumQuality5 is null!");
		}
		m_Label_GachaNumTenQuality5 = FindUIObject("Group_NotTen/Label_GachaNumTenQuality5") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GachaNumTenQuality5)
		{
			Debug.Log("Label_GachaNumTenQuality5 is null!");
		}
		// Both checkboxes sit under Group_Option, which also has no field here.
		m_Checkbox_BattleMember = FindUIObject("Group_Option/Checkbox_BattleMember") as Game.UI.UICommon.IXUICheckBox;
		if (null == m_Checkbox_BattleMember)
		{
			Debug.Log("Checkbox_BattleMember is null!");
		}
		m_Checkbox_ShipMember = FindUIObject("Group_Option/Checkbox_ShipMember") as Game.UI.UICommon.IXUICheckBox;
		if (null == m_Checkbox_ShipMember)
		{
			Debug.Log("Checkbox_ShipMember is null!");
		}
		// These are typed as IXUITimerLabel, so a plain label at this path fails the cast and the
		// field is logged as null.
		m_Label_GachaTime1 = FindUIObject("Group_NotTen/Group_Time1/Label_GachaTime1") as Game.UI.UICommon.IXUITimerLabel;
		if (null == m_Label_GachaTime1)
		{
			Debug.Log("Label_GachaTime1 is null!");
		}
		m_Label_GachaTime2 = FindUIObject("Group_NotTen/Group_Time2/Label_GachaTime2") as Game.UI.UICommon.IXUITimerLabel;
		if (null == m_Label_GachaTime2)
		{
			Debug.Log("Label_GachaTime2 is null!");
		}
		m_Label_GachaTime3 = FindUIObject("Group_NotTen/Group_Time3/Label_GachaTime3") as Game.UI.UICommon.IXUITimerLabel;
		if (null == m_Label_GachaTime3)
		{
			Debug.Log("Label_GachaTime3 is null!");
		}
		// This check comes after every lookup, so the fallback sees the complete set of fields
		// that are still null.
		if(ServiceLocator<UIFactory>.Instance().IsFallbackEnabled())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Checks the fields in the same order as Init and replaces only the ones still null, so
	/// widgets found in the layout are never overwritten. A second call changes nothing unless a
	/// field has become null again. Each replacement logs a warning naming this panel and the node,
	/// so warnings from different panels can be told apart.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_Close------ is null. ");
			// Behaviour is given the widget type as a string. If the factory returns an object of
			// another type, the as cast yields null again and the warning is the only trace left.
			m_Button_Close = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Button_GachaQuality3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_GachaQuality3------ is null. ");
			m_Button_GachaQuality3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Button_GachaQuality4)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_GachaQuality4------ is null. ");
			m_Button_GachaQuality4 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Button_GachaQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_GachaQuality5------ is null. ");
			m_Button_GachaQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Button_GachaTenQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_GachaTenQuality5------ is null. ");
			m_Button_GachaTenQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Button_Information)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Button_Information------ is null. ");
			m_Button_Information = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Animation)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Animation------ is null. ");
			// Group fields ask the factory for "XUIGroup"; the type string has to fit the
			// interface in the cast, or the field stays null.
			m_Animation = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_Sprite)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_Sprite------ is null. ");
			m_Group_Sprite = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_GoldTenQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_GoldTenQuality5------ is null. ");
			m_Group_GoldTenQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_GoldQuality3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_GoldQuality3------ is null. ");
			m_Group_GoldQuality3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_GoldQuality4)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_GoldQuality4------ is null. ");
			m_Group_GoldQuality4 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_GoldQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_GoldQuality5------ is null. ");
			m_Group_GoldQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_NotTen)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_NotTen------ is null. ");
			m_Group_NotTen = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_Time1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_Time1------ is null. ");
			m_Group_Time1 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_Time2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_Time2------ is null. ");
			m_Group_Time2 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_Group_Time3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Group_Time3------ is null. ");
			m_Group_Time3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_List_Member)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : List_Member------ is null. ");
			// The list field is the only one built from "XUIList".
			m_List_Member = ServiceLocator<UIFactory>.Instance().Behaviour("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (null == m_Label_GoldTenQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GoldTenQuality5------ is null. ");
			// All label fields ask for "XUILabel", which has to produce an IXUILabel.
			m_Label_GoldTenQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_TenQuality5DiscountTimes)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_TenQuality5DiscountTimes------ is null. ");
			m_Label_TenQuality5DiscountTimes = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GoldQuality3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GoldQuality3------ is null. ");
			m_Label_GoldQuality3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GoldQuality4)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GoldQuality4------ is null. ");
			m_Label_GoldQuality4 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GoldQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GoldQuality5------ is null. ");
			m_Label_GoldQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_Tip)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_Tip------ is null. ");
			m_Label_Tip = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GachaNumQuality3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaNumQuality3------ is null. ");
			m_Label_GachaNumQuality3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GachaNumQuality4)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaNumQuality4------ is null. ");
			m_Label_GachaNumQuality4 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GachaNumQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaNumQuality5------ is null. ");
			m_Label_GachaNumQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Label_GachaNumTenQuality5)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaNumTenQuality5------ is null. ");
			m_Label_GachaNumTenQuality5 = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Checkbox_BattleMember)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Checkbox_BattleMember------ is null. ");
			// Checkbox fields use "XUICheckBox", with a capital B matching the interface name.
			m_Checkbox_BattleMember = ServiceLocator<UIFactory>.Instance().Behaviour("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (null == m_Checkbox_ShipMember)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Checkbox_ShipMember------ is null. ");
			m_Checkbox_ShipMember = ServiceLocator<UIFactory>.Instance().Behaviour("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (null == m_Label_GachaTime1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaTime1------ is null. ");
			// Timer labels ask for "XUITimerLabel" and not "XUILabel", because the cast is to
			// IXUITimerLabel.
			m_Label_GachaTime1 = ServiceLocator<UIFactory>.Instance().Behaviour("XUITimerLabel") as Game.UI.UICommon.IXUITimerLabel;
		}
		if (null == m_Label_GachaTime2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaTime2------ is null. ");
			m_Label_GachaTime2 = ServiceLocator<UIFactory>.Instance().Behaviour("XUITimerLabel") as Game.UI.UICommon.IXUITimerLabel;
		}
		if (null == m_Label_GachaTime3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationGacha : Label_GachaTime3------ is null. ");
			m_Label_GachaTime3 = ServiceLocator<UIFactory>.Instance().Behaviour("XUITimerLabel") as Game.UI.UICommon.IXUITimerLabel;
		}
	}
}
