/*
 * Binds the arena head panel: head, name, level, HP and EXP bars and the auto button. In
 * development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgArenaMeBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Auto;
	public IXUILabel m_Label_Auto;
	public IXUILabel m_Label_Lv;
	public IXUILabel m_Label_Name;
	public IXUIProgress m_ProgressBar_EXP;
	public IXUIProgress m_ProgressBar_HP;
	public IXUIPicture m_Texture_Head;

	public override void Init()
	{
		base.Init();

		m_Button_Auto = FindUIObject("Button_Auto") as IXUIButton;
		if (m_Button_Auto == null) { Debug.Log("Button_Auto is null!"); }

		m_Label_Auto = FindUIObject("Label_Auto") as IXUILabel;
		if (m_Label_Auto == null) { Debug.Log("Label_Auto is null!"); }

		m_Label_Lv = FindUIObject("Label_Lv") as IXUILabel;
		if (m_Label_Lv == null) { Debug.Log("Label_Lv is null!"); }

		m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_ProgressBar_EXP = FindUIObject("ProgressBar_EXP") as IXUIProgress;
		if (m_ProgressBar_EXP == null) { Debug.Log("ProgressBar_EXP is null!"); }

		m_ProgressBar_HP = FindUIObject("ProgressBar_HP") as IXUIProgress;
		if (m_ProgressBar_HP == null) { Debug.Log("ProgressBar_HP is null!"); }

		m_Texture_Head = FindUIObject("Texture_Head") as IXUIPicture;
		if (m_Texture_Head == null) { Debug.Log("Texture_Head is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Auto == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : Button_Auto------ is null. ");
			m_Button_Auto = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Auto == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : Label_Auto------ is null. ");
			m_Label_Auto = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Lv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : Label_Lv------ is null. ");
			m_Label_Lv = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_ProgressBar_EXP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : ProgressBar_EXP------ is null. ");
			m_ProgressBar_EXP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_HP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : ProgressBar_HP------ is null. ");
			m_ProgressBar_HP = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Texture_Head == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaMe : Texture_Head------ is null. ");
			m_Texture_Head = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
	}
}
