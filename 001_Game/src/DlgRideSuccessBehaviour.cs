/*
 * Binds the ride success popup's groups and stat labels to typed fields, in the same way as the
 * strength panel. Init finds each widget by a path rooted at Group_Success and logs any that come
 * back null. If the UIFactory service exists, HandleNullException then swaps the missing ones for
 * factory objects. DlgRideSuccess reads these fields when shown, so Init must run first.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgRideSuccessBehaviour : XUIPanel
{
	/// <summary>
	/// Root of every lookup path here. DlgRideSuccess plays this group's animation when shown,
	/// reading its gameObject directly.
	/// </summary>
	public IXUIGroup m_Group_Success;
	public IXUIGroup m_Group_Power;
	/// <summary>
	/// Label_Power sits under Group_Power, while the stat labels below share a Group_Attr parent
	/// that has no field of its own.
	/// </summary>
	public IXUILabel m_Label_Power;
	public IXUILabel m_Label_Attack;
	public IXUILabel m_Label_Attack1;
	public IXUILabel m_Label_CriticalHurt;
	public IXUILabel m_Label_Defence;
	public IXUILabel m_Label_Hit;
	public IXUILabel m_Label_HP;

	public override void Init()
	{
		base.Init();
		m_Group_Success = FindUIObject("Group_Success") as IXUIGroup;
		if (m_Group_Success == null)
		{
			Debug.Log("Group_Success is null!");
		}
		// A null parent group does not stop the child lookups, because each path is tried on its
		// own.
		m_Group_Power = FindUIObject("Group_Success/Group_Power") as IXUIGroup;
		if (m_Group_Power == null)
		{
			Debug.Log("Group_Power is null!");
		}
		m_Label_Power = FindUIObject("Group_Success/Group_Power/Label_Power") as IXUILabel;
		if (m_Label_Power == null)
		{
			Debug.Log("Label_Power is null!");
		}
		// Group_Attr appears only as a path segment, so renaming it in the scene would make all
		// six stat label lookups come back null at once.
		m_Label_Attack = FindUIObject("Group_Success/Group_Attr/Label_Attack") as IXUILabel;
		if (m_Label_Attack == null)
		{
			Debug.Log("Label_Attack is null!");
		}
		m_Label_Attack1 = FindUIObject("Group_Success/Group_Attr/Label_Attack1") as IXUILabel;
		if (m_Label_Attack1 == null)
		{
			Debug.Log("Label_Attack1 is null!");
		}
		m_Label_CriticalHurt = FindUIObject("Group_Success/Group_Attr/Label_CriticalHurt") as IXUILabel;
		if (m_Label_CriticalHurt == null)
		{
			Debug.Log("Label_CriticalHurt is null!");
		}
		m_Label_Defence = FindUIObject("Group_Success/Group_Attr/Label_Defence") as IXUILabel;
		if (m_Label_Defence == null)
		{
			Debug.Log("Label_Defence is null!");
		}
		m_Label_Hit = FindUIObject("Group_Success/Group_Attr/Label_Hit") as IXUILabel;
		if (m_Label_Hit == null)
		{
			Debug.Log("Label_Hit is null!");
		}
		m_Label_HP = FindUIObject("Group_Success/Group_Attr/Label_HP") as IXUILabel;
		if (m_Label_HP == null)
		{
			Debug.Log("Label_HP is null!");
		}
		// The factory fallback is only attempted when the service reports that it exists.
		if (ServiceLocator<UIFactory>.Instance().IsExist())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces each field that is still null with a factory object of the matching kind:
	/// "XUIGroup" for the two groups and "XUILabel" for the seven labels. It logs a warning tagged
	/// DlgRideSuccess for each one.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_Success == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Group_Success------ is null. ");
			m_Group_Success = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Group_Power------ is null. ");
			m_Group_Power = ServiceLocator<UIFactory>.Instance().GetObject("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_Attack------ is null. ");
			m_Label_Attack = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Attack1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_Attack1------ is null. ");
			m_Label_Attack1 = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_CriticalHurt == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_CriticalHurt------ is null. ");
			m_Label_CriticalHurt = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Defence == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_Defence------ is null. ");
			m_Label_Defence = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Hit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_Hit------ is null. ");
			m_Label_Hit = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
		if (m_Label_HP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRideSuccess : Label_HP------ is null. ");
			m_Label_HP = ServiceLocator<UIFactory>.Instance().GetObject("XUILabel") as IXUILabel;
		}
	}
}
