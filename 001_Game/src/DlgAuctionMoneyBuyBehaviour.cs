/*
 * Binds the currency purchase dialog: amount and price labels, buy and cancel buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionMoneyBuyBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Number;
	public IXUILabel m_Label_Price;
	public IXUIButton m_ImageButton_Buy;
	public IXUIButton m_ImageButton_Cancel;

	public override void Init()
	{
		base.Init();

		m_Label_Number = FindUIObject("Label_Number") as IXUILabel;
		if (m_Label_Number == null) { Debug.Log("Label_Number is null!"); }
		m_Label_Price = FindUIObject("Label_Price") as IXUILabel;
		if (m_Label_Price == null) { Debug.Log("Label_Price is null!"); }
		m_ImageButton_Buy = FindUIObject("ImageButton_Buy") as IXUIButton;
		if (m_ImageButton_Buy == null) { Debug.Log("ImageButton_Buy is null!"); }
		m_ImageButton_Cancel = FindUIObject("ImageButton_Cancel") as IXUIButton;
		if (m_ImageButton_Cancel == null) { Debug.Log("ImageButton_Cancel is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Number == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyBuy : Label_Number------ is null. ");
			m_Label_Number = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Price == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyBuy : Label_Price------ is null. ");
			m_Label_Price = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_ImageButton_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyBuy : ImageButton_Buy------ is null. ");
			m_ImageButton_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneyBuy : ImageButton_Cancel------ is null. ");
			m_ImageButton_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
