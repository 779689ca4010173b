/*
 * Binds the guild shop panel's controls by path when the panel initializes. Through public fields,
 * the rest of the dialog can then reach the close, page, buy and cancel buttons, the labels in the
 * buy group and page area, the item picture and the item list. Init resolves every field with
 * FindUIObject and logs each one that comes back null. Then, only if UIManager's ProtectionEnabled
 * is set, HandleNullException fills each field still null with an object from
 * UIManager.GetComponent for the matching type name. Init must run before the fields are read, and
 * with protection off any missing control stays null.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.Common;

public class DlgGuildShopBehaviour : XUIPanel
{
	/// <summary>
	/// Each field holds the control found at the path of the same name. A path that is missing, or
	/// that names an object of another type, leaves the field null because of the as cast.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Buy;
	public IXUIButton m_Input;
	public IXUIButton m_Button_Cancel;
	public IXUIGroup m_Group_ShopBuy;
	public IXUILabel m_Label_Buy;
	public IXUILabel m_Label_Num;
	public IXUILabel m_Label_Cancel;
	public IXUILabel m_Label_Item;
	public IXUILabel m_Label_PriceNum;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Tip;
	public IXUILabel m_Label_Medal;
	public IXUILabel m_Label_Title;
	public IXUIPicture m_Text_Item;
	public IXUIList m_Group_List_Item;
	
	// temp code. As there is no exception handling mechanism now, find UIObject in init
	public override void Init()
	{
		// The lookups follow base.Init, so whatever the panel base sets up is in place before
		// FindUIObject runs.
		base.Init() ;
		
		// Paths are relative to the panel and separated by slashes, and top-level controls such as
		// Button_Close use a bare name. The null check only logs, so a miss here does not stop the
		// remaining lookups.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if ( m_Button_Close == null )
		{
			Debug.Log( "Button_Close is null!" );
		}
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if ( m_Button_Left == null )
		{
			Debug.Log( "Button_Left is null!" );
		}
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if ( m_Button_Right == null )
		{
			Debug.Log( "Button_Right is null!" );
		}
		// The buy, input and cancel controls sit under Group_ShopBuy, and each miss among them is
		// logged on its own line.
		m_Button_Buy = FindUIObject("Group_ShopBuy/Button_Buy") as IXUIButton;
		if ( m_Button_Buy == null )
		{
			Debug.Log( "Button_Buy is null!" );
		}
		// Input is read as a button, so if the object at this path is not an IXUIButton the field
		// stays null and is logged like a missing control.
		m_Input = FindUIObject("Group_ShopBuy/Input") as IXUIButton;
		if ( m_Input == null )
		{
			Debug.Log( "Input is null!" );
		}
		m_Button_Cancel = FindUIObject("Group_ShopBuy/Button_Cancel") as IXUIButton;
		if ( m_Button_Cancel == null )
		{
			Debug.Log( "Button_Cancel is null!" );
		}
		m_Group_ShopBuy = FindUIObject("Group_ShopBuy") as IXUIGroup;
		if ( m_Group_ShopBuy == null )
		{
			Debug.Log( "Group_ShopBuy is null!" );
		}
		// These labels are nested two levels deep: Group_ShopBuy/Button_Buy/Label_Buy is the label
		// inside the buy button inside the buy group.
		m_Label_Buy = FindUIObject("Group_ShopBuy/Button_Buy/Label_Buy") as IXUILabel;
		if ( m_Label_Buy == null )
		{
			Debug.Log( "Label_Buy is null!" );
		}
		m_Label_Num = FindUIObject("Group_ShopBuy/Input/Label_Num") as IXUILabel;
		if ( m_Label_Num == null )
		{
			Debug.Log( "Label_Num is null!" );
		}
		m_Label_Cancel = FindUIObject("Group_ShopBuy/Button_Cancel/Label_Cancel") as IXUILabel;
		if ( m_Label_Cancel == null )
		{
			Debug.Log( "Label_Cancel is null!" );
		}
		m_Label_Item = FindUIObject("Group_ShopBuy/Label_Item") as IXUILabel;
		if ( m_Label_Item == null )
		{
			Debug.Log( "Label_Item is null!" );
		}
		m_Label_PriceNum = FindUIObject("Group_ShopBuy/Label_PriceNum") as IXUILabel;
		if ( m_Label_PriceNum == null )
		{
			Debug.Log( "Label_PriceNum is null!" );
		}
		// The page, tip and medal labels come from Group_Label, a container that has no field of
		// its own.
		m_Label_Page = FindUIObject("Group_Label/Label_Page") as IXUILabel;
		if ( m_Label_Page == null )
		{
			Debug.Log( "Label_Page is null!" );
		}
		m_Label_Tip = FindUIObject("Group_Label/Label_Tip") as IXUILabel;
		if ( m_Label_Tip == null )
		{
			Debug.Log( "Label_Tip is null!" );
		}
		m_Label_Medal = FindUIObject("Group_Label/Label_Medal") as IXUILabel;
		if ( m_Label_Medal == null )
		{
			Debug.Log( "Label_Medal is null!" );
		}
		// The title is looked up under XXX_MainFrame, the same path the donate panel uses for its
		// title.
		m_Label_Title = FindUIObject("XXX_MainFrame/Label_Title") as IXUILabel;
		if ( m_Label_Title == null )
		{
			Debug.Log( "Label_Title is null!" );
		}
		m_Text_Item = FindUIObject("Group_ShopBuy/Item/Text_Item") as IXUIPicture;
		if ( m_Text_Item == null )
		{
			Debug.Log( "Text_Item is null!" );
		}
		m_Group_List_Item = FindUIObject("Group_List_Item") as IXUIList;
		if ( m_Group_List_Item == null )
		{
			Debug.Log( "Group_List_Item is null!" );
		}

		// Fallbacks are applied only when UIManager.ProtectionEnabled is true. Otherwise any field
		// logged above remains null unless something else assigns it.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces each field that is still null with an object from UIManager.GetComponent for the
	/// control's type name (XUIButton, XUIGroup, XUILabel, XUIPicture or XUIList), after warning
	/// with the dialog and control name. Fields that Init found are never touched, so calling it
	/// again only acts on fields still null.
	/// </summary>
	public void HandleNullException()
	{ 
		if ( m_Button_Close == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Button_Close------ " +
				"is null. " );
			// The fallback is requested by type-name string, not by path, so every missing button
			// asks GetComponent with the same XUIButton argument.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Left == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Button_Left------ " +
				"is null. " );
			m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Right == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Button_Right------ " +
				"is null. " );
			m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Buy == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Button_Buy------ " +
				"is null. " );
			m_Button_Buy = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Input == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Input------ " +
				"is null. " );
			m_Input = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Cancel == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Button_Cancel------ " +
				"is null. " );
			m_Button_Cancel = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Group_ShopBuy == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Group_ShopBuy------ " +
				"is null. " );
			m_Group_ShopBuy = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Label_Buy == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Buy------ " +
				"is null. " );
			m_Label_Buy = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Num == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Num------ " +
				"is null. " );
			m_Label_Num = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Cancel == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Cancel------ " +
				"is null. " );
			m_Label_Cancel = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Item == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Item------ " +
				"is null. " );
			m_Label_Item = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_PriceNum == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_PriceNum------ " +
				"is null. " );
			m_Label_PriceNum = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Page == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Page------ " +
				"is null. " );
			m_Label_Page = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Tip == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Tip------ " +
				"is null. " );
			m_Label_Tip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Medal == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Medal------ " +
				"is null. " );
			m_Label_Medal = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Title == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Label_Title------ " +
				"is null. " );
			m_Label_Title = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Text_Item == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Text_Item------ " +
				"is null. " );
			// The type name must match the field's interface. The result is cast with as, so a
			// mismatched name would leave the field null even after this step.
			m_Text_Item = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Group_List_Item == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! " +
				"------DlgGuildShop : Group_List_Item------ " +
				"is null. " );
			m_Group_List_Item = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
