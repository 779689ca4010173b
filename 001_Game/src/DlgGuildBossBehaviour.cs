/*
 * Binds the guild boss dialog's boss and prize lists, page buttons, fight and close buttons, and its labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBossBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_ImageButton_Fight;
	public IXUILabel m_Label_GuildMoney;
	public IXUILabel m_Label_Honor;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Time;
	public IXUILabel m_Label_TitleLevel;
	public IXUIList m_List_Boss;
	public IXUIList m_List_Prize;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }

		m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		m_ImageButton_Fight = FindUIObject("ImageButton_Fight") as IXUIButton;
		if (m_ImageButton_Fight == null) { Debug.Log("ImageButton_Fight is null!"); }

		m_Label_GuildMoney = FindUIObject("Label_GuildMoney") as IXUILabel;
		if (m_Label_GuildMoney == null) { Debug.Log("Label_GuildMoney is null!"); }

		m_Label_Honor = FindUIObject("Label_Honor") as IXUILabel;
		if (m_Label_Honor == null) { Debug.Log("Label_Honor is null!"); }

		m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		m_Label_TitleLevel = FindUIObject("Label_TitleLevel") as IXUILabel;
		if (m_Label_TitleLevel == null) { Debug.Log("Label_TitleLevel is null!"); }

		m_List_Boss = FindUIObject("List_Boss") as IXUIList;
		if (m_List_Boss == null) { Debug.Log("List_Boss is null!"); }

		m_List_Prize = FindUIObject("List_Prize") as IXUIList;
		if (m_List_Prize == null) { Debug.Log("List_Prize is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Fight == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : ImageButton_Fight------ is null. ");
			m_ImageButton_Fight = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_GuildMoney == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Label_GuildMoney------ is null. ");
			m_Label_GuildMoney = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Honor == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Label_Honor------ is null. ");
			m_Label_Honor = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_TitleLevel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : Label_TitleLevel------ is null. ");
			m_Label_TitleLevel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Boss == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : List_Boss------ is null. ");
			m_List_Boss = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Prize == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBoss : List_Prize------ is null. ");
			m_List_Prize = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
