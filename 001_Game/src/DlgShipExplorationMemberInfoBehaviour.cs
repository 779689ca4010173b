/*
 * Binds the member info panel's OK button, its caption label, the member info group and the
 * monster list to typed fields in Init. Each field is looked up by a path under "Animation" and
 * logged when missing. If the UIFactory reports fallback enabled, HandleNullException then fills
 * every field still null with a generic widget of the matching type.
 */
using UnityEngine;
using Core;
using Platform;

public class DlgShipExplorationMemberInfoBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUIButton m_Button_OK;
	public Game.UI.UICommon.IXUILabel m_Label_OK;
	public Game.UI.UICommon.IXUIGroup m_Group_MemberInfo;
	public Game.UI.UICommon.IXUIList m_List_Monster;

	public override void Init()
	{
		base.Init();
		m_Button_OK = FindUIObject("Animation/Button_OK") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_OK)
		{
			Debug.Log("Button_OK is null!");
		}
		// Label_OK is a child of the OK button node, so moving the button in the layout moves this
		// path too.
		m_Label_OK = FindUIObject("Animation/Button_OK/Label_OK") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_OK)
		{
			Debug.Log("Label_OK is null!");
		}
		m_Group_MemberInfo = FindUIObject("Animation/Group_MemberInfo") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Group_MemberInfo)
		{
			Debug.Log("Group_MemberInfo is null!");
		}
		// The monster list sits inside Group_MemberInfo; the dialog fills only its first item.
		m_List_Monster = FindUIObject("Animation/Group_MemberInfo/List_Monster") as Game.UI.UICommon.IXUIList;
		if (null == m_List_Monster)
		{
			Debug.Log("List_Monster is null!");
		}
		// Runs after all four lookups so the fallback sees every missing field.
		if(ServiceLocator<UIFactory>.Instance().IsFallbackEnabled())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		// Replaces only fields that are still null, leaving the ones found in the layout
		// untouched.
		if (null == m_Button_OK)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationMemberInfo : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Instance().Behaviour("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (null == m_Label_OK)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationMemberInfo : Label_OK------ is null. ");
			m_Label_OK = ServiceLocator<UIFactory>.Instance().Behaviour("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (null == m_Group_MemberInfo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationMemberInfo : Group_MemberInfo------ is null. ");
			m_Group_MemberInfo = ServiceLocator<UIFactory>.Instance().Behaviour("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (null == m_List_Monster)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationMemberInfo : List_Monster------ is null. ");
			m_List_Monster = ServiceLocator<UIFactory>.Instance().Behaviour("XUIList") as Game.UI.UICommon.IXUIList;
		}
	}
}
