/*
 * Binds the controls of a panel that shows three friend slots, each with an add button and six
 * labels, plus a close button and a list under Group_reward. Init runs the base setup and then
 * resolves every field by its path in the UI hierarchy. It prints a message for each control it
 * cannot find and leaves that field null. When the UI factory reports an active behaviour,
 * HandleNullException then gives each field that is still null a control made by the factory's
 * CreateObserverUIControl, so later code can read the field without a null check.
 * HandleNullException only fills fields that are null, so it depends on Init having done the
 * lookups first.
 */
using Core;
using Game.UI.UICommon;
using Platform;

/// <summary>
/// The public control fields are set by Init and stay null until it runs.
/// </summary>
public class DlgFriendPushTeamBehaviour : XUIPanel
{
	/// <summary>
	/// Close button, looked up at the panel root as Button_Close; it is the only control that is
	/// not inside a group node.
	/// </summary>
	public IXUIButton m_Button_Close;
	/// <summary>
	/// Add buttons for the three slots. Each one lives in its own Group_FriendNN node, and the
	/// two-digit suffix of the field, the path and the node always match.
	/// </summary>
	public IXUIButton m_ImageButton_Add02;
	public IXUIButton m_ImageButton_Add01;
	public IXUIButton m_ImageButton_Add03;
	/// <summary>
	/// Slot-02 labels. Every slot has the same six labels, and fields are declared in slot order
	/// 02, 01, 03, the order Init and HandleNullException resolve them in.
	/// </summary>
	public IXUILabel m_Label_Fighting02;
	public IXUILabel m_Label_Vip02;
	public IXUILabel m_Label_Name02;
	public IXUILabel m_Label_Profession02;
	public IXUILabel m_Label_Sex02;
	public IXUILabel m_Label_Level02;
	/// <summary>
	/// Slot-01 labels, all found under Group_Friend01.
	/// </summary>
	public IXUILabel m_Label_Fighting01;
	public IXUILabel m_Label_Vip01;
	public IXUILabel m_Label_Name01;
	public IXUILabel m_Label_Profession01;
	public IXUILabel m_Label_Sex01;
	public IXUILabel m_Label_Level01;
	/// <summary>
	/// Slot-03 labels, all found under Group_Friend03.
	/// </summary>
	public IXUILabel m_Label_Fighting03;
	public IXUILabel m_Label_Vip03;
	public IXUILabel m_Label_Name03;
	public IXUILabel m_Label_Profession03;
	public IXUILabel m_Label_Sex03;
	public IXUILabel m_Label_Level03;
	/// <summary>
	/// The list found under Group_reward. It is the only control typed as IXUIList, and
	/// HandleNullException creates it as an XUIList.
	/// </summary>
	public IXUIList m_List;

