/*
 * Binds the tower panel: the two floor lists, the moving player icon with its animation, the boss, heart, award and loading groups, the name, power, floor and times labels, the head pictures and the challenge, cancel, state and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEchochromeBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_State;
	public IXUIButton m_Button_Challenge;
	public IXUIButton m_Button_Cancel;
	public IXUIGroup m_Group_Award;
	public IXUILabel m_Label_TowerAwardInfo;
	public IXUISprite m_SlicedSprite_BG;
	public IXUIGroup m_Group_Boss;
	public IXUIGroup m_Group_Heart;
	public IXUIGroup m_Group_Loading;
	public IXUIList m_List_Pass01;
	public IXUIList m_List_Pass02;
	public IXUIGroup m_Group_Player;
	public IXUIGroup m_Player_Animation;
	public IXUIPicture m_Text_Icon_Player;
	public IXUILabel m_Label_Floor;
	public IXUILabel m_Label_Times;
	public IXUIGroup m_DlgArenaVs;
	public IXUIPicture m_Text_Head;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Power;
	public IXUIPicture m_Text_Head1;
	public IXUILabel m_Label_Name1;
	public IXUILabel m_Label_Power1;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if (m_Button_State == null) { Debug.Log("Button_State is null!"); }

		m_Button_Challenge = FindUIObject("Group_Award/Button_Challenge") as IXUIButton;
		if (m_Button_Challenge == null) { Debug.Log("Button_Challenge is null!"); }

		m_Button_Cancel = FindUIObject("Group_Award/Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }

		m_Group_Award = FindUIObject("Group_Award") as IXUIGroup;
		if (m_Group_Award == null) { Debug.Log("Group_Award is null!"); }

		m_Label_TowerAwardInfo = FindUIObject("Group_Award/Label_TowerAwardInfo") as IXUILabel;
		if (m_Label_TowerAwardInfo == null) { Debug.Log("Label_TowerAwardInfo is null!"); }

		m_SlicedSprite_BG = FindUIObject("Group_Award/SlicedSprite_BG") as IXUISprite;
		if (m_SlicedSprite_BG == null) { Debug.Log("SlicedSprite_BG is null!"); }

		m_Group_Boss = FindUIObject("Group_Boss") as IXUIGroup;
		if (m_Group_Boss == null) { Debug.Log("Group_Boss is null!"); }

		m_Group_Heart = FindUIObject("Group_Heart") as IXUIGroup;
		if (m_Group_Heart == null) { Debug.Log("Group_Heart is null!"); }

		m_Group_Loading = FindUIObject("Group_Loading") as IXUIGroup;
		if (m_Group_Loading == null) { Debug.Log("Group_Loading is null!"); }

		m_List_Pass01 = FindUIObject("List_Pass01") as IXUIList;
		if (m_List_Pass01 == null) { Debug.Log("List_Pass01 is null!"); }

		m_List_Pass02 = FindUIObject("List_Pass02") as IXUIList;
		if (m_List_Pass02 == null) { Debug.Log("List_Pass02 is null!"); }

		m_Group_Player = FindUIObject("Group_Player") as IXUIGroup;
		if (m_Group_Player == null) { Debug.Log("Group_Player is null!"); }

		m_Player_Animation = FindUIObject("Group_Player/Player_Animation") as IXUIGroup;
		if (m_Player_Animation == null) { Debug.Log("Player_Animation is null!"); }

		m_Text_Icon_Player = FindUIObject("Group_Player/Player_Animation/Text_Icon_Player") as IXUIPicture;
		if (m_Text_Icon_Player == null) { Debug.Log("Text_Icon_Player is null!"); }

		m_Label_Floor = FindUIObject("Label_Floor") as IXUILabel;
		if (m_Label_Floor == null) { Debug.Log("Label_Floor is null!"); }

		m_Label_Times = FindUIObject("Label_Times") as IXUILabel;
		if (m_Label_Times == null) { Debug.Log("Label_Times is null!"); }

		m_DlgArenaVs = FindUIObject("DlgArenaVs") as IXUIGroup;
		if (m_DlgArenaVs == null) { Debug.Log("DlgArenaVs is null!"); }

		m_Text_Head = FindUIObject("DlgArenaVs/Text_Head") as IXUIPicture;
		if (m_Text_Head == null) { Debug.Log("Text_Head is null!"); }

		m_Label_Name = FindUIObject("DlgArenaVs/Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Label_Power = FindUIObject("DlgArenaVs/Label_Power") as IXUILabel;
		if (m_Label_Power == null) { Debug.Log("Label_Power is null!"); }

		m_Text_Head1 = FindUIObject("DlgArenaVs/Text_Head1") as IXUIPicture;
		if (m_Text_Head1 == null) { Debug.Log("Text_Head1 is null!"); }

		m_Label_Name1 = FindUIObject("DlgArenaVs/Label_Name1") as IXUILabel;
		if (m_Label_Name1 == null) { Debug.Log("Label_Name1 is null!"); }

		m_Label_Power1 = FindUIObject("DlgArenaVs/Label_Power1") as IXUILabel;
		if (m_Label_Power1 == null) { Debug.Log("Label_Power1 is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Button_State------ is null. ");
			m_Button_State = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Challenge == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Button_Challenge------ is null. ");
			m_Button_Challenge = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Group_Award------ is null. ");
			m_Group_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_TowerAwardInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_TowerAwardInfo------ is null. ");
			m_Label_TowerAwardInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_SlicedSprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : SlicedSprite_BG------ is null. ");
			m_SlicedSprite_BG = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Group_Boss == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Group_Boss------ is null. ");
			m_Group_Boss = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Heart == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Group_Heart------ is null. ");
			m_Group_Heart = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Loading == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Group_Loading------ is null. ");
			m_Group_Loading = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_List_Pass01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : List_Pass01------ is null. ");
			m_List_Pass01 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Pass02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : List_Pass02------ is null. ");
			m_List_Pass02 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Group_Player == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Group_Player------ is null. ");
			m_Group_Player = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Player_Animation == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Player_Animation------ is null. ");
			m_Player_Animation = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Text_Icon_Player == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Text_Icon_Player------ is null. ");
			m_Text_Icon_Player = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Floor == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Floor------ is null. ");
			m_Label_Floor = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Times == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Times------ is null. ");
			m_Label_Times = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_DlgArenaVs == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : DlgArenaVs------ is null. ");
			m_DlgArenaVs = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Text_Head == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Text_Head------ is null. ");
			m_Text_Head = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Text_Head1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Text_Head1------ is null. ");
			m_Text_Head1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Name1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Name1------ is null. ");
			m_Label_Name1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochrome : Label_Power1------ is null. ");
			m_Label_Power1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
