/*
 * Binds the map loading screen's progress bar and progress label. In development mode each part
 * the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMapLoadingBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIProgress m_ProgressBar_Loading;
	public IXUILabel m_Label_Progress;

	public override void Init()
	{
		base.Init();

		m_ProgressBar_Loading = FindUIObject("ProgressBar_Loading") as IXUIProgress;
		if (m_ProgressBar_Loading == null) { Debug.Log("ProgressBar_Loading is null!"); }

		m_Label_Progress = FindUIObject("ProgressBar_Loading/Label_Progress") as IXUILabel;
		if (m_Label_Progress == null) { Debug.Log("Label_Progress is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_ProgressBar_Loading == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMapLoading : ProgressBar_Loading------ is null. ");
			m_ProgressBar_Loading = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Label_Progress == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMapLoading : Label_Progress------ is null. ");
			m_Label_Progress = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
