/*
 * Binds the head info list (one item per character) and the boss and pet talk bubbles with their labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgHeadInfoBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_HeadInfo;
	public IXUIGroup m_Group_BossTalk;
	public IXUILabel m_Label_BossTalk;
	public IXUIGroup m_Group_PetTalk;
	public IXUILabel m_Label_PetTalk;

	public override void Init()
	{
		base.Init();

		m_List_HeadInfo = FindUIObject("List_HeadInfo") as IXUIList;
		if (m_List_HeadInfo == null) { Debug.Log("List_HeadInfo is null!"); }

		m_Group_BossTalk = FindUIObject("Group_BossTalk") as IXUIGroup;
		if (m_Group_BossTalk == null) { Debug.Log("Group_BossTalk is null!"); }

		m_Label_BossTalk = FindUIObject("Group_BossTalk/Label_BossTalk") as IXUILabel;
		if (m_Label_BossTalk == null) { Debug.Log("Label_BossTalk is null!"); }

		m_Group_PetTalk = FindUIObject("Group_PetTalk") as IXUIGroup;
		if (m_Group_PetTalk == null) { Debug.Log("Group_PetTalk is null!"); }

		m_Label_PetTalk = FindUIObject("Group_PetTalk/Label_PetTalk") as IXUILabel;
		if (m_Label_PetTalk == null) { Debug.Log("Label_PetTalk is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_HeadInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHeadInfo : List_HeadInfo------ is null. ");
			m_List_HeadInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Group_BossTalk == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHeadInfo : Group_BossTalk------ is null. ");
			m_Group_BossTalk = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_BossTalk == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHeadInfo : Label_BossTalk------ is null. ");
			m_Label_BossTalk = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Group_PetTalk == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHeadInfo : Group_PetTalk------ is null. ");
			m_Group_PetTalk = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_PetTalk == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHeadInfo : Label_PetTalk------ is null. ");
			m_Label_PetTalk = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
