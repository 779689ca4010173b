/*
 * Binds the daily offer's item name, icon, remaining time, buy and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgShopEverydaySaleBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Name;
	public IXUIPicture m_Texture_Icon;
	public IXUILabel m_Label_Time;
	public IXUIButton m_Button_Buy;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Label_Name = FindUIObject("Anchor/Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Texture_Icon = FindUIObject("Anchor/Texture_Icon") as IXUIPicture;
		if (m_Texture_Icon == null) { Debug.Log("Texture_Icon is null!"); }

		m_Label_Time = FindUIObject("Anchor/Label_Time") as IXUILabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		m_Button_Buy = FindUIObject("Anchor/Button_Buy") as IXUIButton;
		if (m_Button_Buy == null) { Debug.Log("Button_Buy is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopEverydaySale : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Texture_Icon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopEverydaySale : Texture_Icon------ is null. ");
			m_Texture_Icon = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopEverydaySale : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopEverydaySale : Button_Buy------ is null. ");
			m_Button_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopEverydaySale : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
