/*
 * Binds the offline arena purchase's three buy buttons, their price labels and the close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgArenaOffLineBuyBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_BuyOne;
	public IXUIButton m_Button_BuyFive;
	public IXUIButton m_Button_BuyAll;
	public IXUILabel m_Label_Price1;
	public IXUILabel m_Label_Price2;
	public IXUILabel m_Label_Price3;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Button_BuyOne = FindUIObject("Button_BuyOne") as IXUIButton;
		if (m_Button_BuyOne == null) { Debug.Log("Button_BuyOne is null!"); }

		m_Button_BuyFive = FindUIObject("Button_BuyFive") as IXUIButton;
		if (m_Button_BuyFive == null) { Debug.Log("Button_BuyFive is null!"); }

		m_Button_BuyAll = FindUIObject("Button_BuyAll") as IXUIButton;
		if (m_Button_BuyAll == null) { Debug.Log("Button_BuyAll is null!"); }

		m_Label_Price1 = FindUIObject("Label_Price1") as IXUILabel;
		if (m_Label_Price1 == null) { Debug.Log("Label_Price1 is null!"); }

		m_Label_Price2 = FindUIObject("Label_Price2") as IXUILabel;
		if (m_Label_Price2 == null) { Debug.Log("Label_Price2 is null!"); }

		m_Label_Price3 = FindUIObject("Label_Price3") as IXUILabel;
		if (m_Label_Price3 == null) { Debug.Log("Label_Price3 is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_BuyOne == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Button_BuyOne------ is null. ");
			m_Button_BuyOne = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_BuyFive == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Button_BuyFive------ is null. ");
			m_Button_BuyFive = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_BuyAll == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Button_BuyAll------ is null. ");
			m_Button_BuyAll = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Price1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Label_Price1------ is null. ");
			m_Label_Price1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Price2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Label_Price2------ is null. ");
			m_Label_Price2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Price3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Label_Price3------ is null. ");
			m_Label_Price3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaOffLineBuy : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
