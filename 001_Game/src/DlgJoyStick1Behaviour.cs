/*
 * Binds the movement stick: the press area, the auto-fight mark and the frame-rate label. In
 * development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgJoyStick1Behaviour : Game.UI.UICommon.XUIPanel
{
	public IXUISprite m_Sprite_Mask;
	public IXUISprite m_Sprite_AutoFight;
	public IXUILabel m_Label_FPS;

	public override void Init()
	{
		base.Init();

		m_Sprite_Mask = FindUIObject("Anchor_BottomLeft/Sprite_Mask") as IXUISprite;
		if (m_Sprite_Mask == null) { Debug.Log("Sprite_Mask is null!"); }

		m_Sprite_AutoFight = FindUIObject("Sprite_AutoFight") as IXUISprite;
		if (m_Sprite_AutoFight == null) { Debug.Log("Sprite_AutoFight is null!"); }

		m_Label_FPS = FindUIObject("Label_FPS") as IXUILabel;
		if (m_Label_FPS == null) { Debug.Log("Label_FPS is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Sprite_Mask == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick1 : Sprite_Mask------ is null. ");
			m_Sprite_Mask = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_AutoFight == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick1 : Sprite_AutoFight------ is null. ");
			m_Sprite_AutoFight = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Label_FPS == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick1 : Label_FPS------ is null. ");
			m_Label_FPS = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
