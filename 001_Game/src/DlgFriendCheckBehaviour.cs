/*
 * Binds the seven widgets of the friend-check dialog to public fields by calling FindUIObject with
 * slash-separated child paths, and logs each lookup that fails. When the UIFactory's IsHideUITest
 * is true, HandleNullException then fills any field that is still null from SetNullUIObject, using
 * the type name that field expects.
 */
using Game.UI;
using UnityEngine;
using Core;
using Platform;


using System.Collections.Generic;


public class DlgFriendCheckBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUILabel m_Label_Common_Friend;
	public Game.UI.UICommon.IXUILabel m_Label_Vip_Friend;
	public Game.UI.UICommon.IXUILabel m_Label_Page;
	public Game.UI.UICommon.IXUIList m_List;
	public Game.UI.UICommon.IXUIGroup m_Group_Page;
	public Game.UI.UICommon.IXUIButton m_Button_Left;
	public Game.UI.UICommon.IXUIButton m_Button_Right;

	public override void Init()
	{
		base.Init();

		// FindUIObject takes the place of the FindChild and GetComponent pair the other panels
		// use. Its result is cast with 'as', so an object found with the wrong interface still
		// leaves the field null.
		m_Label_Common_Friend = FindUIObject("Group_Friend_Tip/Label_Common_Friend") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Common_Friend == null) {
			Debug.Log("Label_Common_Friend is null!");
		}

		m_Label_Vip_Friend = FindUIObject("Group_Friend_Tip/Label_Vip_Friend") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Vip_Friend == null) {
			Debug.Log("Label_Vip_Friend is null!");
		}

		m_Label_Page = FindUIObject("Group_Page/Label_Page") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Page == null) {
			Debug.Log("Label_Page is null!");
		}

		// The list lives two levels down, under Group_List/Panel. It is the only widget here
		// outside Group_Friend_Tip and Group_Page.
		m_List = FindUIObject("Group_List/Panel/List") as Game.UI.UICommon.IXUIList;
		if (m_List == null) {
			Debug.Log("List is null!");
		}

		// Group_Page is bound as a group in its own right, and it is also the parent of Label_Page
		// and both page buttons. Those child lookups are still attempted when this one fails.
		m_Group_Page = FindUIObject("Group_Page") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_Page == null) {
			Debug.Log("Group_Page is null!");
		}

		m_Button_Left = FindUIObject("Group_Page/Button_Left") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Left == null) {
			Debug.Log("Button_Left is null!");
		}

		m_Button_Right = FindUIObject("Group_Page/Button_Right") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Right == null) {
			Debug.Log("Button_Right is null!");
		}

		// This runs after all seven lookups, so the substitution pass sees each final result.
		if (ServiceLocator<UIFactory>.GetInstance().IsHideUITest())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces only fields that are still null, using the type each was looked up as: XUILabel for
	/// the three labels, then XUIList, XUIGroup, and XUIButton for both arrows.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Label_Common_Friend == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Label_Common_Friend------ is null. ");
			m_Label_Common_Friend = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Label_Vip_Friend == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Label_Vip_Friend------ is null. ");
			m_Label_Vip_Friend = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_Label_Page == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

		if (m_List == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : List------ is null. ");
			m_List = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIList") as Game.UI.UICommon.IXUIList;
		}

		if (m_Group_Page == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Group_Page------ is null. ");
			m_Group_Page = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}

		if (m_Button_Left == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if (m_Button_Right == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFriendCheck : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

	}

}
