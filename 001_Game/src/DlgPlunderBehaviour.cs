/*
 * Looks up each control of the raid dialog by its path under the panel, casts it to the expected
 * UI interface and stores it in a public field. Init must run first: it calls the base
 * initialisation, then performs every lookup in a fixed sequence and logs each one that comes back
 * null. Only after all lookups, and only when the UI manager's protection flag is set,
 * HandleNullException walks the same fields again. For each field still null, it warns and fills
 * the field with whatever the UI manager returns for the matching type name. The fields are the
 * only state the two methods share.
 */
using UnityEngine;
using Game.UI.UICommon;

/// <summary>
/// Holds references to the dialog's widgets and adds no behaviour beyond filling them, so code that
/// drives the screen reads these fields after Init has run. Every field is null until Init assigns
/// it.
/// </summary>
public class DlgPlunderBehaviour : XUIPanel
{
	/// <summary>
	/// Buttons, grouped by where they sit: window controls at the panel root, actions under
	/// Group_Plunder, and numbered slots 01 to 03 under the invitation, treasure and defend groups.
	/// The path used in Init, not the field order, decides which scene object each one binds to.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Rule;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Explore;
	public IXUIButton m_Button_Plunder;
	public IXUIButton m_Button_Unite;
	public IXUIButton m_Button_Defensive;
	public IXUIButton m_Button_Invitation01;
	public IXUIButton m_Button_Invitation02;
	public IXUIButton m_Button_Invitation03;
	public IXUIButton m_Button_Treasure01;
	public IXUIButton m_Button_Treasure02;
	public IXUIButton m_Button_Treasure03;
	public IXUIButton m_Button_Search;
	public IXUIButton m_Button_Defend01;
	public IXUIButton m_Button_Defend02;
	public IXUIButton m_Button_Defend03;
	/// <summary>
	/// Text labels. Several live inside a button's subtree, so the button's path is a prefix of the
	/// label's path; renaming or moving that button in the scene breaks both lookups at once.
	/// </summary>
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_Explore;
	public IXUILabel m_Label_ExploreEndurance;
	public IXUILabel m_Label_Plunder;
	public IXUILabel m_Label_PlunderMoney;
	public IXUILabel m_Label_Endurance;
	public IXUILabel m_Label_InvitationNum;
	public IXUILabel m_Label_InvitationAward;
	public IXUILabel m_Label_InvitationTime;
	public IXUILabel m_Label_Tip;
	public IXUILabel m_Label_Invitation01;
	public IXUILabel m_Label_Invitation02;
	public IXUILabel m_Label_Invitation03;
	public IXUILabel m_Label_DefensiveMoney;
	public IXUILabel m_Label_TreasureNum;
	public IXUILabel m_Label_PlunderTreasureTime;
	public IXUILabel m_Label_DefendAward;
	public IXUILabel m_Label_DefendTime;
	public IXUILabel m_Label_DefendTip;
	public IXUILabel m_Label_Defend01;
	public IXUILabel m_Label_Defend02;
	public IXUILabel m_Label_Defend03;
	/// <summary>
	/// The single list control on the panel, looked up at the root with no parent group in its
	/// path.
	/// </summary>
	public IXUIList m_List_Type;
	/// <summary>
	/// Container groups. Group_Plunder, Group_PlunderInvitation, Group_PlunderTreasure and
	/// Group_PlunderDefend are the four sub-panels whose names prefix almost every other path; the
	/// numbered groups sit one level inside their matching numbered button.
	/// </summary>
	public IXUIGroup m_Group_Back;
	public IXUIGroup m_Group_Plunder;
	public IXUIGroup m_Group_PlunderInvitation;
	public IXUIGroup m_Group_Invitation01;
	public IXUIGroup m_Group_Invitation02;
	public IXUIGroup m_Group_Invitation03;
	public IXUIGroup m_Group_PlunderTreasure;
	public IXUIGroup m_Group_PlunderDefend;
	public IXUIGroup m_Group_Defend01;
	public IXUIGroup m_Group_Defend02;
	public IXUIGroup m_Group_Defend03;
	/// <summary>
	/// Sprites for reward and treasure art. The numbered Treasure sprites are spread over the
	/// Group_Frame nodes of three different sub-panels, so the number in the name does not tell
	/// which sub-panel holds them; the path in Init does.
	/// </summary>
	public IXUISprite m_Sprite_Defensive;
	public IXUISprite m_Sprite_GoldAward;
	public IXUISprite m_Sprite_GoldAward01;
	public IXUISprite m_Sprite_GemAward;
	public IXUISprite m_Sprite_GemAward01;
	public IXUISprite m_Sprite_Treasure01;
	public IXUISprite m_Sprite_Treasure02;
	public IXUISprite m_Sprite_GoldTreasure;
	public IXUISprite m_Sprite_GemTreasure;
	public IXUISprite m_Sprite_GoldDefendAward;
	public IXUISprite m_Sprite_GoldDefendAward01;
	public IXUISprite m_Sprite_GemDefendAward;
	public IXUISprite m_Sprite_GemDefendAward01;
	public IXUISprite m_Sprite_Treasure03;
	/// <summary>
	/// Picture widgets for the nine numbered slots, each reached through a Group_Scale node inside
	/// its slot button.
	/// </summary>
	public IXUIPicture m_Texture_Invitation01;
	public IXUIPicture m_Texture_Invitation02;
	public IXUIPicture m_Texture_Invitation03;
	public IXUIPicture m_Texture_Treasure01;
	public IXUIPicture m_Texture_Treasure02;
	public IXUIPicture m_Texture_Treasure03;
	public IXUIPicture m_Texture_Defend01;
	public IXUIPicture m_Texture_Defend02;
	public IXUIPicture m_Texture_Defend03;
	/// <summary>
	/// Binds every field in one pass and never stops early on a missing control. Each miss is
	/// logged and the remaining lookups carry on, so one broken path leaves only its own field
	/// null.
	/// </summary>
	public override void Init()
	{
		// The base initialisation runs ahead of every FindUIObject call, so all lookups happen on
		// a panel the base class has already initialised.
		base.Init();
		// The as cast turns a found object of the wrong kind into null, so the check that follows
		// cannot tell a missing object from one of the wrong type; both produce the same log line.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		// Worked case: if Button_Close is absent, this logs "Button_Close is null!" and the field
		// stays null. With protection off it stays null unless HandleNullException is called
		// later, and any member call on it throws a NullReferenceException.
		if ( m_Button_Close == null ) 
		{ 
			Debug.Log( "Button_Close is null!");
		}
		// Button_Rule is the only control looked up under Group_Show; no other field uses that
		// node in its path.
		m_Button_Rule = FindUIObject("Group_Show/Button_Rule") as IXUIButton;
		if ( m_Button_Rule == null ) 
		{ 
			Debug.Log( "Button_Rule is null!");
		}
		// Right and Left sit at the panel root beside Button_Close, so their paths carry no group
		// prefix.
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if ( m_Button_Right == null ) 
		{ 
			Debug.Log( "Button_Right is null!");
		}
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if ( m_Button_Left == null ) 
		{ 
			Debug.Log( "Button_Left is null!");
		}
		// The four action buttons share the Group_Plunder prefix, which is also bound on its own
		// to m_Group_Plunder further down. Renaming that group in the scene nulls all four
		// buttons, together with the labels and sprite nested in them.
		m_Button_Explore = FindUIObject("Group_Plunder/Button_Explore") as IXUIButton;
		if ( m_Button_Explore == null ) 
		{ 
			Debug.Log( "Button_Explore is null!");
		}
		m_Button_Plunder = FindUIObject("Group_Plunder/Button_Plunder") as IXUIButton;
		if ( m_Button_Plunder == null ) 
		{ 
			Debug.Log( "Button_Plunder is null!");
		}
		m_Button_Unite = FindUIObject("Group_Plunder/Button_Unite") as IXUIButton;
		if ( m_Button_Unite == null ) 
		{ 
			Debug.Log( "Button_Unite is null!");
		}
		m_Button_Defensive = FindUIObject("Group_Plunder/Button_Defensive") as IXUIButton;
		if ( m_Button_Defensive == null ) 
		{ 
			Debug.Log( "Button_Defensive is null!");
		}
		// The three invitation slots differ only in their two-digit suffix. Each slot's button
		// path is the root of that slot's group, label and picture lookups below, so the suffix
		// must match across all four lookups for one slot.
		m_Button_Invitation01 = FindUIObject("Group_PlunderInvitation/Button_Invitation01") as IXUIButton;
		if ( m_Button_Invitation01 == null ) 
		{ 
			Debug.Log( "Button_Invitation01 is null!");
		}
		m_Button_Invitation02 = FindUIObject("Group_PlunderInvitation/Button_Invitation02") as IXUIButton;
		if ( m_Button_Invitation02 == null ) 
		{ 
			Debug.Log( "Button_Invitation02 is null!");
		}
		m_Button_Invitation03 = FindUIObject("Group_PlunderInvitation/Button_Invitation03") as IXUIButton;
		if ( m_Button_Invitation03 == null ) 
		{ 
			Debug.Log( "Button_Invitation03 is null!");
		}
		// Treasure slots follow the same numbered pattern under Group_PlunderTreasure, which also
		// holds Button_Search.
		m_Button_Treasure01 = FindUIObject("Group_PlunderTreasure/Button_Treasure01") as IXUIButton;
		if ( m_Button_Treasure01 == null ) 
		{ 
			Debug.Log( "Button_Treasure01 is null!");
		}
		m_Button_Treasure02 = FindUIObject("Group_PlunderTreasure/Button_Treasure02") as IXUIButton;
		if ( m_Button_Treasure02 == null ) 
		{ 
			Debug.Log( "Button_Treasure02 is null!");
		}
		m_Button_Treasure03 = FindUIObject("Group_PlunderTreasure/Button_Treasure03") as IXUIButton;
		if ( m_Button_Treasure03 == null ) 
		{ 
			Debug.Log( "Button_Treasure03 is null!");
		}
		// Button_Search contains Label_DefensiveMoney, which is bound later under this same path.
		m_Button_Search = FindUIObject("Group_PlunderTreasure/Button_Search") as IXUIButton;
		if ( m_Button_Search == null ) 
		{ 
			Debug.Log( "Button_Search is null!");
		}
		// Defend slots mirror the invitation slots: the button, then Group_DefendNN and
		// Label_DefendNN inside it, plus a picture under Group_Scale.
		m_Button_Defend01 = FindUIObject("Group_PlunderDefend/Button_Defend01") as IXUIButton;
		if ( m_Button_Defend01 == null ) 
		{ 
			Debug.Log( "Button_Defend01 is null!");
		}
		m_Button_Defend02 = FindUIObject("Group_PlunderDefend/Button_Defend02") as IXUIButton;
		if ( m_Button_Defend02 == null ) 
		{ 
			Debug.Log( "Button_Defend02 is null!");
		}
		m_Button_Defend03 = FindUIObject("Group_PlunderDefend/Button_Defend03") as IXUIButton;
		if ( m_Button_Defend03 == null ) 
		{ 
			Debug.Log( "Button_Defend03 is null!");
		}
		// Label_Title is reached through the root's Group_Frame. Some sub-panels have a
		// Group_Frame of their own, so only the full path, not the node name, keeps these apart.
		m_Label_Title = FindUIObject("Group_Frame/Label_Title") as IXUILabel;
		if ( m_Label_Title == null ) 
		{ 
			Debug.Log( "Label_Title is null!");
		}
		// Explore has two labels nested in its button, one for its text and one for the endurance
		// value. They are found by separate paths with the same prefix.
		m_Label_Explore = FindUIObject("Group_Plunder/Button_Explore/Label_Explore") as IXUILabel;
		if ( m_Label_Explore == null ) 
		{ 
			Debug.Log( "Label_Explore is null!");
		}
		m_Label_ExploreEndurance = FindUIObject("Group_Plunder/Button_Explore/Label_ExploreEndurance") as IXUILabel;
		if ( m_Label_ExploreEndurance == null ) 
		{ 
			Debug.Log( "Label_ExploreEndurance is null!");
		}
		m_Label_Plunder = FindUIObject("Group_Plunder/Button_Plunder/Label_Plunder") as IXUILabel;
		if ( m_Label_Plunder == null ) 
		{ 
			Debug.Log( "Label_Plunder is null!");
		}
		// Plunder likewise carries a text label and a money label inside its button.
		m_Label_PlunderMoney = FindUIObject("Group_Plunder/Button_Plunder/Label_PlunderMoney") as IXUILabel;
		if ( m_Label_PlunderMoney == null ) 
		{ 
			Debug.Log( "Label_PlunderMoney is null!");
		}
		// Label_Endurance and Label_InvitationNum sit directly in Group_Plunder, not inside any
		// button.
		m_Label_Endurance = FindUIObject("Group_Plunder/Label_Endurance") as IXUILabel;
		if ( m_Label_Endurance == null ) 
		{ 
			Debug.Log( "Label_Endurance is null!");
		}
		m_Label_InvitationNum = FindUIObject("Group_Plunder/Label_InvitationNum") as IXUILabel;
		if ( m_Label_InvitationNum == null ) 
		{ 
			Debug.Log( "Label_InvitationNum is null!");
		}
		// The invitation sub-panel keeps its award, time and tip text in Group_Message. The
		// treasure and defend sub-panels repeat the Group_Message layout with their own labels and
		// sprites.
		m_Label_InvitationAward = FindUIObject("Group_PlunderInvitation/Group_Message/Label_InvitationAward") as IXUILabel;
		if ( m_Label_InvitationAward == null ) 
		{ 
			Debug.Log( "Label_InvitationAward is null!");
		}
		m_Label_InvitationTime = FindUIObject("Group_PlunderInvitation/Group_Message/Label_InvitationTime") as IXUILabel;
		if ( m_Label_InvitationTime == null ) 
		{ 
			Debug.Log( "Label_InvitationTime is null!");
		}
		m_Label_Tip = FindUIObject("Group_PlunderInvitation/Group_Message/Label_Tip") as IXUILabel;
		if ( m_Label_Tip == null ) 
		{ 
			Debug.Log( "Label_Tip is null!");
		}
		// The deepest label paths run sub-panel, slot button, slot group, label. For slot 01 that
		// is four segments, and a rename at any of those levels nulls this label.
		m_Label_Invitation01 = FindUIObject("Group_PlunderInvitation/Button_Invitation01/Group_Invitation01/Label_Invitation01") as IXUILabel;
		if ( m_Label_Invitation01 == null ) 
		{ 
			Debug.Log( "Label_Invitation01 is null!");
		}
		m_Label_Invitation02 = FindUIObject("Group_PlunderInvitation/Button_Invitation02/Group_Invitation02/Label_Invitation02") as IXUILabel;
		if ( m_Label_Invitation02 == null ) 
		{ 
			Debug.Log( "Label_Invitation02 is null!");
		}
		m_Label_Invitation03 = FindUIObject("Group_PlunderInvitation/Button_Invitation03/Group_Invitation03/Label_Invitation03") as IXUILabel;
		if ( m_Label_Invitation03 == null ) 
		{ 
			Debug.Log( "Label_Invitation03 is null!");
		}
		// Despite its name, Label_DefensiveMoney is bound inside the treasure sub-panel's
		// Button_Search, not inside Button_Defensive.
		m_Label_DefensiveMoney = FindUIObject("Group_PlunderTreasure/Button_Search/Label_DefensiveMoney") as IXUILabel;
		if ( m_Label_DefensiveMoney == null ) 
		{ 
			Debug.Log( "Label_DefensiveMoney is null!");
		}
		// TreasureNum and PlunderTreasureTime both come from the treasure sub-panel's
		// Group_Message.
		m_Label_TreasureNum = FindUIObject("Group_PlunderTreasure/Group_Message/Label_TreasureNum") as IXUILabel;
		if ( m_Label_TreasureNum == null ) 
		{ 
			Debug.Log( "Label_TreasureNum is null!");
		}
		m_Label_PlunderTreasureTime = FindUIObject("Group_PlunderTreasure/Group_Message/Label_PlunderTreasureTime") as IXUILabel;
		if ( m_Label_PlunderTreasureTime == null ) 
		{ 
			Debug.Log( "Label_PlunderTreasureTime is null!");
		}
		// Defend award, time and tip come from the defend sub-panel's Group_Message.
		m_Label_DefendAward = FindUIObject("Group_PlunderDefend/Group_Message/Label_DefendAward") as IXUILabel;
		if ( m_Label_DefendAward == null ) 
		{ 
			Debug.Log( "Label_DefendAward is null!");
		}
		m_Label_DefendTime = FindUIObject("Group_PlunderDefend/Group_Message/Label_DefendTime") as IXUILabel;
		if ( m_Label_DefendTime == null ) 
		{ 
			Debug.Log( "Label_DefendTime is null!");
		}
		m_Label_DefendTip = FindUIObject("Group_PlunderDefend/Group_Message/Label_DefendTip") as IXUILabel;
		if ( m_Label_DefendTip == null ) 
		{ 
			Debug.Log( "Label_DefendTip is null!");
		}
		// Defend slot labels use the same four-segment nesting as the invitation slot labels.
		m_Label_Defend01 = FindUIObject("Group_PlunderDefend/Button_Defend01/Group_Defend01/Label_Defend01") as IXUILabel;
		if ( m_Label_Defend01 == null ) 
		{ 
			Debug.Log( "Label_Defend01 is null!");
		}
		m_Label_Defend02 = FindUIObject("Group_PlunderDefend/Button_Defend02/Group_Defend02/Label_Defend02") as IXUILabel;
		if ( m_Label_Defend02 == null ) 
		{ 
			Debug.Log( "Label_Defend02 is null!");
		}
		m_Label_Defend03 = FindUIObject("Group_PlunderDefend/Button_Defend03/Group_Defend03/Label_Defend03") as IXUILabel;
		if ( m_Label_Defend03 == null ) 
		{ 
			Debug.Log( "Label_Defend03 is null!");
		}
		// List_Type is the only IXUIList field, so it is the only lookup cast to that interface.
		m_List_Type = FindUIObject("List_Type") as IXUIList;
		if ( m_List_Type == null ) 
		{ 
			Debug.Log( "List_Type is null!");
		}
		// Group_Back is looked up at the root, and no other lookup uses it as a path prefix.
		m_Group_Back = FindUIObject("Group_Back") as IXUIGroup;
		if ( m_Group_Back == null ) 
		{ 
			Debug.Log( "Group_Back is null!");
		}
		// Sub-panel groups are bound separately from their children. A child's lookup does not
		// read this field; it only needs the group node to exist under the same name in the scene.
		m_Group_Plunder = FindUIObject("Group_Plunder") as IXUIGroup;
		if ( m_Group_Plunder == null ) 
		{ 
			Debug.Log( "Group_Plunder is null!");
		}
		m_Group_PlunderInvitation = FindUIObject("Group_PlunderInvitation") as IXUIGroup;
		if ( m_Group_PlunderInvitation == null ) 
		{ 
			Debug.Log( "Group_PlunderInvitation is null!");
		}
		// Group_Invitation01 is the same node that Label_Invitation01's path passes through, so
		// both fields bind into one subtree.
		m_Group_Invitation01 = FindUIObject("Group_PlunderInvitation/Button_Invitation01/Group_Invitation01") as IXUIGroup;
		if ( m_Group_Invitation01 == null ) 
		{ 
			Debug.Log( "Group_Invitation01 is null!");
		}
		m_Group_Invitation02 = FindUIObject("Group_PlunderInvitation/Button_Invitation02/Group_Invitation02") as IXUIGroup;
		if ( m_Group_Invitation02 == null ) 
		{ 
			Debug.Log( "Group_Invitation02 is null!");
		}
		m_Group_Invitation03 = FindUIObject("Group_PlunderInvitation/Button_Invitation03/Group_Invitation03") as IXUIGroup;
		if ( m_Group_Invitation03 == null ) 
		{ 
			Debug.Log( "Group_Invitation03 is null!");
		}
		// The treasure sub-panel has no numbered group fields; only the invitation and defend
		// sub-panels do.
		m_Group_PlunderTreasure = FindUIObject("Group_PlunderTreasure") as IXUIGroup;
		if ( m_Group_PlunderTreasure == null ) 
		{ 
			Debug.Log( "Group_PlunderTreasure is null!");
		}
		m_Group_PlunderDefend = FindUIObject("Group_PlunderDefend") as IXUIGroup;
		if ( m_Group_PlunderDefend == null ) 
		{ 
			Debug.Log( "Group_PlunderDefend is null!");
		}
		// Defend slot groups, each one inside its own numbered slot button.
		m_Group_Defend01 = FindUIObject("Group_PlunderDefend/Button_Defend01/Group_Defend01") as IXUIGroup;
		if ( m_Group_Defend01 == null ) 
		{ 
			Debug.Log( "Group_Defend01 is null!");
		}
		m_Group_Defend02 = FindUIObject("Group_PlunderDefend/Button_Defend02/Group_Defend02") as IXUIGroup;
		if ( m_Group_Defend02 == null ) 
		{ 
			Debug.Log( "Group_Defend02 is null!");
		}
		m_Group_Defend03 = FindUIObject("Group_PlunderDefend/Button_Defend03/Group_Defend03") as IXUIGroup;
		if ( m_Group_Defend03 == null ) 
		{ 
			Debug.Log( "Group_Defend03 is null!");
		}
		// Sprite_Defensive is the only sprite nested inside an action button.
		m_Sprite_Defensive = FindUIObject("Group_Plunder/Button_Defensive/Sprite_Defensive") as IXUISprite;
		if ( m_Sprite_Defensive == null ) 
		{ 
			Debug.Log( "Sprite_Defensive is null!");
		}
		// Gold and gem award sprites come in plain and 01 forms, all four in the invitation
		// Group_Message. The defend sub-panel repeats that set of four.
		m_Sprite_GoldAward = FindUIObject("Group_PlunderInvitation/Group_Message/Sprite_GoldAward") as IXUISprite;
		if ( m_Sprite_GoldAward == null ) 
		{ 
			Debug.Log( "Sprite_GoldAward is null!");
		}
		m_Sprite_GoldAward01 = FindUIObject("Group_PlunderInvitation/Group_Message/Sprite_GoldAward01") as IXUISprite;
		if ( m_Sprite_GoldAward01 == null ) 
		{ 
			Debug.Log( "Sprite_GoldAward01 is null!");
		}
		m_Sprite_GemAward = FindUIObject("Group_PlunderInvitation/Group_Message/Sprite_GemAward") as IXUISprite;
		if ( m_Sprite_GemAward == null ) 
		{ 
			Debug.Log( "Sprite_GemAward is null!");
		}
		m_Sprite_GemAward01 = FindUIObject("Group_PlunderInvitation/Group_Message/Sprite_GemAward01") as IXUISprite;
		if ( m_Sprite_GemAward01 == null ) 
		{ 
			Debug.Log( "Sprite_GemAward01 is null!");
		}
		// Sprite_Treasure01 is bound from the invitation sub-panel's Group_Frame, not from the
		// treasure sub-panel.
		m_Sprite_Treasure01 = FindUIObject("Group_PlunderInvitation/Group_Frame/Sprite_Treasure01") as IXUISprite;
		if ( m_Sprite_Treasure01 == null ) 
		{ 
			Debug.Log( "Sprite_Treasure01 is null!");
		}
		// Sprite_Treasure02 is the only numbered Treasure sprite taken from the treasure sub-panel
		// itself.
		m_Sprite_Treasure02 = FindUIObject("Group_PlunderTreasure/Group_Frame/Sprite_Treasure02") as IXUISprite;
		if ( m_Sprite_Treasure02 == null ) 
		{ 
			Debug.Log( "Sprite_Treasure02 is null!");
		}
		// The treasure Group_Message holds one gold and one gem sprite, without the 01 variants.
		m_Sprite_GoldTreasure = FindUIObject("Group_PlunderTreasure/Group_Message/Sprite_GoldTreasure") as IXUISprite;
		if ( m_Sprite_GoldTreasure == null ) 
		{ 
			Debug.Log( "Sprite_GoldTreasure is null!");
		}
		m_Sprite_GemTreasure = FindUIObject("Group_PlunderTreasure/Group_Message/Sprite_GemTreasure") as IXUISprite;
		if ( m_Sprite_GemTreasure == null ) 
		{ 
			Debug.Log( "Sprite_GemTreasure is null!");
		}
		// Four defend reward sprites, with the same plain and 01 split of gold and gem as the
		// invitation ones.
		m_Sprite_GoldDefendAward = FindUIObject("Group_PlunderDefend/Group_Message/Sprite_GoldDefendAward") as IXUISprite;
		if ( m_Sprite_GoldDefendAward == null ) 
		{ 
			Debug.Log( "Sprite_GoldDefendAward is null!");
		}
		m_Sprite_GoldDefendAward01 = FindUIObject("Group_PlunderDefend/Group_Message/Sprite_GoldDefendAward01") as IXUISprite;
		if ( m_Sprite_GoldDefendAward01 == null ) 
		{ 
			Debug.Log( "Sprite_GoldDefendAward01 is null!");
		}
		m_Sprite_GemDefendAward = FindUIObject("Group_PlunderDefend/Group_Message/Sprite_GemDefendAward") as IXUISprite;
		if ( m_Sprite_GemDefendAward == null ) 
		{ 
			Debug.Log( "Sprite_GemDefendAward is null!");
		}
		m_Sprite_GemDefendAward01 = FindUIObject("Group_PlunderDefend/Group_Message/Sprite_GemDefendAward01") as IXUISprite;
		if ( m_Sprite_GemDefendAward01 == null ) 
		{ 
			Debug.Log( "Sprite_GemDefendAward01 is null!");
		}
		// Sprite_Treasure03 comes from the defend sub-panel's Group_Frame. This completes the
		// spread of the three numbered Treasure sprites over three sub-panels.
		m_Sprite_Treasure03 = FindUIObject("Group_PlunderDefend/Group_Frame/Sprite_Treasure03") as IXUISprite;
		if ( m_Sprite_Treasure03 == null ) 
		{ 
			Debug.Log( "Sprite_Treasure03 is null!");
		}
		// Pictures go through a Group_Scale node inside each slot button. Every slot button has
		// its own Group_Scale, so the button segment is what makes each path unique.
		m_Texture_Invitation01 = FindUIObject("Group_PlunderInvitation/Button_Invitation01/Group_Scale/Texture_Invitation01") as IXUIPicture;
		if ( m_Texture_Invitation01 == null ) 
		{ 
			Debug.Log( "Texture_Invitation01 is null!");
		}
		m_Texture_Invitation02 = FindUIObject("Group_PlunderInvitation/Button_Invitation02/Group_Scale/Texture_Invitation02") as IXUIPicture;
		if ( m_Texture_Invitation02 == null ) 
		{ 
			Debug.Log( "Texture_Invitation02 is null!");
		}
		m_Texture_Invitation03 = FindUIObject("Group_PlunderInvitation/Button_Invitation03/Group_Scale/Texture_Invitation03") as IXUIPicture;
		if ( m_Texture_Invitation03 == null ) 
		{ 
			Debug.Log( "Texture_Invitation03 is null!");
		}
		// Treasure pictures follow the same slot-button and Group_Scale pattern.
		m_Texture_Treasure01 = FindUIObject("Group_PlunderTreasure/Button_Treasure01/Group_Scale/Texture_Treasure01") as IXUIPicture;
		if ( m_Texture_Treasure01 == null ) 
		{ 
			Debug.Log( "Texture_Treasure01 is null!");
		}
		m_Texture_Treasure02 = FindUIObject("Group_PlunderTreasure/Button_Treasure02/Group_Scale/Texture_Treasure02") as IXUIPicture;
		if ( m_Texture_Treasure02 == null ) 
		{ 
			Debug.Log( "Texture_Treasure02 is null!");
		}
		m_Texture_Treasure03 = FindUIObject("Group_PlunderTreasure/Button_Treasure03/Group_Scale/Texture_Treasure03") as IXUIPicture;
		if ( m_Texture_Treasure03 == null ) 
		{ 
			Debug.Log( "Texture_Treasure03 is null!");
		}
		// Defend pictures are the last lookups. Once they finish, every field holds either a scene
		// control or null.
		m_Texture_Defend01 = FindUIObject("Group_PlunderDefend/Button_Defend01/Group_Scale/Texture_Defend01") as IXUIPicture;
		if ( m_Texture_Defend01 == null ) 
		{ 
			Debug.Log( "Texture_Defend01 is null!");
		}
		m_Texture_Defend02 = FindUIObject("Group_PlunderDefend/Button_Defend02/Group_Scale/Texture_Defend02") as IXUIPicture;
		if ( m_Texture_Defend02 == null ) 
		{ 
			Debug.Log( "Texture_Defend02 is null!");
		}
		m_Texture_Defend03 = FindUIObject("Group_PlunderDefend/Button_Defend03/Group_Scale/Texture_Defend03") as IXUIPicture;
		if ( m_Texture_Defend03 == null ) 
		{ 
			Debug.Log( "Texture_Defend03 is null!");
		}
		// The protection check runs once, after every lookup, so HandleNullException sees the
		// final result of all of them. With the flag off, missing controls are only logged and
		// their fields remain null.
		if ( Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled ) 
		{ 
			// Example: if Label_Tip and Texture_Defend02 are both missing, Init has already logged
			// two "is null!" lines. This call then logs two warnings and fills the label from an
			// XUILabel request and the texture from an XUIPicture request; every other field is
			// left as found.
			HandleNullException(); 
		} 
	} 
	
