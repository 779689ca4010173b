/*
 * Binds the party info panel: the team list, the two members' name, job, level and power labels and portraits, the room, chapter and difficulty labels and the close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPartyInfoBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Room;
	public IXUILabel m_Label_Chapter;
	public IXUILabel m_Label_Difficulty;
	public IXUIList m_List_Team;
	public IXUILabel m_Label_Player1;
	public IXUILabel m_Label_Job1;
	public IXUILabel m_Label_Level1;
	public IXUILabel m_Label_Power1;
	public IXUIPicture m_Texture_Me1;
	public IXUILabel m_Label_Player2;
	public IXUILabel m_Label_Job2;
	public IXUILabel m_Label_Level2;
	public IXUILabel m_Label_Power2;
	public IXUIPicture m_Texture_Me2;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Label_Room = FindUIObject("Label_Room") as IXUILabel;
		if (m_Label_Room == null) { Debug.Log("Label_Room is null!"); }

		m_Label_Chapter = FindUIObject("Label_Chapter") as IXUILabel;
		if (m_Label_Chapter == null) { Debug.Log("Label_Chapter is null!"); }

		m_Label_Difficulty = FindUIObject("Label_Difficulty") as IXUILabel;
		if (m_Label_Difficulty == null) { Debug.Log("Label_Difficulty is null!"); }

		m_List_Team = FindUIObject("List_Team") as IXUIList;
		if (m_List_Team == null) { Debug.Log("List_Team is null!"); }

		m_Label_Player1 = FindUIObject("Group_Me1/Label_Player1") as IXUILabel;
		if (m_Label_Player1 == null) { Debug.Log("Label_Player1 is null!"); }

		m_Label_Job1 = FindUIObject("Group_Me1/Label_Job1") as IXUILabel;
		if (m_Label_Job1 == null) { Debug.Log("Label_Job1 is null!"); }

		m_Label_Level1 = FindUIObject("Group_Me1/Label_Level1") as IXUILabel;
		if (m_Label_Level1 == null) { Debug.Log("Label_Level1 is null!"); }

		m_Label_Power1 = FindUIObject("Group_Me1/Label_Power1") as IXUILabel;
		if (m_Label_Power1 == null) { Debug.Log("Label_Power1 is null!"); }

		m_Texture_Me1 = FindUIObject("Group_Me1/Texture_Me1") as IXUIPicture;
		if (m_Texture_Me1 == null) { Debug.Log("Texture_Me1 is null!"); }

		m_Label_Player2 = FindUIObject("Group_Me2/Label_Player2") as IXUILabel;
		if (m_Label_Player2 == null) { Debug.Log("Label_Player2 is null!"); }

		m_Label_Job2 = FindUIObject("Group_Me2/Label_Job2") as IXUILabel;
		if (m_Label_Job2 == null) { Debug.Log("Label_Job2 is null!"); }

		m_Label_Level2 = FindUIObject("Group_Me2/Label_Level2") as IXUILabel;
		if (m_Label_Level2 == null) { Debug.Log("Label_Level2 is null!"); }

		m_Label_Power2 = FindUIObject("Group_Me2/Label_Power2") as IXUILabel;
		if (m_Label_Power2 == null) { Debug.Log("Label_Power2 is null!"); }

		m_Texture_Me2 = FindUIObject("Group_Me2/Texture_Me2") as IXUIPicture;
		if (m_Texture_Me2 == null) { Debug.Log("Texture_Me2 is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Room == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Room------ is null. ");
			m_Label_Room = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Chapter == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Chapter------ is null. ");
			m_Label_Chapter = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Difficulty == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Difficulty------ is null. ");
			m_Label_Difficulty = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Team == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : List_Team------ is null. ");
			m_List_Team = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Label_Player1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Player1------ is null. ");
			m_Label_Player1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Job1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Job1------ is null. ");
			m_Label_Job1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Level1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Level1------ is null. ");
			m_Label_Level1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Power1------ is null. ");
			m_Label_Power1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Texture_Me1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Texture_Me1------ is null. ");
			m_Texture_Me1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Player2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Player2------ is null. ");
			m_Label_Player2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Job2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Job2------ is null. ");
			m_Label_Job2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Level2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Level2------ is null. ");
			m_Label_Level2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Label_Power2------ is null. ");
			m_Label_Power2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Texture_Me2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartyInfo : Texture_Me2------ is null. ");
			m_Texture_Me2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
	}
}
