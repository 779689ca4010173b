/*
 * Binds the tower result panel: the title and the two countdown labels, the two light sprites and the award button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEchochromeResultBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_TitleX;
	public IXUILabel m_Label_CountDown;
	public IXUILabel m_Label_CountDown_Sp;
	public IXUISprite m_Sprite_light001;
	public IXUISprite m_Sprite_light002;
	public IXUIButton m_Button_Award;

	public override void Init()
	{
		base.Init();

		m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
		if (m_Label_TitleX == null) { Debug.Log("Label_TitleX is null!"); }

		m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
		if (m_Label_CountDown == null) { Debug.Log("Label_CountDown is null!"); }

		m_Label_CountDown_Sp = FindUIObject("Label_CountDown_Sp") as IXUILabel;
		if (m_Label_CountDown_Sp == null) { Debug.Log("Label_CountDown_Sp is null!"); }

		m_Sprite_light001 = FindUIObject("Sprite_light001") as IXUISprite;
		if (m_Sprite_light001 == null) { Debug.Log("Sprite_light001 is null!"); }

		m_Sprite_light002 = FindUIObject("Sprite_light002") as IXUISprite;
		if (m_Sprite_light002 == null) { Debug.Log("Sprite_light002 is null!"); }

		m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
		if (m_Button_Award == null) { Debug.Log("Button_Award is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_TitleX == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Label_TitleX------ is null. ");
			m_Label_TitleX = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_CountDown == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Label_CountDown------ is null. ");
			m_Label_CountDown = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_CountDown_Sp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Label_CountDown_Sp------ is null. ");
			m_Label_CountDown_Sp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Sprite_light001 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Sprite_light001------ is null. ");
			m_Sprite_light001 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_light002 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Sprite_light002------ is null. ");
			m_Sprite_light002 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Button_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEchochromeResult : Button_Award------ is null. ");
			m_Button_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
