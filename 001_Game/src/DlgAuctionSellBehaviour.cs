/*
 * Binds the auction sell dialog's sixteen widgets to typed fields: two currency checkboxes, four
 * pictures, three buttons, six labels and a tip list. Init calls base.Init, then resolves each
 * field with FindUIObject by child path and casts it with as, logging whenever the result is null.
 * If the UI factory reports a mismatch through IsMatchProblem, Init ends by calling
 * HandleNullException, which fills each null field with a placeholder of the matching type that
 * has no widget. DlgAuctionSell reaches these fields through GetBehaviour. It switches the two
 * sum-price pictures by currency and fills in the labels and the first list item.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionSellBehaviour : XUIPanel
{
	/// <summary>
	/// The two checkboxes pick the sale currency. DlgAuctionSell maps Checkbox_Money to the Brick
	/// price type and Checkbox_Gold to the Gold price type.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Gold;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Money;
	public Game.UI.UICommon.IXUIPicture m_Texture_Gem;
	public Game.UI.UICommon.IXUIPicture m_Texture_Gold;
	/// <summary>
	/// DlgAuctionSell always sets these two pictures as an opposite pair, showing the one for the
	/// current price type.
	/// </summary>
	public Game.UI.UICommon.IXUIPicture m_Texture_SumPriceMoney;
	public Game.UI.UICommon.IXUIPicture m_Texture_SumPriceGold;
	public Game.UI.UICommon.IXUIButton m_ImageButton_Sell;
	public Game.UI.UICommon.IXUIButton m_ImageButton_Cancel;
	/// <summary>
	/// This field is held as a button. DlgAuctionSell uses its click to open a number-input dialog
	/// and its caption to show the chosen price.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Input_Price;
	public Game.UI.UICommon.IXUILabel m_Label_Name;
	public Game.UI.UICommon.IXUILabel m_Label_Number;
	public Game.UI.UICommon.IXUILabel m_Label_Poundage;
	public Game.UI.UICommon.IXUILabel m_Label_Poundage_Text;
	public Game.UI.UICommon.IXUILabel m_Label_Price_Text;
	public Game.UI.UICommon.IXUILabel m_Label_SumPrice;
	/// <summary>
	/// DlgAuctionSell uses only the item at index 0 of this list, filling it with the item for
	/// sale, its count and its icon.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_List_Tips;

	public override void Init()
	{
		base.Init();
		// The first four paths carry a Group_Checkbox prefix and name children of that group. All
		// later widgets are looked up directly by name.
		m_Checkbox_Gold = FindUIObject ("Group_Checkbox/Checkbox_Gold") as Game.UI.UICommon.IXUICheckBox;
		if(null == m_Checkbox_Gold)
		{
			Debug.Log("Checkbox_Gold is null!");
		}
		m_Checkbox_Money = FindUIObject ("Group_Checkbox/Checkbox_Money") as Game.UI.UICommon.IXUICheckBox;
		if(null == m_Checkbox_Money)
		{
			Debug.Log("Checkbox_Money is null!");
		}
		m_Texture_Gem = FindUIObject ("Group_Checkbox/Texture_Gem") as Game.UI.UICommon.IXUIPicture;
		if(null == m_Texture_Gem)
		{
			Debug.Log("Texture_Gem is null!");
		}
		m_Texture_Gold = FindUIObject ("Group_Checkbox/Texture_Gold") as Game.UI.UICommon.IXUIPicture;
		if(null == m_Texture_Gold)
		{
			Debug.Log("Texture_Gold is null!");
		}
		m_Texture_SumPriceMoney = FindUIObject ("Texture_SumPriceMoney") as Game.UI.UICommon.IXUIPicture;
		if(null == m_Texture_SumPriceMoney)
		{
			Debug.Log("Texture_SumPriceMoney is null!");
		}
		m_Texture_SumPriceGold = FindUIObject ("Texture_SumPriceGold") as Game.UI.UICommon.IXUIPicture;
		if(null == m_Texture_SumPriceGold)
		{
			Debug.Log("Texture_SumPriceGold is null!");
		}
		m_ImageButton_Sell = FindUIObject ("ImageButton_Sell") as Game.UI.UICommon.IXUIButton;
		if(null == m_ImageButton_Sell)
		{
			Debug.Log("ImageButton_Sell is null!");
		}
		m_ImageButton_Cancel = FindUIObject ("ImageButton_Cancel") as Game.UI.UICommon.IXUIButton;
		if(null == m_ImageButton_Cancel)
		{
			Debug.Log("ImageButton_Cancel is null!");
		}
		m_Input_Price = FindUIObject ("Input_Price") as Game.UI.UICommon.IXUIButton;
		if(null == m_Input_Price)
		{
			Debug.Log("Input_Price is null!");
		}
		// Label_Name later receives the item's display name from DlgAuctionSell.
		m_Label_Name = FindUIObject ("Label_Name") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Name)
		{
			Debug.Log("Label_Name is null!");
		}
		m_Label_Number = FindUIObject ("Label_Number") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Number)
		{
			Debug.Log("Label_Number is null!");
		}
		m_Label_Poundage = FindUIObject ("Label_Poundage") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Poundage)
		{
			Debug.Log("Label_Poundage is null!");
		}
		m_Label_Poundage_Text = FindUIObject ("Label_Poundage_Text") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Poundage_Text)
		{
			Debug.Log("Label_Poundage_Text is null!");
		}
		m_Label_Price_Text = FindUIObject ("Label_Price_Text") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Price_Text)
		{
			Debug.Log("Label_Price_Text is null!");
		}
		m_Label_SumPrice = FindUIObject ("Label_SumPrice") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_SumPrice)
		{
			Debug.Log("Label_SumPrice is null!");
		}
		// The list is the last lookup, so the mismatch check that follows sees every field in its
		// final state.
		m_List_Tips = FindUIObject ("List_Tips") as Game.UI.UICommon.IXUIList;
		if(null == m_List_Tips)
		{
			Debug.Log("List_Tips is null!");
		}
		// When no mismatch is reported, any field that failed to resolve stays null after its log
		// line.
		if(ServiceLocator<UIFactory>.Get().IsMatchProblem())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Goes through the fields in declaration order. For each one still null, it logs a warning
	/// naming the dialog and the widget, then asks the factory for an object without a widget by
	/// type name: XUICheckBox, XUIPicture, XUIButton, XUILabel or XUIList. Fields that resolved in
	/// Init are left untouched, so calling this again adds nothing.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Checkbox_Gold)
		{
			// The warning text includes the dialog name, so the log shows which panel's layout is
			// out of step with this class.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Checkbox_Gold------ is null. ");
			m_Checkbox_Gold = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if(null == m_Checkbox_Money)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Checkbox_Money------ is null. ");
			m_Checkbox_Money = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if(null == m_Texture_Gem)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Texture_Gem------ is null. ");
			// Picture fields get XUIPicture placeholders. If the created object does not implement
			// IXUIPicture, the as cast leaves the field null.
			m_Texture_Gem = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if(null == m_Texture_Gold)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Texture_Gold------ is null. ");
			m_Texture_Gold = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if(null == m_Texture_SumPriceMoney)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Texture_SumPriceMoney------ is null. ");
			m_Texture_SumPriceMoney = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if(null == m_Texture_SumPriceGold)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Texture_SumPriceGold------ is null. ");
			m_Texture_SumPriceGold = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if(null == m_ImageButton_Sell)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : ImageButton_Sell------ is null. ");
			m_ImageButton_Sell = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_ImageButton_Cancel)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : ImageButton_Cancel------ is null. ");
			m_ImageButton_Cancel = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Input_Price)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Input_Price------ is null. ");
			// Input_Price gets a button placeholder, matching its IXUIButton field type.
			m_Input_Price = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Label_Name)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Number)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_Number------ is null. ");
			m_Label_Number = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Poundage)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_Poundage------ is null. ");
			m_Label_Poundage = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Poundage_Text)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_Poundage_Text------ is null. ");
			m_Label_Poundage_Text = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Price_Text)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_Price_Text------ is null. ");
			m_Label_Price_Text = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_SumPrice)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : Label_SumPrice------ is null. ");
			m_Label_SumPrice = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_List_Tips)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSell : List_Tips------ is null. ");
			m_List_Tips = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIList") as Game.UI.UICommon.IXUIList;
		}
	}
}
