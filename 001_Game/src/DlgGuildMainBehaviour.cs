/*
 * Binds the guild main window's on-screen controls to typed fields when the panel initialises,
 * then optionally backfills any that could not be bound. Init first runs the base panel setup,
 * then looks up each control by a slash-separated path, casts the result to the matching IXUI
 * interface, and logs the control's leaf name whenever the field comes out null. Only after every
 * lookup has run, and only when the UIManager singleton reports ProtectionEnabled, does
 * HandleNullException sweep the same fields, warn about each one still null and fill it from the
 * UIManager by component type name. The public fields are the state the two methods share with
 * each other and with any caller.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgGuildMainBehaviour: Game.UI.UICommon.XUIPanel {

	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_Modify1;
	public Game.UI.UICommon.IXUIButton m_Button_Modify2;
	public Game.UI.UICommon.IXUIButton m_Button1_Exit;
	public Game.UI.UICommon.IXUIButton m_Button2_Apply;
	public Game.UI.UICommon.IXUIButton m_Button3_Rank;
	public Game.UI.UICommon.IXUIButton m_Button4_Log;
	/// <summary>
	/// Bound from "Function1/Group_Panel/Button_Canel_Sp". The name is used exactly as written in
	/// the field, the path, the Init log and the warning text, so a rename has to change all four
	/// together.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Canel_Sp;
	public Game.UI.UICommon.IXUIButton m_Button_SetUp_Sp;
	public Game.UI.UICommon.IXUIButton m_Button_GLevelUp;
	public Game.UI.UICommon.IXUIButton m_Button1_GDonate;
	public Game.UI.UICommon.IXUIButton m_Button2_GSkill;
	public Game.UI.UICommon.IXUIButton m_Button3_GShop;
	public Game.UI.UICommon.IXUIButton m_Button4_GWelfare;
	/// <summary>
	/// Lives directly under Function3, unlike the four Button*_G* buttons just above, which sit one
	/// level deeper in Group_Button2.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_GWage;
	public Game.UI.UICommon.IXUIButton m_Button_Join;
	/// <summary>
	/// This button and m_Button_Right sit under Function2/Group_Page, next to m_Label_Page.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Left;
	public Game.UI.UICommon.IXUIButton m_Button_Right;
	/// <summary>
	/// The five buttons from here to m_Button_Contribute each hold one of the m_Sprite_*Up sprites
	/// as a child path.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Level;
	public Game.UI.UICommon.IXUIButton m_Button_Pro;
	public Game.UI.UICommon.IXUIButton m_Button_Official;
	public Game.UI.UICommon.IXUIButton m_Button_Power;
	public Game.UI.UICommon.IXUIButton m_Button_Contribute;
	/// <summary>
	/// Container groups. Function1 to Function4 and Guild_CheckPage are looked up at the top level;
	/// Group_Panel is looked up inside Function1 and is also the parent path of m_Button_Canel_Sp,
	/// m_Button_SetUp_Sp and m_Input_Other_Sp.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Function1;
	public Game.UI.UICommon.IXUIGroup m_Group_Panel;
	public Game.UI.UICommon.IXUIGroup m_Function3;
	public Game.UI.UICommon.IXUIGroup m_Function4;
	public Game.UI.UICommon.IXUIGroup m_Guild_CheckPage;
	public Game.UI.UICommon.IXUIGroup m_Function2;
	/// <summary>
	/// Text labels. Label_Exit and Label_GDonate are children of buttons, and Label1_Name through
	/// Label7_Member share one parent list path.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Exit;
	public Game.UI.UICommon.IXUILabel m_Label_Notice1;
	public Game.UI.UICommon.IXUILabel m_Label1_Name;
	public Game.UI.UICommon.IXUILabel m_Label2_Id;
	public Game.UI.UICommon.IXUILabel m_Label3_Rank;
	public Game.UI.UICommon.IXUILabel m_Label4_Level;
	public Game.UI.UICommon.IXUILabel m_Label5_Master;
	public Game.UI.UICommon.IXUILabel m_Label6_Money;
	public Game.UI.UICommon.IXUILabel m_Label7_Member;
	public Game.UI.UICommon.IXUILabel m_Label_Notice2;
	public Game.UI.UICommon.IXUILabel m_Label_Function_Level;
	public Game.UI.UICommon.IXUILabel m_Label_Function_Money;
	public Game.UI.UICommon.IXUILabel m_Label_GDonate;
	public Game.UI.UICommon.IXUILabel m_Label_Page;
	/// <summary>
	/// Sprites, each bound from a path nested inside a button rather than directly under a group.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_New;
	public Game.UI.UICommon.IXUISprite m_Sprite_LevelUp;
	public Game.UI.UICommon.IXUISprite m_Sprite_ProUp;
	public Game.UI.UICommon.IXUISprite m_Sprite_OfficialUp;
	public Game.UI.UICommon.IXUISprite m_Sprite_PowerUp;
	public Game.UI.UICommon.IXUISprite m_Sprite_ContributeUp;
	/// <summary>
	/// The only input field. It sits in Function1/Group_Panel alongside the two *_Sp buttons.
	/// </summary>
	public Game.UI.UICommon.IXUIInput m_Input_Other_Sp;
	/// <summary>
	/// Three lists, one per function area, each under a Group_ClauseN node whose digit matches its
	/// FunctionN parent: 3, 4 and 2 in that order.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_List_GuildFunction;
	public Game.UI.UICommon.IXUIList m_List_GuildPlayingMethod;
	public Game.UI.UICommon.IXUIList m_List_GuildMember;
	/// <summary>
	/// The first four checkboxes live under Guild_CheckPage. m_Checkbox_OnLineMember is the
	/// exception and is looked up under Function2.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Info;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Member;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Function;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Play;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_OnLineMember;

	/// <summary>
	/// Runs the lookups in a fixed order, but each one uses its own full path and writes only its
	/// own field, so reordering them changes only the order of the log lines. The protection sweep
	/// must stay last, because it tests every field and would otherwise backfill controls that were
	/// about to be found.
	/// </summary>
	public override void Init() {
		// Runs first, so that the base panel's own setup has finished before any of the
		// FindUIObject lookups below.
		base.Init();
		// The `as` cast yields null both when the lookup returns nothing and when it returns an
		// object that does not implement IXUIButton, so the null check below cannot tell those two
		// cases apart.
		m_Button_Close = (FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton);
		// A miss is only logged at info level and Init carries on. With protection off the field
		// stays null, and any code that later calls a member on it will throw a
		// NullReferenceException.
		if (m_Button_Close == null)
		{
			// Logs only the leaf name, not the full path. Tracing a message back to the hierarchy
			// means finding the matching path in this method; every leaf name here is distinct, so
			// each message maps to exactly one field.
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		// Function1 controls begin here: the two modify buttons sit directly under Function1, and
		// the four numbered buttons that follow sit under its Group_Button child.
		m_Button_Modify1 = (FindUIObject("Function1/Button_Modify1") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Modify1 == null)
		{
			UnityEngine.Debug.Log("Button_Modify1 is null!");
		}
		m_Button_Modify2 = (FindUIObject("Function1/Button_Modify2") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Modify2 == null)
		{
			UnityEngine.Debug.Log("Button_Modify2 is null!");
		}
		m_Button1_Exit = (FindUIObject("Function1/Group_Button/Button1_Exit") as Game.UI.UICommon.IXUIButton);
		if (m_Button1_Exit == null)
		{
			UnityEngine.Debug.Log("Button1_Exit is null!");
		}
		m_Button2_Apply = (FindUIObject("Function1/Group_Button/Button2_Apply") as Game.UI.UICommon.IXUIButton);
		if (m_Button2_Apply == null)
		{
			UnityEngine.Debug.Log("Button2_Apply is null!");
		}
		m_Button3_Rank = (FindUIObject("Function1/Group_Button/Button3_Rank") as Game.UI.UICommon.IXUIButton);
		if (m_Button3_Rank == null)
		{
			UnityEngine.Debug.Log("Button3_Rank is null!");
		}
		m_Button4_Log = (FindUIObject("Function1/Group_Button/Button4_Log") as Game.UI.UICommon.IXUIButton);
		if (m_Button4_Log == null)
		{
			UnityEngine.Debug.Log("Button4_Log is null!");
		}
		// The two Group_Panel buttons. Their parent group is bound separately to m_Group_Panel
		// further down, so a missing Group_Panel node produces log lines for the group and for
		// each of these children.
		m_Button_Canel_Sp = (FindUIObject("Function1/Group_Panel/Button_Canel_Sp") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Canel_Sp == null)
		{
			UnityEngine.Debug.Log("Button_Canel_Sp is null!");
		}
		m_Button_SetUp_Sp = (FindUIObject("Function1/Group_Panel/Button_SetUp_Sp") as Game.UI.UICommon.IXUIButton);
		if (m_Button_SetUp_Sp == null)
		{
			UnityEngine.Debug.Log("Button_SetUp_Sp is null!");
		}
		// Function3 controls: the level-up and wage buttons sit directly under Function3, and the
		// four numbered G buttons between them sit under Group_Button2.
		m_Button_GLevelUp = (FindUIObject("Function3/Button_GLevelUp") as Game.UI.UICommon.IXUIButton);
		if (m_Button_GLevelUp == null)
		{
			UnityEngine.Debug.Log("Button_GLevelUp is null!");
		}
		m_Button1_GDonate = (FindUIObject("Function3/Group_Button2/Button1_GDonate") as Game.UI.UICommon.IXUIButton);
		if (m_Button1_GDonate == null)
		{
			UnityEngine.Debug.Log("Button1_GDonate is null!");
		}
		m_Button2_GSkill = (FindUIObject("Function3/Group_Button2/Button2_GSkill") as Game.UI.UICommon.IXUIButton);
		if (m_Button2_GSkill == null)
		{
			UnityEngine.Debug.Log("Button2_GSkill is null!");
		}
		m_Button3_GShop = (FindUIObject("Function3/Group_Button2/Button3_GShop") as Game.UI.UICommon.IXUIButton);
		if (m_Button3_GShop == null)
		{
			UnityEngine.Debug.Log("Button3_GShop is null!");
		}
		m_Button4_GWelfare = (FindUIObject("Function3/Group_Button2/Button4_GWelfare") as Game.UI.UICommon.IXUIButton);
		if (m_Button4_GWelfare == null)
		{
			UnityEngine.Debug.Log("Button4_GWelfare is null!");
		}
		m_Button_GWage = (FindUIObject("Function3/Button_GWage") as Game.UI.UICommon.IXUIButton);
		if (m_Button_GWage == null)
		{
			UnityEngine.Debug.Log("Button_GWage is null!");
		}
		// Function2 controls start with the join button. The paging pair and the five buttons that
		// carry an *Up sprite follow.
		m_Button_Join = (FindUIObject("Function2/Button_Join") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Join == null)
		{
			UnityEngine.Debug.Log("Button_Join is null!");
		}
		// The paging buttons share Function2/Group_Page with m_Label_Page, which is bound later in
		// the label block.
		m_Button_Left = (FindUIObject("Function2/Group_Page/Button_Left") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Left == null)
		{
			UnityEngine.Debug.Log("Button_Left is null!");
		}
		m_Button_Right = (FindUIObject("Function2/Group_Page/Button_Right") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Right == null)
		{
			UnityEngine.Debug.Log("Button_Right is null!");
		}
		m_Button_Level = (FindUIObject("Function2/Button_Level") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Level == null)
		{
			UnityEngine.Debug.Log("Button_Level is null!");
		}
		m_Button_Pro = (FindUIObject("Function2/Button_Pro") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Pro == null)
		{
			UnityEngine.Debug.Log("Button_Pro is null!");
		}
		m_Button_Official = (FindUIObject("Function2/Button_Official") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Official == null)
		{
			UnityEngine.Debug.Log("Button_Official is null!");
		}
		m_Button_Power = (FindUIObject("Function2/Button_Power") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Power == null)
		{
			UnityEngine.Debug.Log("Button_Power is null!");
		}
		m_Button_Contribute = (FindUIObject("Function2/Button_Contribute") as Game.UI.UICommon.IXUIButton);
		if (m_Button_Contribute == null)
		{
			UnityEngine.Debug.Log("Button_Contribute is null!");
		}
		// Groups are looked up after their own children. This is harmless, because no lookup here
		// depends on an earlier one; each call passes the complete path from the top.
		m_Function1 = (FindUIObject("Function1") as Game.UI.UICommon.IXUIGroup);
		if (m_Function1 == null)
		{
			UnityEngine.Debug.Log("Function1 is null!");
		}
		// Bound as a group in its own right even though it is also part of three child paths, so
		// code can act on the whole panel through one field.
		m_Group_Panel = (FindUIObject("Function1/Group_Panel") as Game.UI.UICommon.IXUIGroup);
		if (m_Group_Panel == null)
		{
			UnityEngine.Debug.Log("Group_Panel is null!");
		}
		m_Function3 = (FindUIObject("Function3") as Game.UI.UICommon.IXUIGroup);
		if (m_Function3 == null)
		{
			UnityEngine.Debug.Log("Function3 is null!");
		}
		// Function4 is used only as a group field and as the parent path of
		// m_List_GuildPlayingMethod; no button or label is looked up under it.
		m_Function4 = (FindUIObject("Function4") as Game.UI.UICommon.IXUIGroup);
		if (m_Function4 == null)
		{
			UnityEngine.Debug.Log("Function4 is null!");
		}
		// Parent of four of the five checkboxes bound at the end of this method.
		m_Guild_CheckPage = (FindUIObject("Guild_CheckPage") as Game.UI.UICommon.IXUIGroup);
		if (m_Guild_CheckPage == null)
		{
			UnityEngine.Debug.Log("Guild_CheckPage is null!");
		}
		m_Function2 = (FindUIObject("Function2") as Game.UI.UICommon.IXUIGroup);
		if (m_Function2 == null)
		{
			UnityEngine.Debug.Log("Function2 is null!");
		}
		// The path runs through Button1_Exit, so this label is the button's own text. If the
		// button node is renamed in the hierarchy, both this path and the button's path have to
		// change.
		m_Label_Exit = (FindUIObject("Function1/Group_Button/Button1_Exit/Label_Exit") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Exit == null)
		{
			UnityEngine.Debug.Log("Label_Exit is null!");
		}
		// The two notice labels come from sibling nodes Group_Other1 and Group_Other2 under
		// Function1 and are bound separately, six lookups apart.
		m_Label_Notice1 = (FindUIObject("Function1/Group_Other1/Label_Notice1") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Notice1 == null)
		{
			UnityEngine.Debug.Log("Label_Notice1 is null!");
		}
		// The seven numbered labels all sit under Function1/Group_Clause/List_GuildRight and
		// differ only in the final path segment. For example, "Label4_Level" yields m_Label4_Level
		// and logs "Label4_Level is null!" on a miss.
		m_Label1_Name = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label1_Name") as Game.UI.UICommon.IXUILabel);
		if (m_Label1_Name == null)
		{
			UnityEngine.Debug.Log("Label1_Name is null!");
		}
		m_Label2_Id = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label2_Id") as Game.UI.UICommon.IXUILabel);
		if (m_Label2_Id == null)
		{
			UnityEngine.Debug.Log("Label2_Id is null!");
		}
		m_Label3_Rank = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label3_Rank") as Game.UI.UICommon.IXUILabel);
		if (m_Label3_Rank == null)
		{
			UnityEngine.Debug.Log("Label3_Rank is null!");
		}
		m_Label4_Level = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label4_Level") as Game.UI.UICommon.IXUILabel);
		if (m_Label4_Level == null)
		{
			UnityEngine.Debug.Log("Label4_Level is null!");
		}
		m_Label5_Master = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label5_Master") as Game.UI.UICommon.IXUILabel);
		if (m_Label5_Master == null)
		{
			UnityEngine.Debug.Log("Label5_Master is null!");
		}
		m_Label6_Money = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label6_Money") as Game.UI.UICommon.IXUILabel);
		if (m_Label6_Money == null)
		{
			UnityEngine.Debug.Log("Label6_Money is null!");
		}
		m_Label7_Member = (FindUIObject("Function1/Group_Clause/List_GuildRight/Label7_Member") as Game.UI.UICommon.IXUILabel);
		if (m_Label7_Member == null)
		{
			UnityEngine.Debug.Log("Label7_Member is null!");
		}
		m_Label_Notice2 = (FindUIObject("Function1/Group_Other2/Label_Notice2") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Notice2 == null)
		{
			UnityEngine.Debug.Log("Label_Notice2 is null!");
		}
		// Two header labels under Function3/Group_LabelTitle.
		m_Label_Function_Level = (FindUIObject("Function3/Group_LabelTitle/Label_Function_Level") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Function_Level == null)
		{
			UnityEngine.Debug.Log("Label_Function_Level is null!");
		}
		m_Label_Function_Money = (FindUIObject("Function3/Group_LabelTitle/Label_Function_Money") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Function_Money == null)
		{
			UnityEngine.Debug.Log("Label_Function_Money is null!");
		}
		// Nested inside the Button1_GDonate path, so it is the donate button's own text rather
		// than a standalone label.
		m_Label_GDonate = (FindUIObject("Function3/Group_Button2/Button1_GDonate/Label_GDonate") as Game.UI.UICommon.IXUILabel);
		if (m_Label_GDonate == null)
		{
			UnityEngine.Debug.Log("Label_GDonate is null!");
		}
		// Completes the Function2/Group_Page trio with the two paging buttons.
		m_Label_Page = (FindUIObject("Function2/Group_Page/Label_Page") as Game.UI.UICommon.IXUILabel);
		if (m_Label_Page == null)
		{
			UnityEngine.Debug.Log("Label_Page is null!");
		}
		// A child of the Button2_Apply path in Function1/Group_Button, the only sprite outside
		// Function2.
		m_Sprite_New = (FindUIObject("Function1/Group_Button/Button2_Apply/Sprite_New") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_New == null)
		{
			UnityEngine.Debug.Log("Sprite_New is null!");
		}
		// Each of these five sprites is the child of the Function2 button with the matching stem:
		// Button_Level holds Sprite_LevelUp, Button_Pro holds Sprite_ProUp, and so on to
		// Button_Contribute holding Sprite_ContributeUp.
		m_Sprite_LevelUp = (FindUIObject("Function2/Button_Level/Sprite_LevelUp") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_LevelUp == null)
		{
			UnityEngine.Debug.Log("Sprite_LevelUp is null!");
		}
		m_Sprite_ProUp = (FindUIObject("Function2/Button_Pro/Sprite_ProUp") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_ProUp == null)
		{
			UnityEngine.Debug.Log("Sprite_ProUp is null!");
		}
		m_Sprite_OfficialUp = (FindUIObject("Function2/Button_Official/Sprite_OfficialUp") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_OfficialUp == null)
		{
			UnityEngine.Debug.Log("Sprite_OfficialUp is null!");
		}
		m_Sprite_PowerUp = (FindUIObject("Function2/Button_Power/Sprite_PowerUp") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_PowerUp == null)
		{
			UnityEngine.Debug.Log("Sprite_PowerUp is null!");
		}
		m_Sprite_ContributeUp = (FindUIObject("Function2/Button_Contribute/Sprite_ContributeUp") as Game.UI.UICommon.IXUISprite);
		if (m_Sprite_ContributeUp == null)
		{
			UnityEngine.Debug.Log("Sprite_ContributeUp is null!");
		}
		// Cast to IXUIInput. If the node exists but carries a different control type, the cast
		// still gives null and the same message is logged as for a missing node.
		m_Input_Other_Sp = (FindUIObject("Function1/Group_Panel/Input_Other_Sp") as Game.UI.UICommon.IXUIInput);
		if (m_Input_Other_Sp == null)
		{
			UnityEngine.Debug.Log("Input_Other_Sp is null!");
		}
		// Each list is reached through its FunctionN group and a Group_ClauseN child; the digit
		// pairs are 3-3, 4-4 and 2-2.
		m_List_GuildFunction = (FindUIObject("Function3/Group_Clause3/List_GuildFunction") as Game.UI.UICommon.IXUIList);
		if (m_List_GuildFunction == null)
		{
			UnityEngine.Debug.Log("List_GuildFunction is null!");
		}
		m_List_GuildPlayingMethod = (FindUIObject("Function4/Group_Clause4/List_GuildPlayingMethod") as Game.UI.UICommon.IXUIList);
		if (m_List_GuildPlayingMethod == null)
		{
			UnityEngine.Debug.Log("List_GuildPlayingMethod is null!");
		}
		m_List_GuildMember = (FindUIObject("Function2/Group_Clause2/List_GuildMember") as Game.UI.UICommon.IXUIList);
		if (m_List_GuildMember == null)
		{
			UnityEngine.Debug.Log("List_GuildMember is null!");
		}
		// Four checkboxes under Guild_CheckPage, named Info, Member, Function and Play.
		m_Checkbox_Info = (FindUIObject("Guild_CheckPage/Checkbox_Info") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_Info == null)
		{
			UnityEngine.Debug.Log("Checkbox_Info is null!");
		}
		m_Checkbox_Member = (FindUIObject("Guild_CheckPage/Checkbox_Member") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_Member == null)
		{
			UnityEngine.Debug.Log("Checkbox_Member is null!");
		}
		m_Checkbox_Function = (FindUIObject("Guild_CheckPage/Checkbox_Function") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_Function == null)
		{
			UnityEngine.Debug.Log("Checkbox_Function is null!");
		}
		m_Checkbox_Play = (FindUIObject("Guild_CheckPage/Checkbox_Play") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_Play == null)
		{
			UnityEngine.Debug.Log("Checkbox_Play is null!");
		}
		// Bound from Function2 rather than Guild_CheckPage, so it moves with the Function2 subtree
		// and not with the four checkboxes above.
		m_Checkbox_OnLineMember = (FindUIObject("Function2/Checkbox_OnLineMember") as Game.UI.UICommon.IXUICheckBox);
		if (m_Checkbox_OnLineMember == null)
		{
			UnityEngine.Debug.Log("Checkbox_OnLineMember is null!");
		}
		// The flag is read once, after every field has been assigned. With it off, a missing
		// control leaves only the info log and a null field. With it on, a missing
		// "Function2/Button_Pro", for example, logs "Button_Pro is null!" here and then a warning
		// naming Button_Pro from HandleNullException, and the field ends up holding whatever the
		// UIManager returns for "XUIButton".
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException() {
		// Each block follows the same pattern: test the field, log a warning tagged "DlgGuildMain"
		// with the leaf name, then request a component by the type name that matches the field's
		// interface.
		if (m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Close------ is null. ");
			// The result goes through an `as` cast. If the UIManager returns nothing, or an object
			// that does not implement IXUIButton, the field stays null even though the warning has
			// already been logged, and a later call to this method would warn about it again.
			m_Button_Close = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Modify1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Modify1------ is null. ");
			m_Button_Modify1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Modify2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Modify2------ is null. ");
			m_Button_Modify2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button1_Exit == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button1_Exit------ is null. ");
			m_Button1_Exit = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button2_Apply == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button2_Apply------ is null. ");
			m_Button2_Apply = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button3_Rank == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button3_Rank------ is null. ");
			m_Button3_Rank = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button4_Log == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button4_Log------ is null. ");
			m_Button4_Log = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Canel_Sp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Canel_Sp------ is null. ");
			m_Button_Canel_Sp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_SetUp_Sp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_SetUp_Sp------ is null. ");
			m_Button_SetUp_Sp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_GLevelUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_GLevelUp------ is null. ");
			m_Button_GLevelUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button1_GDonate == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button1_GDonate------ is null. ");
			m_Button1_GDonate = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button2_GSkill == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button2_GSkill------ is null. ");
			m_Button2_GSkill = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button3_GShop == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button3_GShop------ is null. ");
			m_Button3_GShop = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button4_GWelfare == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button4_GWelfare------ is null. ");
			m_Button4_GWelfare = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_GWage == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_GWage------ is null. ");
			m_Button_GWage = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Join == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Join------ is null. ");
			m_Button_Join = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Left == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Left------ is null. ");
			m_Button_Left = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Right == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Right------ is null. ");
			m_Button_Right = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Level == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Level------ is null. ");
			m_Button_Level = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Pro == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Pro------ is null. ");
			m_Button_Pro = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Official == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Official------ is null. ");
			m_Button_Official = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Power == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Power------ is null. ");
			m_Button_Power = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if (m_Button_Contribute == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Button_Contribute------ is null. ");
			m_Button_Contribute = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		// Group fields switch to the "XUIGroup" type name. The string passed must match the
		// interface the result is cast to, or the cast discards the result.
		if (m_Function1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Function1------ is null. ");
			m_Function1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Group_Panel == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Group_Panel------ is null. ");
			m_Group_Panel = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Function3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Function3------ is null. ");
			m_Function3 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Function4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Function4------ is null. ");
			m_Function4 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Guild_CheckPage == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Guild_CheckPage------ is null. ");
			m_Guild_CheckPage = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		if (m_Function2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Function2------ is null. ");
			m_Function2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup);
		}
		// Label fields request "XUILabel". The warning names the leaf, such as Label_Exit, not the
		// button path the label was looked up under.
		if (m_Label_Exit == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Exit------ is null. ");
			m_Label_Exit = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Notice1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Notice1------ is null. ");
			m_Label_Notice1 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		// The seven list labels are checked one by one; if the whole List_GuildRight node is
		// absent, this produces seven warnings and seven separate requests.
		if (m_Label1_Name == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label1_Name------ is null. ");
			m_Label1_Name = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label2_Id == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label2_Id------ is null. ");
			m_Label2_Id = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label3_Rank == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label3_Rank------ is null. ");
			m_Label3_Rank = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label4_Level == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label4_Level------ is null. ");
			m_Label4_Level = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label5_Master == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label5_Master------ is null. ");
			m_Label5_Master = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label6_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label6_Money------ is null. ");
			m_Label6_Money = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label7_Member == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label7_Member------ is null. ");
			m_Label7_Member = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Notice2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Notice2------ is null. ");
			m_Label_Notice2 = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Function_Level == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Function_Level------ is null. ");
			m_Label_Function_Level = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_Function_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Function_Money------ is null. ");
			m_Label_Function_Money = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if (m_Label_GDonate == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_GDonate------ is null. ");
			m_Label_GDonate = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		// Label_Page is the last label; the type name changes to "XUISprite" in the next block.
		if (m_Label_Page == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Label_Page------ is null. ");
			m_Label_Page = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		// Sprite fields request "XUISprite". A missing sprite is backfilled even when its parent
		// button was found, because each field is judged on its own.
		if (m_Sprite_New == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_New------ is null. ");
			m_Sprite_New = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_LevelUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_LevelUp------ is null. ");
			m_Sprite_LevelUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_ProUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_ProUp------ is null. ");
			m_Sprite_ProUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_OfficialUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_OfficialUp------ is null. ");
			m_Sprite_OfficialUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_PowerUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_PowerUp------ is null. ");
			m_Sprite_PowerUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		if (m_Sprite_ContributeUp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Sprite_ContributeUp------ is null. ");
			m_Sprite_ContributeUp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite);
		}
		// The single input field requests "XUIInput".
		if (m_Input_Other_Sp == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Input_Other_Sp------ is null. ");
			m_Input_Other_Sp = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		// The three list fields request "XUIList" and are checked in the same Function3,
		// Function4, Function2 order used in Init.
		if (m_List_GuildFunction == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : List_GuildFunction------ is null. ");
			m_List_GuildFunction = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_List_GuildPlayingMethod == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : List_GuildPlayingMethod------ is null. ");
			m_List_GuildPlayingMethod = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		if (m_List_GuildMember == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : List_GuildMember------ is null. ");
			m_List_GuildMember = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList);
		}
		// Checkbox fields request "XUICheckBox"; the casing of the type name matches the interface
		// name IXUICheckBox.
		if (m_Checkbox_Info == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Checkbox_Info------ is null. ");
			m_Checkbox_Info = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
		if (m_Checkbox_Member == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Checkbox_Member------ is null. ");
			m_Checkbox_Member = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
		if (m_Checkbox_Function == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Checkbox_Function------ is null. ");
			m_Checkbox_Function = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
		if (m_Checkbox_Play == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Checkbox_Play------ is null. ");
			m_Checkbox_Play = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
		// Last check; after it returns, every field is non-null unless the UIManager gave no
		// usable component for that type name.
		if (m_Checkbox_OnLineMember == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMain : Checkbox_OnLineMember------ is null. ");
			m_Checkbox_OnLineMember = (Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
		}
	}
}
