/*
 * Binds the prize dialog's page tabs (login, level, online, recharge, training) with their count
 * labels, the award list of the page on show and the close button. In development mode each part
 * the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPrizeBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Page;
	public IXUIList m_List_Award;
	public IXUILabel m_Label_LoginNum;
	public IXUILabel m_Label_LevelNum;
	public IXUILabel m_Label_OnlineNum;
	public IXUILabel m_Label_RechargeNum;
	public IXUILabel m_Label_ExpNum;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();
		m_List_Page = FindUIObject("Group_Page/List_Page") as IXUIList;
		m_List_Award = FindUIObject("Group_Award/List_Award") as IXUIList;
		m_Label_LoginNum = FindUIObject("Group_Page/Label_LoginNum") as IXUILabel;
		m_Label_LevelNum = FindUIObject("Group_Page/Label_LevelNum") as IXUILabel;
		m_Label_OnlineNum = FindUIObject("Group_Page/Label_OnlineNum") as IXUILabel;
		m_Label_RechargeNum = FindUIObject("Group_Page/Label_RechargeNum") as IXUILabel;
		m_Label_ExpNum = FindUIObject("Group_Page/Label_ExpNum") as IXUILabel;
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		UIFactory f = ServiceLocator<UIFactory>.Get();
		if (m_List_Page == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : List_Page------ is null. "); m_List_Page = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Award == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : List_Award------ is null. "); m_List_Award = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_Label_LoginNum == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Label_LoginNum------ is null. "); m_Label_LoginNum = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_LevelNum == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Label_LevelNum------ is null. "); m_Label_LevelNum = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_OnlineNum == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Label_OnlineNum------ is null. "); m_Label_OnlineNum = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_RechargeNum == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Label_RechargeNum------ is null. "); m_Label_RechargeNum = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_ExpNum == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Label_ExpNum------ is null. "); m_Label_ExpNum = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Button_Close == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgPrize : Button_Close------ is null. "); m_Button_Close = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
	}
}
