/*
 * Binds the purchase box: item icon and name, quantity button, price and purse labels, currency
 * sprites and the buy and cancel buttons. In development mode each part the UI file lacks becomes a
 * fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgShopBuyBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Buy;
	public IXUIButton m_Button_Cancel;
	public IXUIButton m_Input;
	public IXUILabel m_Label_Item;
	public IXUILabel m_Label_PriceNum;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_RedGold;
	public IXUISprite m_Sprite_Gold;
	public IXUISprite m_Sprite_Money;
	public IXUISprite m_Sprite_UnblockGold;
	public IXUIPicture m_Text_Item;
	public IXUIPicture m_Texture_Currency;

	public override void Init()
	{
		base.Init();

		m_Button_Buy = FindUIObject("Button_Buy") as IXUIButton;
		if (m_Button_Buy == null) { Debug.Log("Button_Buy is null!"); }

		m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }

		m_Input = FindUIObject("Input") as IXUIButton;
		if (m_Input == null) { Debug.Log("Input is null!"); }

		m_Label_Item = FindUIObject("Label_Item") as IXUILabel;
		if (m_Label_Item == null) { Debug.Log("Label_Item is null!"); }

		m_Label_PriceNum = FindUIObject("Label_PriceNum") as IXUILabel;
		if (m_Label_PriceNum == null) { Debug.Log("Label_PriceNum is null!"); }

		m_Label_Money = FindUIObject("Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Label_Gold = FindUIObject("Label_Gold") as IXUILabel;
		if (m_Label_Gold == null) { Debug.Log("Label_Gold is null!"); }

		m_Label_RedGold = FindUIObject("Label_RedGold") as IXUILabel;
		if (m_Label_RedGold == null) { Debug.Log("Label_RedGold is null!"); }

		m_Sprite_Gold = FindUIObject("Sprite_Gold") as IXUISprite;
		if (m_Sprite_Gold == null) { Debug.Log("Sprite_Gold is null!"); }

		m_Sprite_Money = FindUIObject("Sprite_Money") as IXUISprite;
		if (m_Sprite_Money == null) { Debug.Log("Sprite_Money is null!"); }

		m_Sprite_UnblockGold = FindUIObject("Sprite_UnblockGold") as IXUISprite;
		if (m_Sprite_UnblockGold == null) { Debug.Log("Sprite_UnblockGold is null!"); }

		m_Text_Item = FindUIObject("Text_Item") as IXUIPicture;
		if (m_Text_Item == null) { Debug.Log("Text_Item is null!"); }

		m_Texture_Currency = FindUIObject("Texture_Currency") as IXUIPicture;
		if (m_Texture_Currency == null) { Debug.Log("Texture_Currency is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Button_Buy------ is null. ");
			m_Button_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Input == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Input------ is null. ");
			m_Input = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Label_Item------ is null. ");
			m_Label_Item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_PriceNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Label_PriceNum------ is null. ");
			m_Label_PriceNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Label_Gold------ is null. ");
			m_Label_Gold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RedGold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Label_RedGold------ is null. ");
			m_Label_RedGold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Sprite_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Sprite_Gold------ is null. ");
			m_Sprite_Gold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Sprite_Money------ is null. ");
			m_Sprite_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_UnblockGold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Sprite_UnblockGold------ is null. ");
			m_Sprite_UnblockGold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Text_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Text_Item------ is null. ");
			m_Text_Item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Currency == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopBuy : Texture_Currency------ is null. ");
			m_Texture_Currency = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
	}
}
