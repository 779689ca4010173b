using UnityEngine;

public class DlgGuildBattlePointBehaviour : Game.UI.UICommon.XUIPanel 
{
	/// <summary>
	/// Public so the owning dialog can use the widgets after Init has filled them. Each field stays
	/// null until Init runs.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;

	public Game.UI.UICommon.IXUIButton m_Group_Box;

	public Game.UI.UICommon.IXUIButton m_Button_Left;

	public Game.UI.UICommon.IXUIButton m_Button_Right;

	public Game.UI.UICommon.IXUICheckBox m_ListItem_CheckPage1;

	public Game.UI.UICommon.IXUICheckBox m_ListItem_CheckPage2;

	public Game.UI.UICommon.IXUICheckBox m_ListItem_CheckPage3;

	public Game.UI.UICommon.IXUICheckBox m_Checkbox_MyGuild;

	public Game.UI.UICommon.IXUIList m_List_GuildMember;

	public Game.UI.UICommon.IXUILabel m_Label_Page;


	/// <summary>
	/// Lookups run first and the fallback pass last, because the fallback only acts on fields the
	/// lookups left null.
	/// </summary>
	public override void Init()
	{
		base.Init();

		// The as cast yields null both when the name is missing and when the found object is not a
		// button, and both cases only log here.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}

		m_Group_Box = FindUIObject("Group_Box") as Game.UI.UICommon.IXUIButton;
		if(m_Group_Box == null)
		{
			Debug.Log("Group_Box is null!");
		}

		// Slash-separated names reach widgets nested under a group node.
		m_Button_Left = FindUIObject("Group_Page/Button_Left") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}

		m_Button_Right = FindUIObject("Group_Page/Button_Right") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}

		// The three page check boxes sit under the same list node and differ only in their
		// trailing number.
		m_ListItem_CheckPage1 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage1") as Game.UI.UICommon.IXUICheckBox;
		if(m_ListItem_CheckPage1 == null)
		{
			Debug.Log("ListItem_CheckPage1 is null!");
		}

		m_ListItem_CheckPage2 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage2") as Game.UI.UICommon.IXUICheckBox;
		if(m_ListItem_CheckPage2 == null)
		{
			Debug.Log("ListItem_CheckPage2 is null!");
		}

		m_ListItem_CheckPage3 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage3") as Game.UI.UICommon.IXUICheckBox;
		if(m_ListItem_CheckPage3 == null)
		{
			Debug.Log("ListItem_CheckPage3 is null!");
		}

		m_Checkbox_MyGuild = FindUIObject("Checkbox_MyGuild") as Game.UI.UICommon.IXUICheckBox;
		if(m_Checkbox_MyGuild == null)
		{
			Debug.Log("Checkbox_MyGuild is null!");
		}

		// The member list is cast to IXUIList, so a node of another widget type at this path also
		// leaves the field null.
		m_List_GuildMember = FindUIObject("Group_Clause/List_GuildMember") as Game.UI.UICommon.IXUIList;
		if(m_List_GuildMember == null)
		{
			Debug.Log("List_GuildMember is null!");
		}

		m_Label_Page = FindUIObject("Group_Page/Label_Page") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Page == null)
		{
			Debug.Log("Label_Page is null!");
		}


		// Without the protection flag, missing widgets stay null, and any caller that touches them
		// must cope with null.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Replaces only the fields that are still null, so widgets found by Init are kept. A second
	/// call changes nothing once every field is set.
	/// </summary>
	public void HandleNullException()
	{		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if(m_Group_Box == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Group_Box------ is null. ");
			m_Group_Box = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if(m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if(m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}

		if(m_ListItem_CheckPage1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : ListItem_CheckPage1------ is null. ");
			m_ListItem_CheckPage1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_ListItem_CheckPage2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : ListItem_CheckPage2------ is null. ");
			m_ListItem_CheckPage2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_ListItem_CheckPage3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : ListItem_CheckPage3------ is null. ");
			m_ListItem_CheckPage3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_Checkbox_MyGuild == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Checkbox_MyGuild------ is null. ");
			m_Checkbox_MyGuild = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}

		if(m_List_GuildMember == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : List_GuildMember------ is null. ");
			// If the UIManager has no component of this type, the cast gives null and the field
			// stays null even after this pass.
			m_List_GuildMember = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}

		if(m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattlePoint : Label_Page------ is null. ");
			m_Label_Page = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}

	}
}
