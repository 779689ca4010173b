/*
 * Looks up the widgets of a friend reward dialog by fixed hierarchy paths and keeps them in public
 * fields. Init runs the base setup, then resolves each path with FindUIObject and casts it to the
 * expected widget interface. A missing node or a node of the wrong type leaves the field null and
 * logs a message. After every lookup, if the UIFactory from the ServiceLocator reports
 * IsNullComponent, HandleNullException fills each field that is still null with a placeholder from
 * that factory.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// The widget fields are public and stay unset until Init runs, so other code must not read them
/// before Init has been called.
/// </summary>
public class DlgFriendRewardBehaviour : XUIPanel
{
	/// <summary>
	/// Parent node of Button_Left, Button_Right and Label_Page, going by their lookup paths.
	/// </summary>
	public IXUIGroup m_Group_Page;
	/// <summary>
	/// Each award-count group sits under the checkbox node with the same number, so the groups and
	/// checkboxes are paired by their 01 to 04 suffix.
	/// </summary>
	public IXUIGroup m_Group_AwardNum_Check01;
	public IXUIGroup m_Group_AwardNum_Check02;
	public IXUIGroup m_Group_AwardNum_Check03;
	public IXUIGroup m_Group_AwardNum_Check04;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUILabel m_Label_Page;
	/// <summary>
	/// Each label sits inside the award-count group with the same suffix, one level below it.
	/// </summary>
	public IXUILabel m_Label_AwardNum_Check01;
	public IXUILabel m_Label_AwardNum_Check02;
	public IXUILabel m_Label_AwardNum_Check03;
	public IXUILabel m_Label_AwardNum_Check04;
	/// <summary>
	/// Found under Group_Reward/Panel_Reward, a separate branch from the page controls.
	/// </summary>
	public IXUIList m_List_Reward;
	/// <summary>
	/// These checkboxes are the parent nodes of the matching award-count groups and labels.
	/// </summary>
	public IXUICheckBox m_Checkbox_Function01;
	public IXUICheckBox m_Checkbox_Function02;
	public IXUICheckBox m_Checkbox_Function03;
	public IXUICheckBox m_Checkbox_Function04;

	public override void Init()
	{
		base.Init();

		// The "as" cast gives null both when no node is found and when the node is a different
		// widget type, and each case is only logged, so Init never throws here.
		m_Group_Page = FindUIObject("Group_Reward/Group_Page") as IXUIGroup;
		if (m_Group_Page == null )
		{
			Debug.Log( "Group_Page is null!" );
		}
		// If Checkbox_Function01 is renamed in the resource, this lookup fails along with the
		// checkbox lookup and the nested label lookup, because all three paths share that segment.
		m_Group_AwardNum_Check01 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function01/Group_AwardNum_Check01") as IXUIGroup;
		if (m_Group_AwardNum_Check01 == null )
		{
			Debug.Log( "Group_AwardNum_Check01 is null!" );
		}
		m_Group_AwardNum_Check02 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function02/Group_AwardNum_Check02") as IXUIGroup;
		if (m_Group_AwardNum_Check02 == null )
		{
			Debug.Log( "Group_AwardNum_Check02 is null!" );
		}
		m_Group_AwardNum_Check03 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function03/Group_AwardNum_Check03") as IXUIGroup;
		if (m_Group_AwardNum_Check03 == null )
		{
			Debug.Log( "Group_AwardNum_Check03 is null!" );
		}
		m_Group_AwardNum_Check04 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function04/Group_AwardNum_Check04") as IXUIGroup;
		if (m_Group_AwardNum_Check04 == null )
		{
			Debug.Log( "Group_AwardNum_Check04 is null!" );
		}
		// Both page buttons and Label_Page are looked up through Group_Page, so moving that group
		// breaks these three lookups together.
		m_Button_Left = FindUIObject("Group_Reward/Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null )
		{
			Debug.Log( "Button_Left is null!" );
		}
		m_Button_Right = FindUIObject("Group_Reward/Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null )
		{
			Debug.Log( "Button_Right is null!" );
		}
		m_Label_Page = FindUIObject("Group_Reward/Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null )
		{
			Debug.Log( "Label_Page is null!" );
		}
		m_Label_AwardNum_Check01 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function01/Group_AwardNum_Check01/Label_AwardNum_Check01") as IXUILabel;
		if (m_Label_AwardNum_Check01 == null )
		{
			Debug.Log( "Label_AwardNum_Check01 is null!" );
		}
		m_Label_AwardNum_Check02 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function02/Group_AwardNum_Check02/Label_AwardNum_Check02") as IXUILabel;
		if (m_Label_AwardNum_Check02 == null )
		{
			Debug.Log( "Label_AwardNum_Check02 is null!" );
		}
		m_Label_AwardNum_Check03 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function03/Group_AwardNum_Check03/Label_AwardNum_Check03") as IXUILabel;
		if (m_Label_AwardNum_Check03 == null )
		{
			Debug.Log( "Label_AwardNum_Check03 is null!" );
		}
		m_Label_AwardNum_Check04 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function04/Group_AwardNum_Check04/Label_AwardNum_Check04") as IXUILabel;
		if (m_Label_AwardNum_Check04 == null )
		{
			Debug.Log( "Label_AwardNum_Check04 is null!" );
		}
		// The reward list is checked for null here like the other widgets, and placeholder filling
		// happens only in the step after all lookups.
		m_List_Reward = FindUIObject("Group_Reward/Panel_Reward/List_Reward") as IXUIList;
		if (m_List_Reward == null )
		{
			Debug.Log( "List_Reward is null!" );
		}
		m_Checkbox_Function01 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function01") as IXUICheckBox;
		if (m_Checkbox_Function01 == null )
		{
			Debug.Log( "Checkbox_Function01 is null!" );
		}
		m_Checkbox_Function02 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function02") as IXUICheckBox;
		if (m_Checkbox_Function02 == null )
		{
			Debug.Log( "Checkbox_Function02 is null!" );
		}
		m_Checkbox_Function03 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function03") as IXUICheckBox;
		if (m_Checkbox_Function03 == null )
		{
			Debug.Log( "Checkbox_Function03 is null!" );
		}
		m_Checkbox_Function04 = FindUIObject("Checkbox_Friend_Function/Checkbox_Function04") as IXUICheckBox;
		if (m_Checkbox_Function04 == null )
		{
			Debug.Log( "Checkbox_Function04 is null!" );
		}
		// This step comes after every lookup, so it sees the final null state of all fields. When
		// the factory does not report IsNullComponent, any field that failed to resolve stays
		// null.
		if(ServiceLocator<UIFactory>.Get().IsNullComponent())
			HandleNullException();
	}
	/// <summary>
	/// Checks each field on its own, writes a warning, and assigns a factory placeholder only where
	/// the field is null. Fields that Init already found are left as they are, so calling this
	/// again changes nothing for fields that are already filled.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Group_Page------ is null. ");
			// The type-name string passed to CreateNullComponent has to match the field's
			// interface. If the returned object does not implement IXUIGroup, the cast gives null
			// and the field stays null.
			m_Group_Page = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum_Check01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Group_AwardNum_Check01------ is null. ");
			m_Group_AwardNum_Check01 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum_Check02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Group_AwardNum_Check02------ is null. ");
			m_Group_AwardNum_Check02 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum_Check03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Group_AwardNum_Check03------ is null. ");
			m_Group_AwardNum_Check03 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_AwardNum_Check04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Group_AwardNum_Check04------ is null. ");
			m_Group_AwardNum_Check04 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Button_Left------ is null. ");
			// Buttons use the "XUIButton" placeholder type. Every field with the same interface
			// uses the same string, for example both page buttons.
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Label_Page------ is null. ");
			// Labels use the "XUILabel" placeholder type, so the page label and the four
			// award-count labels all get the same kind of placeholder.
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum_Check01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Label_AwardNum_Check01------ is null. ");
			m_Label_AwardNum_Check01 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum_Check02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Label_AwardNum_Check02------ is null. ");
			m_Label_AwardNum_Check02 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum_Check03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Label_AwardNum_Check03------ is null. ");
			m_Label_AwardNum_Check03 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_AwardNum_Check04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Label_AwardNum_Check04------ is null. ");
			m_Label_AwardNum_Check04 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUILabel") as IXUILabel;
		}
		if (m_List_Reward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : List_Reward------ is null. ");
			// The list placeholder uses "XUIList" and is cast to IXUIList. It is assigned only
			// when the lookup in Init failed.
			m_List_Reward = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUIList") as IXUIList;
		}
		if (m_Checkbox_Function01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Checkbox_Function01------ is null. ");
			// Checkbox placeholders use "XUICheckBox". Because the award groups are nested under
			// these checkboxes, a missing checkbox often means its group and label also get
			// placeholders.
			m_Checkbox_Function01 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Function02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Checkbox_Function02------ is null. ");
			m_Checkbox_Function02 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Function03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Checkbox_Function03------ is null. ");
			m_Checkbox_Function03 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Function04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendReward : Checkbox_Function04------ is null. ");
			m_Checkbox_Function04 = ServiceLocator<UIFactory>.Get().CreateNullComponent("XUICheckBox") as IXUICheckBox;
		}
	}
}