	/// <summary>
	/// Must run before any field is read.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The as cast yields null both when nothing is found at the path and when the object found
		// is not an IXUIButton, so either case reaches the print below.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (null == m_Button_Close)
		{
			// A missing control is only reported here; the field stays null and Init moves on to
			// the next lookup.
			UnityEngine.MonoBehaviour.print("Button_Close is null!");
		}
		// A path names the slot's group node, a slash, then the control. Renaming either one in
		// the UI resources makes this lookup return null.
		m_ImageButton_Add02 = FindUIObject("Group_Friend02/ImageButton_Add02") as IXUIButton;
		if (null == m_ImageButton_Add02)
		{
			UnityEngine.MonoBehaviour.print("ImageButton_Add02 is null!");
		}
		// Slot 01 is resolved after slot 02, matching the field order.
		m_ImageButton_Add01 = FindUIObject("Group_Friend01/ImageButton_Add01") as IXUIButton;
		if (null == m_ImageButton_Add01)
		{
			UnityEngine.MonoBehaviour.print("ImageButton_Add01 is null!");
		}
		// Slot 03 comes last among the add buttons.
		m_ImageButton_Add03 = FindUIObject("Group_Friend03/ImageButton_Add03") as IXUIButton;
		if (null == m_ImageButton_Add03)
		{
			UnityEngine.MonoBehaviour.print("ImageButton_Add03 is null!");
		}
		// Label lookups follow the same pattern, six per slot: Fighting, Vip, Name, Profession,
		// Sex and Level, with slot 02 first.
		m_Label_Fighting02 = FindUIObject("Group_Friend02/Label_Fighting02") as IXUILabel;
		if (null == m_Label_Fighting02)
		{
			UnityEngine.MonoBehaviour.print("Label_Fighting02 is null!");
		}
		m_Label_Vip02 = FindUIObject("Group_Friend02/Label_Vip02") as IXUILabel;
		if (null == m_Label_Vip02)
		{
			UnityEngine.MonoBehaviour.print("Label_Vip02 is null!");
		}
		m_Label_Name02 = FindUIObject("Group_Friend02/Label_Name02") as IXUILabel;
		if (null == m_Label_Name02)
		{
			UnityEngine.MonoBehaviour.print("Label_Name02 is null!");
		}
		m_Label_Profession02 = FindUIObject("Group_Friend02/Label_Profession02") as IXUILabel;
		if (null == m_Label_Profession02)
		{
			UnityEngine.MonoBehaviour.print("Label_Profession02 is null!");
		}
		m_Label_Sex02 = FindUIObject("Group_Friend02/Label_Sex02") as IXUILabel;
		if (null == m_Label_Sex02)
		{
			UnityEngine.MonoBehaviour.print("Label_Sex02 is null!");
		}
		m_Label_Level02 = FindUIObject("Group_Friend02/Label_Level02") as IXUILabel;
		if (null == m_Label_Level02)
		{
			UnityEngine.MonoBehaviour.print("Label_Level02 is null!");
		}
		// Slot-01 labels, looked up under Group_Friend01.
		m_Label_Fighting01 = FindUIObject("Group_Friend01/Label_Fighting01") as IXUILabel;
		if (null == m_Label_Fighting01)
		{
			UnityEngine.MonoBehaviour.print("Label_Fighting01 is null!");
		}
		m_Label_Vip01 = FindUIObject("Group_Friend01/Label_Vip01") as IXUILabel;
		if (null == m_Label_Vip01)
		{
			UnityEngine.MonoBehaviour.print("Label_Vip01 is null!");
		}
		m_Label_Name01 = FindUIObject("Group_Friend01/Label_Name01") as IXUILabel;
		if (null == m_Label_Name01)
		{
			UnityEngine.MonoBehaviour.print("Label_Name01 is null!");
		}
		m_Label_Profession01 = FindUIObject("Group_Friend01/Label_Profession01") as IXUILabel;
		if (null == m_Label_Profession01)
		{
			UnityEngine.MonoBehaviour.print("Label_Profession01 is null!");
		}
		m_Label_Sex01 = FindUIObject("Group_Friend01/Label_Sex01") as IXUILabel;
		if (null == m_Label_Sex01)
		{
			UnityEngine.MonoBehaviour.print("Label_Sex01 is null!");
		}
		m_Label_Level01 = FindUIObject("Group_Friend01/Label_Level01") as IXUILabel;
		if (null == m_Label_Level01)
		{
			UnityEngine.MonoBehaviour.print("Label_Level01 is null!");
		}
		// Slot-03 labels, the last of the eighteen slot labels.
		m_Label_Fighting03 = FindUIObject("Group_Friend03/Label_Fighting03") as IXUILabel;
		if (null == m_Label_Fighting03)
		{
			UnityEngine.MonoBehaviour.print("Label_Fighting03 is null!");
		}
		m_Label_Vip03 = FindUIObject("Group_Friend03/Label_Vip03") as IXUILabel;
		if (null == m_Label_Vip03)
		{
			UnityEngine.MonoBehaviour.print("Label_Vip03 is null!");
		}
		m_Label_Name03 = FindUIObject("Group_Friend03/Label_Name03") as IXUILabel;
		if (null == m_Label_Name03)
		{
			UnityEngine.MonoBehaviour.print("Label_Name03 is null!");
		}
		m_Label_Profession03 = FindUIObject("Group_Friend03/Label_Profession03") as IXUILabel;
		if (null == m_Label_Profession03)
		{
			UnityEngine.MonoBehaviour.print("Label_Profession03 is null!");
		}
		m_Label_Sex03 = FindUIObject("Group_Friend03/Label_Sex03") as IXUILabel;
		if (null == m_Label_Sex03)
		{
			UnityEngine.MonoBehaviour.print("Label_Sex03 is null!");
		}
		m_Label_Level03 = FindUIObject("Group_Friend03/Label_Level03") as IXUILabel;
		if (null == m_Label_Level03)
		{
			UnityEngine.MonoBehaviour.print("Label_Level03 is null!");
		}
		// The list is the final lookup, so its print, if any, is the last message before the
		// fallback step.
		m_List = FindUIObject("Group_reward/List") as IXUIList;
		if (null == m_List)
		{
			UnityEngine.MonoBehaviour.print("List is null!");
		}
		// Fallback controls are created only while the factory reports an active behaviour.
		// Otherwise any field left null by the lookups above stays null.
		if (ServiceLocator<UIFactory>.Instance().IsActivedBehaviour())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Gives each null control field a factory-made control whose type name matches the field:
	/// XUIButton for the four buttons, XUILabel for the eighteen labels, XUIList for the list.
	/// Fields that are already non-null are never touched.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			// Unlike the plain print in Init, this warning names both the dialog and the missing
			// control, pointing to a mismatch between the UI resources and the fields.
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Button_Close------ is null. ");
			// If the factory returns null or an object that is not an IXUIButton, the cast leaves
			// the field null.
			m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUIButton") as IXUIButton;
		}
		if (null == m_ImageButton_Add02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : ImageButton_Add02------ is null. ");
			m_ImageButton_Add02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUIButton") as IXUIButton;
		}
		if (null == m_ImageButton_Add01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : ImageButton_Add01------ is null. ");
			m_ImageButton_Add01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUIButton") as IXUIButton;
		}
		if (null == m_ImageButton_Add03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : ImageButton_Add03------ is null. ");
			m_ImageButton_Add03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUIButton") as IXUIButton;
		}
		// Labels are checked in the same order as in Init: slot 02, then 01, then 03.
		if (null == m_Label_Fighting02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Fighting02------ is null. ");
			// The XUILabel type name has to agree with the IXUILabel cast, or the field stays
			// null.
			m_Label_Fighting02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Vip02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Vip02------ is null. ");
			m_Label_Vip02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Name02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Name02------ is null. ");
			m_Label_Name02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Profession02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Profession02------ is null. ");
			m_Label_Profession02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Sex02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Sex02------ is null. ");
			m_Label_Sex02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Level02)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Level02------ is null. ");
			m_Label_Level02 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Fighting01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Fighting01------ is null. ");
			m_Label_Fighting01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Vip01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Vip01------ is null. ");
			m_Label_Vip01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Name01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Name01------ is null. ");
			m_Label_Name01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Profession01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Profession01------ is null. ");
			m_Label_Profession01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Sex01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Sex01------ is null. ");
			m_Label_Sex01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Level01)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Level01------ is null. ");
			m_Label_Level01 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Fighting03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Fighting03------ is null. ");
			m_Label_Fighting03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Vip03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Vip03------ is null. ");
			m_Label_Vip03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Name03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Name03------ is null. ");
			m_Label_Name03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Profession03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Profession03------ is null. ");
			m_Label_Profession03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Sex03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Sex03------ is null. ");
			m_Label_Sex03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		// Last of the eighteen labels.
		if (null == m_Label_Level03)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : Label_Level03------ is null. ");
			m_Label_Level03 = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUILabel") as IXUILabel;
		}
		if (null == m_List)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPushTeam : List------ is null. ");
			// Created as an XUIList so the cast to IXUIList can succeed. The type name passed in
			// has to stay in step with the field's interface.
			m_List = ServiceLocator<UIFactory>.Instance().CreateObserverUIControl("XUIList") as IXUIList;
		}
	}
}
