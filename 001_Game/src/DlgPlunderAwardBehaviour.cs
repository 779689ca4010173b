/*
 * Binds the plunder award dialog's open and take buttons, award groups, labels, icon sprite and award item list.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPlunderAwardBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Get;
	public IXUIButton m_Button_Open;
	public IXUIGroup m_Group_Award;
	public IXUIGroup m_Group_Plunder;
	public IXUILabel m_Label_1;
	public IXUILabel m_Label_Award;
	public IXUILabel m_Label_Get;
	public IXUILabel m_Label_Title;
	public IXUIList m_List_AwardItem;
	public IXUIGroup m_Open_Effect;
	public IXUISprite m_Sprite;

	public override void Init()
	{
		base.Init();

		m_Button_Get = FindUIObject("Group_Award/Button_Get") as IXUIButton;
		if (m_Button_Get == null) { Debug.Log("Button_Get is null!"); }

		m_Button_Open = FindUIObject("Group_Plunder/Button_Open") as IXUIButton;
		if (m_Button_Open == null) { Debug.Log("Button_Open is null!"); }

		m_Group_Award = FindUIObject("Group_Award") as IXUIGroup;
		if (m_Group_Award == null) { Debug.Log("Group_Award is null!"); }

		m_Group_Plunder = FindUIObject("Group_Plunder") as IXUIGroup;
		if (m_Group_Plunder == null) { Debug.Log("Group_Plunder is null!"); }

		m_Label_1 = FindUIObject("Group_Plunder/Label_1") as IXUILabel;
		if (m_Label_1 == null) { Debug.Log("Label_1 is null!"); }

		m_Label_Award = FindUIObject("Group_Award/Label_Award") as IXUILabel;
		if (m_Label_Award == null) { Debug.Log("Label_Award is null!"); }

		m_Label_Get = FindUIObject("Group_Award/Label_Get") as IXUILabel;
		if (m_Label_Get == null) { Debug.Log("Label_Get is null!"); }

		m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (m_Label_Title == null) { Debug.Log("Label_Title is null!"); }

		m_List_AwardItem = FindUIObject("Group_Award/List_AwardItem") as IXUIList;
		if (m_List_AwardItem == null) { Debug.Log("List_AwardItem is null!"); }

		m_Open_Effect = FindUIObject("Group_Plunder/Open_Effect") as IXUIGroup;
		if (m_Open_Effect == null) { Debug.Log("Open_Effect is null!"); }

		m_Sprite = FindUIObject("Group_Plunder/Sprite") as IXUISprite;
		if (m_Sprite == null) { Debug.Log("Sprite is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Button_Get------ is null. ");
			m_Button_Get = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Open == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Button_Open------ is null. ");
			m_Button_Open = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Group_Award------ is null. ");
			m_Group_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Plunder == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Group_Plunder------ is null. ");
			m_Group_Plunder = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Label_1------ is null. ");
			m_Label_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Label_Award------ is null. ");
			m_Label_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Label_Get------ is null. ");
			m_Label_Get = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Label_Title------ is null. ");
			m_Label_Title = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_AwardItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : List_AwardItem------ is null. ");
			m_List_AwardItem = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Open_Effect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Open_Effect------ is null. ");
			m_Open_Effect = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Sprite == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderAward : Sprite------ is null. ");
			m_Sprite = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
	}
}
