/*
 * Binds the arena award dialog's return button, ranking/integral check boxes and labels, and award list.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgArenaAwardBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Return;
	public IXUICheckBox m_Checkbox_IntegralAward;
	public IXUICheckBox m_Checkbox_RankingAward;
	public IXUILabel m_Label_IntegralAward;
	public IXUILabel m_Label_RankingAward;
	public IXUIList m_List_Award;

	public override void Init()
	{
		base.Init();

		m_Button_Return = FindUIObject("Button_Return") as IXUIButton;
		if (m_Button_Return == null) { Debug.Log("Button_Return is null!"); }

		m_Checkbox_IntegralAward = FindUIObject("Checkbox_IntegralAward") as IXUICheckBox;
		if (m_Checkbox_IntegralAward == null) { Debug.Log("Checkbox_IntegralAward is null!"); }

		m_Checkbox_RankingAward = FindUIObject("Checkbox_RankingAward") as IXUICheckBox;
		if (m_Checkbox_RankingAward == null) { Debug.Log("Checkbox_RankingAward is null!"); }

		m_Label_IntegralAward = FindUIObject("Label_IntegralAward") as IXUILabel;
		if (m_Label_IntegralAward == null) { Debug.Log("Label_IntegralAward is null!"); }

		m_Label_RankingAward = FindUIObject("Label_RankingAward") as IXUILabel;
		if (m_Label_RankingAward == null) { Debug.Log("Label_RankingAward is null!"); }

		m_List_Award = FindUIObject("List_Award") as IXUIList;
		if (m_List_Award == null) { Debug.Log("List_Award is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Return == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : Button_Return------ is null. ");
			m_Button_Return = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_IntegralAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : Checkbox_IntegralAward------ is null. ");
			m_Checkbox_IntegralAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_RankingAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : Checkbox_RankingAward------ is null. ");
			m_Checkbox_RankingAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Label_IntegralAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : Label_IntegralAward------ is null. ");
			m_Label_IntegralAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RankingAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : Label_RankingAward------ is null. ");
			m_Label_RankingAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaAward : List_Award------ is null. ");
			m_List_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
