/*
 * Binds the black-market shop panel's widgets to typed fields: the time-limit and token-count
 * labels, five menu checkboxes with their caption labels, a message label, the close and
 * see-equipment buttons, three layout groups and three lists. Init resolves each field by its path
 * relative to the panel and logs a plain message for any path that finds nothing or finds a widget
 * of the wrong type. When the UI manager's ProtectionEnabled flag is on, HandleNullException runs
 * after all lookups and gives every field that is still null a component from the UI manager.
 */
using Game.UI.UICommon;
using UnityEngine;
using Game.UI;
using Game.Common;

public class DlgBlackMarketBehaviour : XUIPanel
{
	/// <summary>
	/// The fields are public so that dialog code can read them. If a path is missing and protection
	/// is off, the field stays null after Init.
	/// </summary>
	public IXUILabel  m_Label_TimeLimit;
	public IXUILabel  m_Label_TokenNum;
	/// <summary>
	/// Label1 to Label5 are the captions nested inside Checkbox1 to Checkbox5 under MainMenu. The
	/// odd order here and in the lookups (3, 4, 2, 1, 5) has no effect, because every lookup is
	/// independent.
	/// </summary>
	public IXUILabel  m_Label3;
	public IXUILabel  m_Label4;
	public IXUILabel  m_Label2;
	public IXUILabel  m_Label1;
	public IXUILabel  m_Label5;
	public IXUILabel  m_LabelInfo;
	public IXUIButton  m_Button_Close;
	public IXUIButton  m_Button_SeeEquip;
	public IXUIGroup  m_Group_RightMain;
	public IXUIGroup  m_Group_Message;
	public IXUIGroup  m_Group_LeftMain;
	/// <summary>
	/// This field uses the list interface even though its name and path say group. The object at
	/// Group_RightMain/Group_ShopItem must implement IXUIList, or the as-cast leaves this field
	/// null.
	/// </summary>
	public IXUIList  m_Group_ShopItem;
	public IXUIList  m_List_ShowItem;
	public IXUIList  m_List_CheckPage;
	public IXUICheckBox  m_Checkbox3;
	public IXUICheckBox  m_Checkbox4;
	public IXUICheckBox  m_Checkbox2;
	public IXUICheckBox  m_Checkbox1;
	public IXUICheckBox  m_Checkbox5;

