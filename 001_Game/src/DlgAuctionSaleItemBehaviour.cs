/*
 * Binds the auction sale dialog's item lists, equip/item check boxes, price and count buttons, page buttons and labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionSaleItemBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_ButtonSale;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUICheckBox m_Checkbox_Equip;
	public IXUICheckBox m_Checkbox_Item;
	public IXUIButton m_Input_Cost;
	public IXUIButton m_Input_Num;
	public IXUIList m_Item_Icon;
	public IXUIList m_ItemlList;
	public IXUILabel m_Label3;
	public IXUILabel m_Label4;
	public IXUILabel m_Label5;
	public IXUILabel m_Label6;
	public IXUILabel m_Label_EquipName;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_Page;

	public override void Init()
	{
		base.Init();

		m_ButtonSale = FindUIObject("ButtonSale") as IXUIButton;
		if (m_ButtonSale == null) { Debug.Log("ButtonSale is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }

		m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		m_Checkbox_Equip = FindUIObject("Checkbox_Equip") as IXUICheckBox;
		if (m_Checkbox_Equip == null) { Debug.Log("Checkbox_Equip is null!"); }

		m_Checkbox_Item = FindUIObject("Checkbox_Item") as IXUICheckBox;
		if (m_Checkbox_Item == null) { Debug.Log("Checkbox_Item is null!"); }

		m_Input_Cost = FindUIObject("Input_Cost") as IXUIButton;
		if (m_Input_Cost == null) { Debug.Log("Input_Cost is null!"); }

		m_Input_Num = FindUIObject("Input_Num") as IXUIButton;
		if (m_Input_Num == null) { Debug.Log("Input_Num is null!"); }

		m_Item_Icon = FindUIObject("Item_Icon") as IXUIList;
		if (m_Item_Icon == null) { Debug.Log("Item_Icon is null!"); }

		m_ItemlList = FindUIObject("ItemlList") as IXUIList;
		if (m_ItemlList == null) { Debug.Log("ItemlList is null!"); }

		m_Label3 = FindUIObject("Label3") as IXUILabel;
		if (m_Label3 == null) { Debug.Log("Label3 is null!"); }

		m_Label4 = FindUIObject("Label4") as IXUILabel;
		if (m_Label4 == null) { Debug.Log("Label4 is null!"); }

		m_Label5 = FindUIObject("Label5") as IXUILabel;
		if (m_Label5 == null) { Debug.Log("Label5 is null!"); }

		m_Label6 = FindUIObject("Label6") as IXUILabel;
		if (m_Label6 == null) { Debug.Log("Label6 is null!"); }

		m_Label_EquipName = FindUIObject("Label_EquipName") as IXUILabel;
		if (m_Label_EquipName == null) { Debug.Log("Label_EquipName is null!"); }

		m_Label_Money = FindUIObject("Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_ButtonSale == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : ButtonSale------ is null. ");
			m_ButtonSale = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_Equip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Checkbox_Equip------ is null. ");
			m_Checkbox_Equip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Checkbox_Item------ is null. ");
			m_Checkbox_Item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Input_Cost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Input_Cost------ is null. ");
			m_Input_Cost = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Input_Num == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Input_Num------ is null. ");
			m_Input_Num = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Item_Icon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Item_Icon------ is null. ");
			m_Item_Icon = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_ItemlList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : ItemlList------ is null. ");
			m_ItemlList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Label3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label3------ is null. ");
			m_Label3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label4------ is null. ");
			m_Label4 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label5------ is null. ");
			m_Label5 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label6 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label6------ is null. ");
			m_Label6 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_EquipName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label_EquipName------ is null. ");
			m_Label_EquipName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleItem : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
