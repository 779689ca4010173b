/*
 * Binds the install screen's sprite, status label, percentage label and progress bar. It calls
 * FindUIObject with paths relative to the panel, casts each result to the expected interface and
 * logs each element that is not found. In debug mode, HandleNullException then replaces any
 * remaining null with a new object from the UI factory and logs a warning. Outside debug mode,
 * missing fields stay null.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

public class DlgInstallBehaviour : XUIPanel
{
	public IXUISprite m_Sprite_Install;
	public IXUILabel m_Label_Install;
	public IXUILabel m_Label_Exp;
	public IXUIProgress m_ProgressBar_Pro;

	public override void Init()
	{
		base.Init();
		// Each lookup assigns straight to the field, so a failed find overwrites any earlier value
		// with null.
		m_Sprite_Install = FindUIObject("Group_Multi/Sprite_Install") as IXUISprite;
		if (m_Sprite_Install == null)
		{
			Debug.Log("Sprite_Install is null!");
		}
		m_Label_Install = FindUIObject("Label_Install") as IXUILabel;
		if (m_Label_Install == null)
		{
			Debug.Log("Label_Install is null!");
		}
		// Label_Exp sits inside ProgressBar_Pro and is found by its nested path before the bar
		// itself; the order does not matter, since each lookup is independent.
		m_Label_Exp = FindUIObject("ProgressBar_Pro/Label_Exp") as IXUILabel;
		if (m_Label_Exp == null)
		{
			Debug.Log("Label_Exp is null!");
		}
		m_ProgressBar_Pro = FindUIObject("ProgressBar_Pro") as IXUIProgress;
		if (m_ProgressBar_Pro == null)
		{
			Debug.Log("ProgressBar_Pro is null!");
		}
		// HandleNullException must run after all four lookups so that it sees every field's final
		// state.
		if (ServiceLocator<UIFactory>.Get().IsDebugMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Sprite_Install == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInstall" + " : " + "Sprite_Install" + "------ is null. ");
			m_Sprite_Install = ServiceLocator<UIFactory>.Get().CreateUIObject("XUISprite") as IXUISprite;
		}
		if (m_Label_Install == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInstall" + " : " + "Label_Install" + "------ is null. ");
			m_Label_Install = ServiceLocator<UIFactory>.Get().CreateUIObject("XUILabel") as IXUILabel;
		}
		if (m_Label_Exp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInstall" + " : " + "Label_Exp" + "------ is null. ");
			m_Label_Exp = ServiceLocator<UIFactory>.Get().CreateUIObject("XUILabel") as IXUILabel;
		}
		if (m_ProgressBar_Pro == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInstall" + " : " + "ProgressBar_Pro" + "------ is null. ");
			m_ProgressBar_Pro = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIProgress") as IXUIProgress;
		}
	}
}
