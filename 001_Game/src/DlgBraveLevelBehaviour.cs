/*
 * Binds the brave level dialog's close, promotion, equip-up and get-way buttons, its power and rank labels, and the promotion notice sprite.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgBraveLevelBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Promotion;
	public IXUIButton m_Button_EquipUp;
	public IXUIButton m_Button_GetWay;
	public IXUILabel m_Label_Fighting;
	public IXUILabel m_Label_RankName;
	public IXUISprite m_Sprite_Inform;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_Promotion = FindUIObject("Button_Promotion") as IXUIButton;
		if (m_Button_Promotion == null) { Debug.Log("Button_Promotion is null!"); }

		m_Button_EquipUp = FindUIObject("Button_EquipUp") as IXUIButton;
		if (m_Button_EquipUp == null) { Debug.Log("Button_EquipUp is null!"); }

		m_Button_GetWay = FindUIObject("Button_GetWay") as IXUIButton;
		if (m_Button_GetWay == null) { Debug.Log("Button_GetWay is null!"); }

		m_Label_Fighting = FindUIObject("Label_Fighting") as IXUILabel;
		if (m_Label_Fighting == null) { Debug.Log("Label_Fighting is null!"); }

		m_Label_RankName = FindUIObject("Label_RankName") as IXUILabel;
		if (m_Label_RankName == null) { Debug.Log("Label_RankName is null!"); }

		m_Sprite_Inform = FindUIObject("Button_Promotion/Sprite_Inform") as IXUISprite;
		if (m_Sprite_Inform == null) { Debug.Log("Sprite_Inform is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Promotion == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Button_Promotion------ is null. ");
			m_Button_Promotion = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_EquipUp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Button_EquipUp------ is null. ");
			m_Button_EquipUp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_GetWay == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Button_GetWay------ is null. ");
			m_Button_GetWay = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Fighting == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Label_Fighting------ is null. ");
			m_Label_Fighting = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RankName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Label_RankName------ is null. ");
			m_Label_RankName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Sprite_Inform == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevel : Sprite_Inform------ is null. ");
			m_Sprite_Inform = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
	}
}
