/*
 * Binds the target panel: the portrait button and picture, the HP bar with its percent and bar-count labels, and the name and level labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgTargetBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_ImageButton_Target;
	public IXUIPicture m_Texture_Target;
	public IXUIProgress m_ProgressBar_HP;
	public IXUILabel m_Label_MonsterHP;
	public IXUILabel m_Label_HPNum;
	public IXUILabel m_Label_MonsterName;
	public IXUILabel m_Label_MonsterLv;

	public override void Init()
	{
		base.Init();

		m_ImageButton_Target = FindUIObject("ImageButton_Target") as IXUIButton;
		if (m_ImageButton_Target == null) { Debug.Log("ImageButton_Target is null!"); }

		m_Texture_Target = FindUIObject("ImageButton_Target/Texture_Target") as IXUIPicture;
		if (m_Texture_Target == null) { Debug.Log("Texture_Target is null!"); }

		m_ProgressBar_HP = FindUIObject("ProgressBar_HP") as IXUIProgress;
		if (m_ProgressBar_HP == null) { Debug.Log("ProgressBar_HP is null!"); }

		m_Label_MonsterHP = FindUIObject("Label_MonsterHP") as IXUILabel;
		if (m_Label_MonsterHP == null) { Debug.Log("Label_MonsterHP is null!"); }

		m_Label_HPNum = FindUIObject("Label_HPNum") as IXUILabel;
		if (m_Label_HPNum == null) { Debug.Log("Label_HPNum is null!"); }

		m_Label_MonsterName = FindUIObject("Label_MonsterName") as IXUILabel;
		if (m_Label_MonsterName == null) { Debug.Log("Label_MonsterName is null!"); }

		m_Label_MonsterLv = FindUIObject("Label_MonsterLv") as IXUILabel;
		if (m_Label_MonsterLv == null) { Debug.Log("Label_MonsterLv is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_ImageButton_Target == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : ImageButton_Target------ is null. ");
			m_ImageButton_Target = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Texture_Target == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : Texture_Target------ is null. ");
			m_Texture_Target = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_ProgressBar_HP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : ProgressBar_HP------ is null. ");
			m_ProgressBar_HP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Label_MonsterHP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : Label_MonsterHP------ is null. ");
			m_Label_MonsterHP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_HPNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : Label_HPNum------ is null. ");
			m_Label_HPNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_MonsterName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : Label_MonsterName------ is null. ");
			m_Label_MonsterName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_MonsterLv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTarget : Label_MonsterLv------ is null. ");
			m_Label_MonsterLv = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
