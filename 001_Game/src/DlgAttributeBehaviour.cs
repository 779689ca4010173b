/*
 * Binds the role attribute panel: attack, defence, break, max HP, hit, dodge, critical, critical
 * resistance, fight power and experience labels. In development mode each part the UI file lacks
 * becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAttributeBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Attack;
	public IXUILabel m_Label_Defense;
	public IXUILabel m_Label_Destroy;
	public IXUILabel m_Label_MaxHP;
	public IXUILabel m_Label_Hit;
	public IXUILabel m_Label_Dodge;
	public IXUILabel m_Label_Crit;
	public IXUILabel m_Label_CritSub;
	public IXUILabel m_Label_FightPower;
	public IXUILabel m_Label_Exp;

	public override void Init()
	{
		base.Init();

		m_Label_Attack = FindUIObject("Label_Attack") as IXUILabel;
		if (m_Label_Attack == null) { Debug.Log("Label_Attack is null!"); }

		m_Label_Defense = FindUIObject("Label_Defense") as IXUILabel;
		if (m_Label_Defense == null) { Debug.Log("Label_Defense is null!"); }

		m_Label_Destroy = FindUIObject("Label_Destroy") as IXUILabel;
		if (m_Label_Destroy == null) { Debug.Log("Label_Destroy is null!"); }

		m_Label_MaxHP = FindUIObject("Label_MaxHP") as IXUILabel;
		if (m_Label_MaxHP == null) { Debug.Log("Label_MaxHP is null!"); }

		m_Label_Hit = FindUIObject("Label_Hit") as IXUILabel;
		if (m_Label_Hit == null) { Debug.Log("Label_Hit is null!"); }

		m_Label_Dodge = FindUIObject("Label_Dodge") as IXUILabel;
		if (m_Label_Dodge == null) { Debug.Log("Label_Dodge is null!"); }

		m_Label_Crit = FindUIObject("Label_Crit") as IXUILabel;
		if (m_Label_Crit == null) { Debug.Log("Label_Crit is null!"); }

		m_Label_CritSub = FindUIObject("Label_CritSub") as IXUILabel;
		if (m_Label_CritSub == null) { Debug.Log("Label_CritSub is null!"); }

		m_Label_FightPower = FindUIObject("Label_FightPower") as IXUILabel;
		if (m_Label_FightPower == null) { Debug.Log("Label_FightPower is null!"); }

		m_Label_Exp = FindUIObject("Label_Exp") as IXUILabel;
		if (m_Label_Exp == null) { Debug.Log("Label_Exp is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Attack------ is null. ");
			m_Label_Attack = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Defense == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Defense------ is null. ");
			m_Label_Defense = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Destroy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Destroy------ is null. ");
			m_Label_Destroy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_MaxHP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_MaxHP------ is null. ");
			m_Label_MaxHP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Hit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Hit------ is null. ");
			m_Label_Hit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Dodge == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Dodge------ is null. ");
			m_Label_Dodge = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Crit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Crit------ is null. ");
			m_Label_Crit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_CritSub == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_CritSub------ is null. ");
			m_Label_CritSub = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_FightPower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_FightPower------ is null. ");
			m_Label_FightPower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Exp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAttribute : Label_Exp------ is null. ");
			m_Label_Exp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
