/*
 * Binds the pet skill page's skill slot list.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetSkillBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Skill;

	public override void Init()
	{
		base.Init();

		m_List_Skill = FindUIObject("Anchor/List_Skill") as IXUIList;
		if (m_List_Skill == null) { Debug.Log("List_Skill is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Skill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkill : List_Skill------ is null. ");
			m_List_Skill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
