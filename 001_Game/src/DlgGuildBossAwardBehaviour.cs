/*
 * Binds the guild boss award panel: result title, damage and ranking labels, the message group and
 * the close button. In development mode each part the UI file lacks becomes a fresh placeholder
 * control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBossAwardBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIGroup m_Group_Win;
	public IXUILabel m_Label_DamageNum;
	public IXUILabel m_Label_Defeat;
	public IXUILabel m_Label_HighDmagePlayer;
	public IXUILabel m_Label_Ranking;
	public IXUILabel m_Label_TitleX;
	public IXUILabel m_Label_TowerAwardInfo;
	public IXUISprite m_SlicedSprite_BG;
	public IXUIGroup m_Message2;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Group_Win = FindUIObject("Group_Win") as IXUIGroup;
		if (m_Group_Win == null) { Debug.Log("Group_Win is null!"); }

		m_Label_DamageNum = FindUIObject("Label_DamageNum") as IXUILabel;
		if (m_Label_DamageNum == null) { Debug.Log("Label_DamageNum is null!"); }

		m_Label_Defeat = FindUIObject("Label_Defeat") as IXUILabel;
		if (m_Label_Defeat == null) { Debug.Log("Label_Defeat is null!"); }

		m_Label_HighDmagePlayer = FindUIObject("Label_HighDmagePlayer") as IXUILabel;
		if (m_Label_HighDmagePlayer == null) { Debug.Log("Label_HighDmagePlayer is null!"); }

		m_Label_Ranking = FindUIObject("Label_Ranking") as IXUILabel;
		if (m_Label_Ranking == null) { Debug.Log("Label_Ranking is null!"); }

		m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
		if (m_Label_TitleX == null) { Debug.Log("Label_TitleX is null!"); }

		m_Label_TowerAwardInfo = FindUIObject("Label_TowerAwardInfo") as IXUILabel;
		if (m_Label_TowerAwardInfo == null) { Debug.Log("Label_TowerAwardInfo is null!"); }

		m_SlicedSprite_BG = FindUIObject("SlicedSprite_BG") as IXUISprite;
		if (m_SlicedSprite_BG == null) { Debug.Log("SlicedSprite_BG is null!"); }

		m_Message2 = FindUIObject("Message2") as IXUIGroup;
		if (m_Message2 == null) { Debug.Log("Message2 is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_Win == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Group_Win------ is null. ");
			m_Group_Win = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_DamageNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_DamageNum------ is null. ");
			m_Label_DamageNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Defeat == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_Defeat------ is null. ");
			m_Label_Defeat = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_HighDmagePlayer == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_HighDmagePlayer------ is null. ");
			m_Label_HighDmagePlayer = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Ranking == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_Ranking------ is null. ");
			m_Label_Ranking = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_TitleX == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_TitleX------ is null. ");
			m_Label_TitleX = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_TowerAwardInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Label_TowerAwardInfo------ is null. ");
			m_Label_TowerAwardInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_SlicedSprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : SlicedSprite_BG------ is null. ");
			m_SlicedSprite_BG = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Message2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBossAward : Message2------ is null. ");
			m_Message2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
	}
}
