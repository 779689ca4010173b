/*
 * Binds the cleft result dialog's award button, title and countdown labels, and light sprite.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgCleftResultBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Award;
	public IXUILabel m_Label_CountDown_Sp;
	public IXUILabel m_Label_TitleX;
	public IXUISprite m_Sprite_light001;

	public override void Init()
	{
		base.Init();

		m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
		if (m_Button_Award == null) { Debug.Log("Button_Award is null!"); }

		m_Label_CountDown_Sp = FindUIObject("Label_CountDown_Sp") as IXUILabel;
		if (m_Label_CountDown_Sp == null) { Debug.Log("Label_CountDown_Sp is null!"); }

		m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
		if (m_Label_TitleX == null) { Debug.Log("Label_TitleX is null!"); }

		m_Sprite_light001 = FindUIObject("Sprite_light001") as IXUISprite;
		if (m_Sprite_light001 == null) { Debug.Log("Sprite_light001 is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCleftResult : Button_Award------ is null. ");
			m_Button_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_CountDown_Sp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCleftResult : Label_CountDown_Sp------ is null. ");
			m_Label_CountDown_Sp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_TitleX == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCleftResult : Label_TitleX------ is null. ");
			m_Label_TitleX = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Sprite_light001 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCleftResult : Sprite_light001------ is null. ");
			m_Sprite_light001 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
	}
}
