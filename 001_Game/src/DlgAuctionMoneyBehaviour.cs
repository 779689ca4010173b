/*
 * Binds the currency auction dialog: buy and sell tabs, the sort titles and their up/down marks, the listing and own-sale lists, paging, money labels and buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionMoneyBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUICheckBox m_Checkbox_Buy;
	public IXUICheckBox m_Checkbox_Sell;
	public IXUICheckBox m_Checkbox_Title1;
	public IXUICheckBox m_Checkbox_Title2;
	public IXUICheckBox m_Checkbox_Title3;
	public IXUIGroup m_Group_Buy;
	public IXUIGroup m_Group_Sell;
	public IXUIGroup m_Group_Page;
	public IXUIList m_List;
	public IXUIList m_List_Sell;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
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
		m_Checkbox_Title1 = FindUIObject("Group_Buy/Checkbox_Title1") as IXUICheckBox;
		if (m_Checkbox_Title1 == null) { Debug.Log("Checkbox_Title1 is null!"); }
		m_Checkbox_Title2 = FindUIObject("Group_Buy/Checkbox_Title2") as IXUICheckBox;
		if (m_Checkbox_Title2 == null) { Debug.Log("Checkbox_Title2 is null!"); }
		m_Checkbox_Title3 = FindUIObject("Group_Buy/Checkbox_Title3") as IXUICheckBox;
		if (m_Checkbox_Title3 == null) { Debug.Log("Checkbox_Title3 is null!"); }
		m_Group_Buy = FindUIObject("Group_Buy") as IXUIGroup;
		if (m_Group_Buy == null) { Debug.Log("Group_Buy is null!"); }
		m_Group_Sell = FindUIObject("Group_Sell") as IXUIGroup;
		if (m_Group_Sell == null) { Debug.Log("Group_Sell is null!"); }
		m_Group_Page = FindUIObject("Group_Buy/Group_Page") as IXUIGroup;
		if (m_Group_Page == null) { Debug.Log("Group_Page is null!"); }
		m_List = FindUIObject("Group_Buy/List") as IXUIList;
		if (m_List == null) { Debug.Log("List is null!"); }
		m_List_Sell = FindUIObject("Group_Sell/List_Sell") as IXUIList;
		if (m_List_Sell == null) { Debug.Log("List_Sell is null!"); }
		m_Button_Left = FindUIObject("Group_Buy/Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }
		m_Button_Right = FindUIObject("Group_Buy/Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }
		m_Button_Ok1 = FindUIObject("Group_Sell/Button_Ok1") as IXUIButton;
		if (m_Button_Ok1 == null) { Debug.Log("Button_Ok1 is null!"); }
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }
		m_Texture_Title1_Up = FindUIObject("Group_Buy/Checkbox_Title1/Texture_Title1_Up") as IXUIPicture;
		if (m_Texture_Title1_Up == null) { Debug.Log("Texture_Title1_Up is null!"); }
		m_Texture_Title1_Down = FindUIObject("Group_Buy/Checkbox_Title1/Texture_Title1_Down") as IXUIPicture;
		if (m_Texture_Title1_Down == null) { Debug.Log("Texture_Title1_Down is null!"); }
		m_Texture_Title2_Up = FindUIObject("Group_Buy/Checkbox_Title2/Texture_Title2_Up") as IXUIPicture;
		if (m_Texture_Title2_Up == null) { Debug.Log("Texture_Title2_Up is null!"); }
		m_Texture_Title2_Down = FindUIObject("Group_Buy/Checkbox_Title2/Texture_Title2_Down") as IXUIPicture;
		if (m_Texture_Title2_Down == null) { Debug.Log("Texture_Title2_Down is null!"); }
		m_Texture_Title3_Up = FindUIObject("Group_Buy/Checkbox_Title3/Texture_Title3_Up") as IXUIPicture;
		if (m_Texture_Title3_Up == null) { Debug.Log("Texture_Title3_Up is null!"); }
		m_Texture_Title3_Down = FindUIObject("Group_Buy/Checkbox_Title3/Texture_Title3_Down") as IXUIPicture;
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
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Checkbox_Buy------ is null. ");
			m_Checkbox_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Checkbox_Sell------ is null. ");
			m_Checkbox_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Title1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Checkbox_Title1------ is null. ");
			m_Checkbox_Title1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Title2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Checkbox_Title2------ is null. ");
			m_Checkbox_Title2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Title3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Checkbox_Title3------ is null. ");
			m_Checkbox_Title3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_Buy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Group_Buy------ is null. ");
			m_Group_Buy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Group_Sell------ is null. ");
			m_Group_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Group_Page------ is null. ");
			m_Group_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : List------ is null. ");
			m_List = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : List_Sell------ is null. ");
			m_List_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Button_Ok1------ is null. ");
			m_Button_Ok1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Texture_Title1_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title1_Up------ is null. ");
			m_Texture_Title1_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title1_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title1_Down------ is null. ");
			m_Texture_Title1_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title2_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title2_Up------ is null. ");
			m_Texture_Title2_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title2_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title2_Down------ is null. ");
			m_Texture_Title2_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title3_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title3_Up------ is null. ");
			m_Texture_Title3_Up = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Texture_Title3_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Texture_Title3_Down------ is null. ");
			m_Texture_Title3_Down = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Label_Gold------ is null. ");
			m_Label_Gold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Sell == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoney : Label_Sell------ is null. ");
			m_Label_Sell = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