	/// <summary>
	/// Public, and it only touches fields that are still null, so calling it again after Init
	/// leaves already-bound controls alone. Each field is filled from the UI manager's
	/// GetComponent, using the type name that matches the field's interface. The result passes
	/// through an as cast, so a field can still be null if that call returns nothing of the right
	/// kind.
	/// </summary>
	public void HandleNullException()
	{
		// Each block logs a warning naming the dialog and the control. This is a second message on
		// top of the plain log line Init already wrote for the same miss.
		if ( m_Button_Close == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Close------ is null. ");
			// Every button field asks for the same name, XUIButton. Any two missing buttons
			// therefore get the results of identical calls and can end up referring to one shared
			// object.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Rule == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Rule------ is null. ");
			m_Button_Rule = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Right == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Left == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Explore == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Explore------ is null. ");
			m_Button_Explore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Plunder == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Plunder------ is null. ");
			m_Button_Plunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Unite == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Unite------ is null. ");
			m_Button_Unite = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Defensive == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Defensive------ is null. ");
			m_Button_Defensive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Invitation01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Invitation01------ is null. ");
			m_Button_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Invitation02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Invitation02------ is null. ");
			m_Button_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Invitation03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Invitation03------ is null. ");
			m_Button_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Treasure01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Treasure01------ is null. ");
			m_Button_Treasure01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Treasure02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Treasure02------ is null. ");
			m_Button_Treasure02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Treasure03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Treasure03------ is null. ");
			m_Button_Treasure03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Search == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Search------ is null. ");
			m_Button_Search = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Defend01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Defend01------ is null. ");
			m_Button_Defend01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Defend02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Defend02------ is null. ");
			m_Button_Defend02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if ( m_Button_Defend03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Button_Defend03------ is null. ");
			m_Button_Defend03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		// Labels start here. The pattern is unchanged; only the requested name switches to
		// XUILabel and the cast to IXUILabel.
		if ( m_Label_Title == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Title------ is null. ");
			// If the manager returns something that is not an IXUILabel, the cast gives null, and
			// the field stays null even though the warning was logged.
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Explore == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Explore------ is null. ");
			m_Label_Explore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_ExploreEndurance == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_ExploreEndurance------ is null. ");
			m_Label_ExploreEndurance = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Plunder == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Plunder------ is null. ");
			m_Label_Plunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_PlunderMoney == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_PlunderMoney------ is null. ");
			m_Label_PlunderMoney = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Endurance == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Endurance------ is null. ");
			m_Label_Endurance = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InvitationNum == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_InvitationNum------ is null. ");
			m_Label_InvitationNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InvitationAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_InvitationAward------ is null. ");
			m_Label_InvitationAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_InvitationTime == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_InvitationTime------ is null. ");
			m_Label_InvitationTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Tip == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Invitation01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Invitation01------ is null. ");
			m_Label_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Invitation02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Invitation02------ is null. ");
			m_Label_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Invitation03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Invitation03------ is null. ");
			m_Label_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_DefensiveMoney == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_DefensiveMoney------ is null. ");
			m_Label_DefensiveMoney = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_TreasureNum == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_TreasureNum------ is null. ");
			m_Label_TreasureNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_PlunderTreasureTime == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_PlunderTreasureTime------ is null. ");
			m_Label_PlunderTreasureTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_DefendAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_DefendAward------ is null. ");
			m_Label_DefendAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_DefendTime == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_DefendTime------ is null. ");
			m_Label_DefendTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_DefendTip == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_DefendTip------ is null. ");
			m_Label_DefendTip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Defend01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Defend01------ is null. ");
			m_Label_Defend01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Defend02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Defend02------ is null. ");
			m_Label_Defend02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if ( m_Label_Defend03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Label_Defend03------ is null. ");
			m_Label_Defend03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		// The list is the only IXUIList field, so this is the only block that requests XUIList.
		if ( m_List_Type == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : List_Type------ is null. ");
			m_List_Type = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		// Groups request XUIGroup. Each of the eleven group fields is checked independently, so a
		// missing sub-panel and its missing numbered groups each get their own warning.
		if ( m_Group_Back == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Back------ is null. ");
			m_Group_Back = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Plunder == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Plunder------ is null. ");
			m_Group_Plunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_PlunderInvitation == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_PlunderInvitation------ is null. ");
			m_Group_PlunderInvitation = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Invitation01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Invitation01------ is null. ");
			m_Group_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Invitation02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Invitation02------ is null. ");
			m_Group_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Invitation03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Invitation03------ is null. ");
			m_Group_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_PlunderTreasure == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_PlunderTreasure------ is null. ");
			m_Group_PlunderTreasure = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_PlunderDefend == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_PlunderDefend------ is null. ");
			m_Group_PlunderDefend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Defend01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Defend01------ is null. ");
			m_Group_Defend01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Defend02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Defend02------ is null. ");
			m_Group_Defend02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if ( m_Group_Defend03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Group_Defend03------ is null. ");
			m_Group_Defend03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		// Sprites request XUISprite. In each block, the name passed matches the field's interface
		// name without its leading I.
		if ( m_Sprite_Defensive == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_Defensive------ is null. ");
			m_Sprite_Defensive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GoldAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GoldAward------ is null. ");
			m_Sprite_GoldAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GoldAward01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GoldAward01------ is null. ");
			m_Sprite_GoldAward01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GemAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GemAward------ is null. ");
			m_Sprite_GemAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GemAward01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GemAward01------ is null. ");
			m_Sprite_GemAward01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_Treasure01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_Treasure01------ is null. ");
			m_Sprite_Treasure01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_Treasure02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_Treasure02------ is null. ");
			m_Sprite_Treasure02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GoldTreasure == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GoldTreasure------ is null. ");
			m_Sprite_GoldTreasure = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GemTreasure == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GemTreasure------ is null. ");
			m_Sprite_GemTreasure = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GoldDefendAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GoldDefendAward------ is null. ");
			m_Sprite_GoldDefendAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GoldDefendAward01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GoldDefendAward01------ is null. ");
			m_Sprite_GoldDefendAward01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GemDefendAward == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GemDefendAward------ is null. ");
			m_Sprite_GemDefendAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_GemDefendAward01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_GemDefendAward01------ is null. ");
			m_Sprite_GemDefendAward01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if ( m_Sprite_Treasure03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Sprite_Treasure03------ is null. ");
			m_Sprite_Treasure03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		// Pictures pair the requested name XUIPicture with the IXUIPicture cast. This is the last
		// of the five type names used here.
		if ( m_Texture_Invitation01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Invitation01------ is null. ");
			m_Texture_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Invitation02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Invitation02------ is null. ");
			m_Texture_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Invitation03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Invitation03------ is null. ");
			m_Texture_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Treasure01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Treasure01------ is null. ");
			m_Texture_Treasure01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Treasure02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Treasure02------ is null. ");
			m_Texture_Treasure02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Treasure03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Treasure03------ is null. ");
			m_Texture_Treasure03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Defend01 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Defend01------ is null. ");
			m_Texture_Defend01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if ( m_Texture_Defend02 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Defend02------ is null. ");
			m_Texture_Defend02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		// This is the last check. After it returns, a field is null only where the manager call
		// gave nothing that casts to that field's interface.
		if ( m_Texture_Defend03 == null ) 
		{ 
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunder : Texture_Defend03------ is null. ");
			m_Texture_Defend03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
	} 
}
