using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

// Binds the main ship exploration screen: expedition level and experience, action points, recruits,
// the ships with their crews, the delegate tasks, the explored areas and the depositary.
public class DlgShipExplorationBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Gacha;
	public IXUIButton m_Button_ReturnHome;
	public IXUIButton m_Button_RefreshTask;
	public IXUILabel m_Label_Level;
	public IXUILabel m_Label_ActionPoint;
	public IXUILabel m_Label_RecruitNum;
	public IXUILabel m_Label_Status;
	public IXUIProgress m_Progress_Exp;
	public IXUIProgress m_Progress_MonsterExp;
	public IXUIList m_List_Ship;
	public IXUIList m_List_Task;
	public IXUIList m_List_World;
	public IXUIList m_List_Depositary;

	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		m_Button_Gacha = FindUIObject("Button_Gacha") as IXUIButton;
		m_Button_ReturnHome = FindUIObject("Button_ReturnHome") as IXUIButton;
		m_Button_RefreshTask = FindUIObject("Group_Task/Button_RefreshTask") as IXUIButton;
		m_Label_Level = FindUIObject("Label_Level") as IXUILabel;
		m_Label_ActionPoint = FindUIObject("Label_ActionPoint") as IXUILabel;
		m_Label_RecruitNum = FindUIObject("Label_RecruitNum") as IXUILabel;
		m_Label_Status = FindUIObject("Label_Status") as IXUILabel;
		m_Progress_Exp = FindUIObject("Progress_Exp") as IXUIProgress;
		m_Progress_MonsterExp = FindUIObject("Progress_MonsterExp") as IXUIProgress;
		m_List_Ship = FindUIObject("Group_Ship/List_Ship") as IXUIList;
		m_List_Task = FindUIObject("Group_Task/List_Task") as IXUIList;
		m_List_World = FindUIObject("Group_World/List_World") as IXUIList;
		m_List_Depositary = FindUIObject("Group_Depositary/List_Depositary") as IXUIList;
		if (ServiceLocator<UIFactory>.Instance().Process())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		UIFactory f = ServiceLocator<UIFactory>.Instance();
		if (null == m_Button_Close) m_Button_Close = f.Behaviour("XUIButton") as IXUIButton;
		if (null == m_Button_Gacha) m_Button_Gacha = f.Behaviour("XUIButton") as IXUIButton;
		if (null == m_Button_ReturnHome) m_Button_ReturnHome = f.Behaviour("XUIButton") as IXUIButton;
		if (null == m_Button_RefreshTask) m_Button_RefreshTask = f.Behaviour("XUIButton") as IXUIButton;
		if (null == m_Label_Level) m_Label_Level = f.Behaviour("XUILabel") as IXUILabel;
		if (null == m_Label_ActionPoint) m_Label_ActionPoint = f.Behaviour("XUILabel") as IXUILabel;
		if (null == m_Label_RecruitNum) m_Label_RecruitNum = f.Behaviour("XUILabel") as IXUILabel;
		if (null == m_Label_Status) m_Label_Status = f.Behaviour("XUILabel") as IXUILabel;
		if (null == m_Progress_Exp) m_Progress_Exp = f.Behaviour("XUIProgress") as IXUIProgress;
		if (null == m_Progress_MonsterExp) m_Progress_MonsterExp = f.Behaviour("XUIProgress") as IXUIProgress;
		if (null == m_List_Ship) m_List_Ship = f.Behaviour("XUIList") as IXUIList;
		if (null == m_List_Task) m_List_Task = f.Behaviour("XUIList") as IXUIList;
		if (null == m_List_World) m_List_World = f.Behaviour("XUIList") as IXUIList;
		if (null == m_List_Depositary) m_List_Depositary = f.Behaviour("XUIList") as IXUIList;
	}
}