	public override void Init()
	{
		base.Init();
		// Label_TimeLimit sits at the panel root, while the token label below is nested two levels
		// deep under Group_RightMain/TokenInfo.
		m_Label_TimeLimit = FindUIObject("Label_TimeLimit") as IXUILabel;
		if (m_Label_TimeLimit == null) 
		{
			Debug.Log("Label_TimeLimit is null!");
		}
		m_Label_TokenNum = FindUIObject("Group_RightMain/TokenInfo/Label_TokenNum") as IXUILabel;
		if (m_Label_TokenNum == null) 
		{
			Debug.Log("Label_TokenNum is null!");
		}
		m_Label3 = FindUIObject("MainMenu/Checkbox3/Label3") as IXUILabel;
		if (m_Label3 == null) 
		{
			Debug.Log("Label3 is null!");
		}
		m_Label4 = FindUIObject("MainMenu/Checkbox4/Label4") as IXUILabel;
		if (m_Label4 == null) 
		{
			Debug.Log("Label4 is null!");
		}
		m_Label2 = FindUIObject("MainMenu/Checkbox2/Label2") as IXUILabel;
		if (m_Label2 == null) 
		{
			Debug.Log("Label2 is null!");
		}
		m_Label1 = FindUIObject("MainMenu/Checkbox1/Label1") as IXUILabel;
		if (m_Label1 == null) 
		{
			Debug.Log("Label1 is null!");
		}
		m_Label5 = FindUIObject("MainMenu/Checkbox5/Label5") as IXUILabel;
		if (m_Label5 == null) 
		{
			Debug.Log("Label5 is null!");
		}
		// The message text lives inside Group_Message/Item_Message, and Group_Message itself is
		// bound separately below as a group.
		m_LabelInfo = FindUIObject("Group_Message/Item_Message/LabelInfo") as IXUILabel;
		if (m_LabelInfo == null) 
		{
			Debug.Log("LabelInfo is null!");
		}
		// Both buttons are looked up at the panel root by name alone.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) 
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_SeeEquip = FindUIObject("Button_SeeEquip") as IXUIButton;
		if (m_Button_SeeEquip == null) 
		{
			Debug.Log("Button_SeeEquip is null!");
		}
		// The three layout groups are resolved independently of their children, so a failed group
		// lookup does not stop the nested labels and lists from binding.
		m_Group_RightMain = FindUIObject("Group_RightMain") as IXUIGroup;
		if (m_Group_RightMain == null) 
		{
			Debug.Log("Group_RightMain is null!");
		}
		m_Group_Message = FindUIObject("Group_Message") as IXUIGroup;
		if (m_Group_Message == null) 
		{
			Debug.Log("Group_Message is null!");
		}
		m_Group_LeftMain = FindUIObject("Group_LeftMain") as IXUIGroup;
		if (m_Group_LeftMain == null) 
		{
			Debug.Log("Group_LeftMain is null!");
		}
		// Two lists sit under Group_RightMain and one under Group_LeftMain. They are found by full
		// path rather than through the group fields, so they resolve even when a group lookup
		// failed.
		m_Group_ShopItem = FindUIObject("Group_RightMain/Group_ShopItem") as IXUIList;
		if (m_Group_ShopItem == null) 
		{
			Debug.Log("Group_ShopItem is null!");
		}
		m_List_ShowItem = FindUIObject("Group_RightMain/List_ShowItem") as IXUIList;
		if (m_List_ShowItem == null) 
		{
			Debug.Log("List_ShowItem is null!");
		}
		m_List_CheckPage = FindUIObject("Group_LeftMain/List_CheckPage") as IXUIList;
		if (m_List_CheckPage == null) 
		{
			Debug.Log("List_CheckPage is null!");
		}
		// These checkboxes are the parents of Label1 to Label5 bound earlier. A node of the wrong
		// type here still leaves its caption label bound.
		m_Checkbox3 = FindUIObject("MainMenu/Checkbox3") as IXUICheckBox;
		if (m_Checkbox3 == null) 
		{
			Debug.Log("Checkbox3 is null!");
		}
		m_Checkbox4 = FindUIObject("MainMenu/Checkbox4") as IXUICheckBox;
		if (m_Checkbox4 == null) 
		{
			Debug.Log("Checkbox4 is null!");
		}
		m_Checkbox2 = FindUIObject("MainMenu/Checkbox2") as IXUICheckBox;
		if (m_Checkbox2 == null) 
		{
			Debug.Log("Checkbox2 is null!");
		}
		m_Checkbox1 = FindUIObject("MainMenu/Checkbox1") as IXUICheckBox;
		if (m_Checkbox1 == null) 
		{
			Debug.Log("Checkbox1 is null!");
		}
		m_Checkbox5 = FindUIObject("MainMenu/Checkbox5") as IXUICheckBox;
		if (m_Checkbox5 == null) 
		{
			Debug.Log("Checkbox5 is null!");
		}
		// This runs only after all twenty-one lookups, so the fallback sees the final result of
		// every search.
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the same twenty-one fields in Init's order. For each null field it logs a warning
	/// naming DlgBlackMarket and the widget, asks the UI manager's GetComponent for the matching
	/// type name (XUILabel, XUIButton, XUIGroup, XUIList or XUICheckBox), and casts the result to
	/// the field's interface.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Label_TimeLimit == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label_TimeLimit------ is null. ");
			m_Label_TimeLimit = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_TokenNum == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label_TokenNum------ is null. ");
			m_Label_TokenNum = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label3 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label3------ is null. ");
			m_Label3 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label4 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label4------ is null. ");
			m_Label4 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label2 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label2------ is null. ");
			m_Label2 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label1 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label1------ is null. ");
			m_Label1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label5 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Label5------ is null. ");
			m_Label5 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_LabelInfo == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : LabelInfo------ is null. ");
			m_LabelInfo = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Button_Close == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Button_Close------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_SeeEquip == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Button_SeeEquip------ is null. ");
			m_Button_SeeEquip = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Group_RightMain == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Group_RightMain------ is null. ");
			m_Group_RightMain = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Message == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Group_Message------ is null. ");
			m_Group_Message = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_LeftMain == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Group_LeftMain------ is null. ");
			m_Group_LeftMain = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		// Group_ShopItem asks for the XUIList type name, which matches its declared list interface
		// rather than its name.
		if (m_Group_ShopItem == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Group_ShopItem------ is null. ");
			m_Group_ShopItem = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_ShowItem == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : List_ShowItem------ is null. ");
			m_List_ShowItem = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_CheckPage == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : List_CheckPage------ is null. ");
			m_List_CheckPage = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		// Every null checkbox is filled by the same GetComponent("XUICheckBox") call, so several
		// fields may end up holding one shared object.
		if (m_Checkbox3 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Checkbox3------ is null. ");
			m_Checkbox3 = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox4 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Checkbox4------ is null. ");
			m_Checkbox4 = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox2 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Checkbox2------ is null. ");
			m_Checkbox2 = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox1 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Checkbox1------ is null. ");
			m_Checkbox1 = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox5 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBlackMarket : Checkbox5------ is null. ");
			m_Checkbox5 = Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
	}

}
