/*
 * Binds the learn skill panel: the skill group list, skill and cost labels, cost groups and
 * buttons. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgLearnSkillBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Learn;
	public IXUIGroup m_GroupDataArray;
	public IXUILabel m_Label_ContentLeft;
	public IXUILabel m_Label_ContentRight;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Name2;
	public IXUILabel m_Label_NeedMoney;
	public IXUILabel m_Label_NeedMoney1;
	public IXUILabel m_Label_NeedSkill;
	public IXUILabel m_Label_NeedSkill1;
	public IXUILabel m_Label_NextSkill;
	public IXUILabel m_Label_NextSkill1;
	public IXUILabel m_Label_NowSkill;
	public IXUIList m_HoleList;
	public IXUIGroup m_Money;
	public IXUIGroup m_Present;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_Learn = FindUIObject("Button_Learn") as IXUIButton;
		if (m_Button_Learn == null) { Debug.Log("Button_Learn is null!"); }

		m_GroupDataArray = FindUIObject("GroupDataArray") as IXUIGroup;
		if (m_GroupDataArray == null) { Debug.Log("GroupDataArray is null!"); }

		m_Label_ContentLeft = FindUIObject("Label_ContentLeft") as IXUILabel;
		if (m_Label_ContentLeft == null) { Debug.Log("Label_ContentLeft is null!"); }

		m_Label_ContentRight = FindUIObject("Label_ContentRight") as IXUILabel;
		if (m_Label_ContentRight == null) { Debug.Log("Label_ContentRight is null!"); }

		m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Label_Name2 = FindUIObject("Label_Name2") as IXUILabel;
		if (m_Label_Name2 == null) { Debug.Log("Label_Name2 is null!"); }

		m_Label_NeedMoney = FindUIObject("Label_NeedMoney") as IXUILabel;
		if (m_Label_NeedMoney == null) { Debug.Log("Label_NeedMoney is null!"); }

		m_Label_NeedMoney1 = FindUIObject("Label_NeedMoney1") as IXUILabel;
		if (m_Label_NeedMoney1 == null) { Debug.Log("Label_NeedMoney1 is null!"); }

		m_Label_NeedSkill = FindUIObject("Label_NeedSkill") as IXUILabel;
		if (m_Label_NeedSkill == null) { Debug.Log("Label_NeedSkill is null!"); }

		m_Label_NeedSkill1 = FindUIObject("Label_NeedSkill1") as IXUILabel;
		if (m_Label_NeedSkill1 == null) { Debug.Log("Label_NeedSkill1 is null!"); }

		m_Label_NextSkill = FindUIObject("Label_NextSkill") as IXUILabel;
		if (m_Label_NextSkill == null) { Debug.Log("Label_NextSkill is null!"); }

		m_Label_NextSkill1 = FindUIObject("Label_NextSkill1") as IXUILabel;
		if (m_Label_NextSkill1 == null) { Debug.Log("Label_NextSkill1 is null!"); }

		m_Label_NowSkill = FindUIObject("Label_NowSkill") as IXUILabel;
		if (m_Label_NowSkill == null) { Debug.Log("Label_NowSkill is null!"); }

		m_HoleList = FindUIObject("HoleList") as IXUIList;
		if (m_HoleList == null) { Debug.Log("HoleList is null!"); }

		m_Money = FindUIObject("Money") as IXUIGroup;
		if (m_Money == null) { Debug.Log("Money is null!"); }

		m_Present = FindUIObject("Present") as IXUIGroup;
		if (m_Present == null) { Debug.Log("Present is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Learn == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Button_Learn------ is null. ");
			m_Button_Learn = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_GroupDataArray == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : GroupDataArray------ is null. ");
			m_GroupDataArray = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_ContentLeft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_ContentLeft------ is null. ");
			m_Label_ContentLeft = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_ContentRight == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_ContentRight------ is null. ");
			m_Label_ContentRight = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_Name2------ is null. ");
			m_Label_Name2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedMoney == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NeedMoney------ is null. ");
			m_Label_NeedMoney = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedMoney1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NeedMoney1------ is null. ");
			m_Label_NeedMoney1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedSkill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NeedSkill------ is null. ");
			m_Label_NeedSkill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedSkill1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NeedSkill1------ is null. ");
			m_Label_NeedSkill1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NextSkill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NextSkill------ is null. ");
			m_Label_NextSkill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NextSkill1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NextSkill1------ is null. ");
			m_Label_NextSkill1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NowSkill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Label_NowSkill------ is null. ");
			m_Label_NowSkill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_HoleList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : HoleList------ is null. ");
			m_HoleList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Money------ is null. ");
			m_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Present == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLearnSkill : Present------ is null. ");
			m_Present = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
	}
}
