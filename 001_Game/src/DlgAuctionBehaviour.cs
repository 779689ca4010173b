/*
 * Binds the auction dialog's buy and sell tabs, type/level sorting buttons and their up/down marks, the item, type and sell lists, paging, money labels and buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUICheckBox m_Checkbox_Buy;
	public IXUICheckBox m_Checkbox_Sell;
	public IXUICheckBox m_Checkbox_MoneyBuy;
	public IXUICheckBox m_Checkbox_GoldBuy;
	public IXUICheckBox m_Checkbox_Level;
	public IXUICheckBox m_Checkbox_BuyQuality;
	public IXUICheckBox m_Checkbox_BuyPrice;
	public IXUIGroup m_Group_Buy;
	public IXUIGroup m_Group_Sell;
	public IXUIGroup m_Group_List;
	public IXUIGroup m_Group_Page;
	public IXUIList m_List;
	public IXUIList m_List_Type;
	public IXUIList m_List_Sell;
	public IXUIButton m_Button_Type;
	public IXUIButton m_Button_Kind;
	public IXUIButton m_Button_Level1;
	public IXUIButton m_Button_Level2;
	public IXUIButton m_Button_Level3;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_Ok1;
	public IXUIButton m_Button_Close;
	public IXUIPicture m_Texture_Title1_Up;
	public IXUIPicture m_Texture_Title1_Down;
	public IXUIPicture m_Texture_Title2_Up;
	public IXUIPicture m_Texture_Title2_Down;
	public IXUIPicture m_Texture_Title3_Up;
	public IXUIPicture m_Texture_Title3_Down;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_Sell;

	public override void Init()
	{
		base.Init();

		m_Checkbox_Buy = FindUIObject("Group_Tab/Checkbox_Buy") as IXUICheckBox;
		if (m_Checkbox_Buy == null) { Debug.Log("Checkbox_Buy is null!"); }

		m_Checkbox_Sell = FindUIObject("Group_Tab/Checkbox_Sell") as IXUICheckBox;
		if (m_Checkbox_Sell == null) { Debug.Log("Checkbox_Sell is null!"); }

		m_Checkbox_MoneyBuy = FindUIObject("Group_Buy/Checkbox_MoneyBuy") as IXUICheckBox;
		if (m_Checkbox_MoneyBuy == null) { Debug.Log("Checkbox_MoneyBuy is null!"); }

		m_Checkbox_GoldBuy = FindUIObject("Group_Buy/Checkbox_GoldBuy") as IXUICheckBox;
		if (m_Checkbox_GoldBuy == null) { Debug.Log("Checkbox_GoldBuy is null!"); }

		m_Checkbox_Level = FindUIObject("Group_Buy/Checkbox_Level") as IXUICheckBox;
		if (m_Checkbox_Level == null) { Debug.Log("Checkbox_Level is null!"); }

		m_Checkbox_BuyQuality = FindUIObject("Group_Buy/Checkbox_BuyQuality") as IXUICheckBox;
		if (m_Checkbox_BuyQuality == null) { Debug.Log("Checkbox_BuyQuality is null!"); }

		m_Checkbox_BuyPrice = FindUIObject("Group_Buy/Checkbox_BuyPrice") as IXUICheckBox;
		if (m_Checkbox_BuyPrice == null) { Debug.Log("Checkbox_BuyPrice is null!"); }

		m_Group_Buy = FindUIObject("Group_Buy") as IXUIGroup;
		if (m_Group_Buy == null) { Debug.Log("Group_Buy is null!"); }

		m_Group_Sell = FindUIObject("Group_Sell") as IXUIGroup;
		if (m_Group_Sell == null) { Debug.Log("Group_Sell is null!"); }

		m_Group_List = FindUIObject("Group_Buy/Group_List") as IXUIGroup;
		if (m_Group_List == null) { Debug.Log("Group_List is null!"); }

		m_Group_Page = FindUIObject("Group_Buy/Group_Page") as IXUIGroup;
		if (m_Group_Page == null) { Debug.Log("Group_Page is null!"); }

		m_List = FindUIObject("Group_Buy/List") as IXUIList;
		if (m_List == null) { Debug.Log("List is null!"); }

		m_List_Type = FindUIObject("Group_Buy/Group_List/List_Type") as IXUIList;
		if (m_List_Type == null) { Debug.Log("List_Type is null!"); }

		m_List_Sell = FindUIObject("Group_Sell/List_Sell") as IXUIList;
		if (m_List_Sell == null) { Debug.Log("List_Sell is null!"); }

		m_Button_Type = FindUIObject("Group_Buy/Button_Type") as IXUIButton;
		if (m_Button_Type == null) { Debug.Log("Button_Type is null!"); }

		m_Button_Kind = FindUIObject("Group_Buy/Button_Kind") as IXUIButton;
		if (m_Button_Kind == null) { Debug.Log("Button_Kind is null!"); }

		m_Button_Level1 = FindUIObject("Group_Buy/Button_Level1") as IXUIButton;
		if (m_Button_Level1 == null) { Debug.Log("Button_Level1 is null!"); }

		m_Button_Level2 = FindUIObject("Group_Buy/Button_Level2") as IXUIButton;
		if (m_Button_Level2 == null) { Debug.Log("Button_Level2 is null!"); }

		m_Button_Level3 = FindUIObject("Group_Buy/Button_Level3") as IXUIButton;
		if (m_Button_Level3 == null) { Debug.Log("Button_Level3 is null!"); }

		m_Button_Left = FindUIObject("Group_Buy/Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }

		m_Button_Right = FindUIObject("Group_Buy/Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		m_Button_Ok = FindUIObject("Group_Buy/Button_Ok") as IXUIButton;
		if (m_Button_Ok == null) { Debug.Log("Button_Ok is null!"); }

		m_Button_Ok1 = FindUIObject("Group_Sell/Button_Ok1") as IXUIButton;
		if (m_Button_Ok1 == null) { Debug.Log("Button_Ok1 is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Texture_Title1_Up = FindUIObject("Group_Buy/Button_Level1/Texture_Title1_Up") as IXUIPicture;
		if (m_Texture_Title1_Up == null) { Debug.Log("Texture_Title1_Up is null!"); }

		m_Texture_Title1_Down = FindUIObject("Group_Buy/Button_Level1/Texture_Title1_Down") as IXUIPicture;
		if (m_Texture_Title1_Down == null) { Debug.Log("Texture_Title1_Down is null!"); }

		m_Texture_Title2_Up = FindUIObject("Group_Buy/Button_Level2/Texture_Title2_Up") as IXUIPicture;
		if (m_Texture_Title2_Up == null) { Debug.Log("Texture_Title2_Up is null!"); }

		m_Texture_Title2_Down = FindUIObject("Group_Buy/Button_Level2/Texture_Title2_Down") as IXUIPicture;
		if (m_Texture_Title2_Down == null) { Debug.Log("Texture_Title2_Down is null!"); }

		m_Texture_Title3_Up = FindUIObject("Group_Buy/Button_Level3/Texture_Title3_Up") as IXUIPicture;
		if (m_Texture_Title3_Up == null) { Debug.Log("Texture_Title3_Up is null!"); }

		m_Texture_Title3_Down = FindUIObject("Group_Buy/Button_Level3/Texture_Title3_Down") as IXUIPicture;
		if (m_Texture_Title3_Down == null) { Debug.Log("Texture_Title3_Down is null!"); }

		m_Label_Page = FindUIObject("Group_Buy/Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		m_Label_Money = FindUIObject("Group_Money/Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Label_Gold = FindUIObject("Group_Money/Label_Gold") as IXUILabel;
		if (m_Label_Gold == null) { Debug.Log("Label_Gold is null!"); }

		m_Label_Sell = FindUIObject("Group_Sell/Label_Sell") as IXUILabel;
		if (m_Label_Sell == null) { Debug.Log("Label_Sell is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Checkbox_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_Buy------ is null. ");
			m_Checkbox_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_Sell------ is null. ");
			m_Checkbox_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_MoneyBuy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_MoneyBuy------ is null. ");
			m_Checkbox_MoneyBuy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_GoldBuy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_GoldBuy------ is null. ");
			m_Checkbox_GoldBuy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Level == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_Level------ is null. ");
			m_Checkbox_Level = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_BuyQuality == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_BuyQuality------ is null. ");
			m_Checkbox_BuyQuality = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_BuyPrice == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Checkbox_BuyPrice------ is null. ");
			m_Checkbox_BuyPrice = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Group_Buy------ is null. ");
			m_Group_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Group_Sell------ is null. ");
			m_Group_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Group_List------ is null. ");
			m_Group_List = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Group_Page------ is null. ");
			m_Group_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : List------ is null. ");
			m_List = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Type == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : List_Type------ is null. ");
			m_List_Type = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : List_Sell------ is null. ");
			m_List_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Type == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Type------ is null. ");
			m_Button_Type = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Kind == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Kind------ is null. ");
			m_Button_Kind = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Level1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Level1------ is null. ");
			m_Button_Level1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Level2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Level2------ is null. ");
			m_Button_Level2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Level3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Level3------ is null. ");
			m_Button_Level3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Ok------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Ok1------ is null. ");
			m_Button_Ok1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Texture_Title1_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title1_Up------ is null. ");
			m_Texture_Title1_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title1_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title1_Down------ is null. ");
			m_Texture_Title1_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title2_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title2_Up------ is null. ");
			m_Texture_Title2_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title2_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title2_Down------ is null. ");
			m_Texture_Title2_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title3_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title3_Up------ is null. ");
			m_Texture_Title3_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title3_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Texture_Title3_Down------ is null. ");
			m_Texture_Title3_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Label_Gold------ is null. ");
			m_Label_Gold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuction : Label_Sell------ is null. ");
			m_Label_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
