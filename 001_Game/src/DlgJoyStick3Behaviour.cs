/*
 * Finds every control of the panel by a slash-separated path inside its layout and stores each one
 * in a typed public field that other code reads after Init. Init first calls base.Init. It then
 * does one FindUIObject lookup per field, casts the result with as, and logs the short name of any
 * control that comes back null. Only after all lookups, and only when
 * UIManager.singleton.ProtectionEnabled is true, it calls HandleNullException. That method fills
 * each field still null with a component requested from UIManager.singleton by type name. With
 * protection off, a missing control leaves its field null, so every reader of these fields must
 * allow for null.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.UI;

/// <summary>
/// The fields start null. In the code here they are set only by Init and HandleNullException, so
/// nothing should read them before Init has run. Field order, lookup order in Init and check order
/// in HandleNullException all follow the same sequence. Keeping that sequence when adding a control
/// makes the three lists easy to compare.
/// </summary>
public class DlgJoyStick3Behaviour : XUIPanel
{
	/// <summary>
	/// These groups come from three parts of the layout: the bottom anchor, the top-right anchor
	/// and the chat panel. Each group's path is the prefix of many paths below, so the groups show
	/// where the other controls live.
	/// </summary>
	public IXUIGroup m_Anchor_Bottom;
	public IXUIGroup m_Group_2;
	/// <summary>
	/// The field m_shanguang is bound under Button_SignInWeek, and m_shanguang_GVG under
	/// Button_GVG. The names differ only by suffix but point at different nodes, so keep each name
	/// paired with its own path.
	/// </summary>
	public IXUIGroup m_shanguang;
	public IXUIGroup m_Group_Shortcut;
	public IXUIGroup m_shanguang_GVG;
	/// <summary>
	/// Both chat groups come from Panel_ChatBottom, and m_Flash_Chat is a child of
	/// m_Anchor_ChatBottom. Panel_ChatBottom itself never gets a field.
	/// </summary>
	public IXUIGroup m_Anchor_ChatBottom;
	public IXUIGroup m_Flash_Chat;
	/// <summary>
	/// The buttons from here through m_Button_HolyEquip sit in the bottom bar under
	/// Anchor_Bottom/Group_2. The rest sit under Anchor_TopRight, and m_Button_Close and
	/// m_Button_Shortcut sit one level deeper inside Group_Shortcut.
	/// </summary>
	public IXUIButton m_Button_Arena;
	public IXUIButton m_Button_BackMarket;
	public IXUIButton m_Button_Skill;
	public IXUIButton m_Button_Strength;
	public IXUIButton m_Button_Majin;
	public IXUIButton m_Button_Bag;
	public IXUIButton m_Button_Pet;
	public IXUIButton m_Button_Auction;
	public IXUIButton m_Button_Friend;
	public IXUIButton m_Button_SignIn;
	public IXUIButton m_Button_Guild;
	public IXUIButton m_Button_Top;
	public IXUIButton m_Button_Set;
	public IXUIButton m_Button_Team;
	public IXUIButton m_Button_Test;
	public IXUIButton m_Button_Lottery;
	public IXUIButton m_Button_HolyEquip;
	/// <summary>
	/// From m_Button_Activity on, each button path starts with Anchor_TopRight rather than
	/// Anchor_Bottom.
	/// </summary>
	public IXUIButton m_Button_Activity;
	public IXUIButton m_Button_Ap;
	public IXUIButton m_Button_First;
	public IXUIButton m_Button_Gold;
	public IXUIButton m_Button_Money;
	public IXUIButton m_Button_SignInWeek;
	public IXUIButton m_Button_Sale;
	public IXUIButton m_Button_TopUp;
	public IXUIButton m_Button_Boss;
	/// <summary>
	/// This button shares Group_Shortcut with m_Button_Shortcut, m_Label_Shortcut and
	/// m_Group_Shortcut itself, so all four depend on that one node in the layout.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Shortcut;
	public IXUIButton m_Button_EveryDay;
	public IXUIButton m_Button_Information;
	public IXUIButton m_Button_Prayformoney;
	public IXUIButton m_Button_GVG;
	public IXUIButton m_Button_OnlineAward;
	/// <summary>
	/// Most X-prefixed sprites are looked up as children of the button with the same suffix. A few
	/// buttons, such as m_Button_Bag and m_Button_Friend, have no sprite field at all.
	/// </summary>
	public IXUISprite m_Sprite_XArena;
	public IXUISprite m_Sprite_XBackMarket;
	public IXUISprite m_Sprite_XSkill;
	public IXUISprite m_Sprite_XStrength;
	public IXUISprite m_Sprite_XMajin;
	public IXUISprite m_Sprite_XPet;
	public IXUISprite m_Sprite_XAuction;
	public IXUISprite m_Sprite_XSignIn;
	public IXUISprite m_Sprite_XGuild;
	public IXUISprite m_Sprite_XTop;
	/// <summary>
	/// The name uses a lower-case t in the field, the path and both log messages. The path must
	/// match the layout node exactly as written.
	/// </summary>
	public IXUISprite m_Sprite_Xtest;
	/// <summary>
	/// Both lottery sprites are children of Button_Lottery. Only the second carries the X prefix,
	/// so the two fields bind different nodes under the same button.
	/// </summary>
	public IXUISprite m_Sprite_Lottery;
	public IXUISprite m_Sprite_XLottery;
	public IXUISprite m_Sprite_XHolyEquip;
	/// <summary>
	/// These three sprites are children of Anchor_Bottom/Sprite_BG. That parent node never gets a
	/// field of its own.
	/// </summary>
	public IXUISprite m_Sprite_BG1;
	public IXUISprite m_Sprite_BG2;
	public IXUISprite m_Sprite_BG3;
	public IXUISprite m_Sprite_Activity;
	public IXUISprite m_Sprite_SignInWeek;
	public IXUISprite m_Sprite_Sale;
	/// <summary>
	/// Both boss sprites are children of Button_Boss, one with the X prefix and one without.
	/// </summary>
	public IXUISprite m_Sprite_XBoss;
	public IXUISprite m_Sprite_Boss;
	public IXUISprite m_Sprite_Shortcut;
	public IXUISprite m_Sprite_EveryDay;
	public IXUISprite m_Sprite_Information;
	/// <summary>
	/// The Box and OnlineAward sprites, together with m_Label_Time and m_Label_Ar2, are all
	/// children of Button_OnlineAward.
	/// </summary>
	public IXUISprite m_Sprite_Box;
	public IXUISprite m_Sprite_OnlineAward;
	public IXUISprite m_Sprite_Acceptbutton;
	/// <summary>
	/// This field binds the chat panel's Group_Scale/Sprite_BG. It is not the
	/// Anchor_Bottom/Sprite_BG parent of the three numbered sprites, even though the last path
	/// segment is the same.
	/// </summary>
	public IXUISprite m_Sprite_BG;
	/// <summary>
	/// m_Checkbox_Zoom is the only control bound from Anchor_BottomRight. m_Checkbox_Hide sits in
	/// the chat panel's Group_Scale, beside m_Sprite_BG.
	/// </summary>
	public IXUICheckBox m_Checkbox_Zoom;
	public IXUICheckBox m_Checkbox_Hide;
	/// <summary>
	/// Most labels are children of the button with the same suffix. The exceptions are
	/// m_Label_Present, which shares Button_Gold with m_Label_Gold, and m_Label_Shortcut, which
	/// sits directly in Group_Shortcut rather than under a button.
	/// </summary>
	public IXUILabel m_Label_Ap;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_Present;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_SignInWeek;
	public IXUILabel m_Label_Shortcut;
	public IXUILabel m_Label_GVG;
	public IXUILabel m_Label_Time;
	public IXUILabel m_Label_Ar2;
	/// <summary>
	/// Despite the Text_ prefix, this field is typed as a picture. Its fallback therefore requests
	/// the picture type name, not a label.
	/// </summary>
	public IXUIPicture m_Text_Shortcut;
	/// <summary>
	/// The chat list is typed as IXUITextList, but its fallback in HandleNullException asks for a
	/// different type name than the other fields do.
	/// </summary>
	public IXUITextList m_TextList_Chat;
	
	/// <summary>
	/// The order inside Init matters. All lookups come first, each with its own log line, and only
	/// then does the protection check run. That way HandleNullException sees the final result of
	/// every lookup and never replaces a control that was found.
	/// </summary>
	public override void Init()
	{
		base.Init();
		
		// Every lookup follows one pattern: FindUIObject with the control's path from the panel
		// root, then an as cast to the field's interface. The cast gives null when nothing comes
		// back, and also when the object found does not implement that interface. So a null here
		// can mean a wrong path or a wrong control type, and the log line names only the control,
		// not the path.
		m_Anchor_Bottom = FindUIObject("Anchor_Bottom") as IXUIGroup;
		if(m_Anchor_Bottom == null)
		{
			Debug.Log("Anchor_Bottom is null!");
		}
		// This path extends the Anchor_Bottom path, and each bottom-bar button path below extends
		// it again. Renaming or moving a node in the layout therefore means editing every path
		// string that passes through it.
		m_Group_2 = FindUIObject("Anchor_Bottom/Group_2") as IXUIGroup;
		if(m_Group_2 == null)
		{
			Debug.Log("Group_2 is null!");
		}
		// This path runs through Button_SignInWeek. The button itself is bound later, by its own
		// lookup from the top-right anchor.
		m_shanguang = FindUIObject("Anchor_TopRight/Button_SignInWeek/shanguang") as IXUIGroup;
		if(m_shanguang == null)
		{
			Debug.Log("shanguang is null!");
		}
		m_Group_Shortcut = FindUIObject("Anchor_TopRight/Group_Shortcut") as IXUIGroup;
		if(m_Group_Shortcut == null)
		{
			Debug.Log("Group_Shortcut is null!");
		}
		// As with the sign-in group, this child of Button_GVG is looked up before its parent
		// button. Each lookup is independent, so the order of lookups has no effect on the
		// results.
		m_shanguang_GVG = FindUIObject("Anchor_TopRight/Button_GVG/shanguang_GVG") as IXUIGroup;
		if(m_shanguang_GVG == null)
		{
			Debug.Log("shanguang_GVG is null!");
		}
		// The chat paths start at Panel_ChatBottom rather than at one of the anchors the other
		// controls use.
		m_Anchor_ChatBottom = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom") as IXUIGroup;
		if(m_Anchor_ChatBottom == null)
		{
			Debug.Log("Anchor_ChatBottom is null!");
		}
		m_Flash_Chat = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom/Flash_Chat") as IXUIGroup;
		if(m_Flash_Chat == null)
		{
			Debug.Log("Flash_Chat is null!");
		}
		// The bottom-bar buttons from here through Button_HolyEquip all share the prefix
		// Anchor_Bottom/Group_2.
		m_Button_Arena = FindUIObject("Anchor_Bottom/Group_2/Button_Arena") as IXUIButton;
		if(m_Button_Arena == null)
		{
			Debug.Log("Button_Arena is null!");
		}
		m_Button_BackMarket = FindUIObject("Anchor_Bottom/Group_2/Button_BackMarket") as IXUIButton;
		if(m_Button_BackMarket == null)
		{
			Debug.Log("Button_BackMarket is null!");
		}
		m_Button_Skill = FindUIObject("Anchor_Bottom/Group_2/Button_Skill") as IXUIButton;
		if(m_Button_Skill == null)
		{
			Debug.Log("Button_Skill is null!");
		}
		m_Button_Strength = FindUIObject("Anchor_Bottom/Group_2/Button_Strength") as IXUIButton;
		if(m_Button_Strength == null)
		{
			Debug.Log("Button_Strength is null!");
		}
		m_Button_Majin = FindUIObject("Anchor_Bottom/Group_2/Button_Majin") as IXUIButton;
		if(m_Button_Majin == null)
		{
			Debug.Log("Button_Majin is null!");
		}
		m_Button_Bag = FindUIObject("Anchor_Bottom/Group_2/Button_Bag") as IXUIButton;
		if(m_Button_Bag == null)
		{
			Debug.Log("Button_Bag is null!");
		}
		m_Button_Pet = FindUIObject("Anchor_Bottom/Group_2/Button_Pet") as IXUIButton;
		if(m_Button_Pet == null)
		{
			Debug.Log("Button_Pet is null!");
		}
		m_Button_Auction = FindUIObject("Anchor_Bottom/Group_2/Button_Auction") as IXUIButton;
		if(m_Button_Auction == null)
		{
			Debug.Log("Button_Auction is null!");
		}
		m_Button_Friend = FindUIObject("Anchor_Bottom/Group_2/Button_Friend") as IXUIButton;
		if(m_Button_Friend == null)
		{
			Debug.Log("Button_Friend is null!");
		}
		m_Button_SignIn = FindUIObject("Anchor_Bottom/Group_2/Button_SignIn") as IXUIButton;
		if(m_Button_SignIn == null)
		{
			Debug.Log("Button_SignIn is null!");
		}
		m_Button_Guild = FindUIObject("Anchor_Bottom/Group_2/Button_Guild") as IXUIButton;
		if(m_Button_Guild == null)
		{
			Debug.Log("Button_Guild is null!");
		}
		m_Button_Top = FindUIObject("Anchor_Bottom/Group_2/Button_Top") as IXUIButton;
		if(m_Button_Top == null)
		{
			Debug.Log("Button_Top is null!");
		}
		m_Button_Set = FindUIObject("Anchor_Bottom/Group_2/Button_Set") as IXUIButton;
		if(m_Button_Set == null)
		{
			Debug.Log("Button_Set is null!");
		}
		m_Button_Team = FindUIObject("Anchor_Bottom/Group_2/Button_Team") as IXUIButton;
		if(m_Button_Team == null)
		{
			Debug.Log("Button_Team is null!");
		}
		m_Button_Test = FindUIObject("Anchor_Bottom/Group_2/Button_Test") as IXUIButton;
		if(m_Button_Test == null)
		{
			Debug.Log("Button_Test is null!");
		}
		m_Button_Lottery = FindUIObject("Anchor_Bottom/Group_2/Button_Lottery") as IXUIButton;
		if(m_Button_Lottery == null)
		{
			Debug.Log("Button_Lottery is null!");
		}
		m_Button_HolyEquip = FindUIObject("Anchor_Bottom/Group_2/Button_HolyEquip") as IXUIButton;
		if(m_Button_HolyEquip == null)
		{
			Debug.Log("Button_HolyEquip is null!");
		}
		// From here the buttons are looked up under Anchor_TopRight.
		m_Button_Activity = FindUIObject("Anchor_TopRight/Button_Activity") as IXUIButton;
		if(m_Button_Activity == null)
		{
			Debug.Log("Button_Activity is null!");
		}
		m_Button_Ap = FindUIObject("Anchor_TopRight/Button_Ap") as IXUIButton;
		if(m_Button_Ap == null)
		{
			Debug.Log("Button_Ap is null!");
		}
		m_Button_First = FindUIObject("Anchor_TopRight/Button_First") as IXUIButton;
		if(m_Button_First == null)
		{
			Debug.Log("Button_First is null!");
		}
		m_Button_Gold = FindUIObject("Anchor_TopRight/Button_Gold") as IXUIButton;
		if(m_Button_Gold == null)
		{
			Debug.Log("Button_Gold is null!");
		}
		m_Button_Money = FindUIObject("Anchor_TopRight/Button_Money") as IXUIButton;
		if(m_Button_Money == null)
		{
			Debug.Log("Button_Money is null!");
		}
		m_Button_SignInWeek = FindUIObject("Anchor_TopRight/Button_SignInWeek") as IXUIButton;
		if(m_Button_SignInWeek == null)
		{
			Debug.Log("Button_SignInWeek is null!");
		}
		m_Button_Sale = FindUIObject("Anchor_TopRight/Button_Sale") as IXUIButton;
		if(m_Button_Sale == null)
		{
			Debug.Log("Button_Sale is null!");
		}
		m_Button_TopUp = FindUIObject("Anchor_TopRight/Button_TopUp") as IXUIButton;
		if(m_Button_TopUp == null)
		{
			Debug.Log("Button_TopUp is null!");
		}
		m_Button_Boss = FindUIObject("Anchor_TopRight/Button_Boss") as IXUIButton;
		if(m_Button_Boss == null)
		{
			Debug.Log("Button_Boss is null!");
		}
		// Button_Close and Button_Shortcut are looked up through Group_Shortcut, one level below
		// the other top-right buttons.
		m_Button_Close = FindUIObject("Anchor_TopRight/Group_Shortcut/Button_Close") as IXUIButton;
		if(m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Shortcut = FindUIObject("Anchor_TopRight/Group_Shortcut/Button_Shortcut") as IXUIButton;
		if(m_Button_Shortcut == null)
		{
			Debug.Log("Button_Shortcut is null!");
		}
		m_Button_EveryDay = FindUIObject("Anchor_TopRight/Button_EveryDay") as IXUIButton;
		if(m_Button_EveryDay == null)
		{
			Debug.Log("Button_EveryDay is null!");
		}
		m_Button_Information = FindUIObject("Anchor_TopRight/Button_Information") as IXUIButton;
		if(m_Button_Information == null)
		{
			Debug.Log("Button_Information is null!");
		}
		m_Button_Prayformoney = FindUIObject("Anchor_TopRight/Button_Prayformoney") as IXUIButton;
		if(m_Button_Prayformoney == null)
		{
			Debug.Log("Button_Prayformoney is null!");
		}
		m_Button_GVG = FindUIObject("Anchor_TopRight/Button_GVG") as IXUIButton;
		if(m_Button_GVG == null)
		{
			Debug.Log("Button_GVG is null!");
		}
		m_Button_OnlineAward = FindUIObject("Anchor_TopRight/Button_OnlineAward") as IXUIButton;
		if(m_Button_OnlineAward == null)
		{
			Debug.Log("Button_OnlineAward is null!");
		}
		// Each sprite path repeats its button's path and adds the sprite name. A sprite lookup
		// does not use the button's field, only the layout, so a sprite can be found even when its
		// button's field is null.
		m_Sprite_XArena = FindUIObject("Anchor_Bottom/Group_2/Button_Arena/Sprite_XArena") as IXUISprite;
		if(m_Sprite_XArena == null)
		{
			Debug.Log("Sprite_XArena is null!");
		}
		m_Sprite_XBackMarket = FindUIObject("Anchor_Bottom/Group_2/Button_BackMarket/Sprite_XBackMarket") as IXUISprite;
		if(m_Sprite_XBackMarket == null)
		{
			Debug.Log("Sprite_XBackMarket is null!");
		}
		m_Sprite_XSkill = FindUIObject("Anchor_Bottom/Group_2/Button_Skill/Sprite_XSkill") as IXUISprite;
		if(m_Sprite_XSkill == null)
		{
			Debug.Log("Sprite_XSkill is null!");
		}
		m_Sprite_XStrength = FindUIObject("Anchor_Bottom/Group_2/Button_Strength/Sprite_XStrength") as IXUISprite;
		if(m_Sprite_XStrength == null)
		{
			Debug.Log("Sprite_XStrength is null!");
		}
		m_Sprite_XMajin = FindUIObject("Anchor_Bottom/Group_2/Button_Majin/Sprite_XMajin") as IXUISprite;
		if(m_Sprite_XMajin == null)
		{
			Debug.Log("Sprite_XMajin is null!");
		}
		m_Sprite_XPet = FindUIObject("Anchor_Bottom/Group_2/Button_Pet/Sprite_XPet") as IXUISprite;
		if(m_Sprite_XPet == null)
		{
			Debug.Log("Sprite_XPet is null!");
		}
		m_Sprite_XAuction = FindUIObject("Anchor_Bottom/Group_2/Button_Auction/Sprite_XAuction") as IXUISprite;
		if(m_Sprite_XAuction == null)
		{
			Debug.Log("Sprite_XAuction is null!");
		}
		m_Sprite_XSignIn = FindUIObject("Anchor_Bottom/Group_2/Button_SignIn/Sprite_XSignIn") as IXUISprite;
		if(m_Sprite_XSignIn == null)
		{
			Debug.Log("Sprite_XSignIn is null!");
		}
		m_Sprite_XGuild = FindUIObject("Anchor_Bottom/Group_2/Button_Guild/Sprite_XGuild") as IXUISprite;
		if(m_Sprite_XGuild == null)
		{
			Debug.Log("Sprite_XGuild is null!");
		}
		m_Sprite_XTop = FindUIObject("Anchor_Bottom/Group_2/Button_Top/Sprite_XTop") as IXUISprite;
		if(m_Sprite_XTop == null)
		{
			Debug.Log("Sprite_XTop is null!");
		}
		// The lower-case spelling here must match the node name in the layout as written.
		m_Sprite_Xtest = FindUIObject("Anchor_Bottom/Group_2/Button_Test/Sprite_Xtest") as IXUISprite;
		if(m_Sprite_Xtest == null)
		{
			Debug.Log("Sprite_Xtest is null!");
		}
		// The two lottery sprites are looked up one after the other under the same button, and
		// each gets its own null check and log line.
		m_Sprite_Lottery = FindUIObject("Anchor_Bottom/Group_2/Button_Lottery/Sprite_Lottery") as IXUISprite;
		if(m_Sprite_Lottery == null)
		{
			Debug.Log("Sprite_Lottery is null!");
		}
		m_Sprite_XLottery = FindUIObject("Anchor_Bottom/Group_2/Button_Lottery/Sprite_XLottery") as IXUISprite;
		if(m_Sprite_XLottery == null)
		{
			Debug.Log("Sprite_XLottery is null!");
		}
		m_Sprite_XHolyEquip = FindUIObject("Anchor_Bottom/Group_2/Button_HolyEquip/Sprite_XHolyEquip") as IXUISprite;
		if(m_Sprite_XHolyEquip == null)
		{
			Debug.Log("Sprite_XHolyEquip is null!");
		}
		// The three numbered background sprites share the Anchor_Bottom/Sprite_BG prefix.
		m_Sprite_BG1 = FindUIObject("Anchor_Bottom/Sprite_BG/Sprite_BG1") as IXUISprite;
		if(m_Sprite_BG1 == null)
		{
			Debug.Log("Sprite_BG1 is null!");
		}
		m_Sprite_BG2 = FindUIObject("Anchor_Bottom/Sprite_BG/Sprite_BG2") as IXUISprite;
		if(m_Sprite_BG2 == null)
		{
			Debug.Log("Sprite_BG2 is null!");
		}
		m_Sprite_BG3 = FindUIObject("Anchor_Bottom/Sprite_BG/Sprite_BG3") as IXUISprite;
		if(m_Sprite_BG3 == null)
		{
			Debug.Log("Sprite_BG3 is null!");
		}
		m_Sprite_Activity = FindUIObject("Anchor_TopRight/Button_Activity/Sprite_Activity") as IXUISprite;
		if(m_Sprite_Activity == null)
		{
			Debug.Log("Sprite_Activity is null!");
		}
		m_Sprite_SignInWeek = FindUIObject("Anchor_TopRight/Button_SignInWeek/Sprite_SignInWeek") as IXUISprite;
		if(m_Sprite_SignInWeek == null)
		{
			Debug.Log("Sprite_SignInWeek is null!");
		}
		m_Sprite_Sale = FindUIObject("Anchor_TopRight/Button_Sale/Sprite_Sale") as IXUISprite;
		if(m_Sprite_Sale == null)
		{
			Debug.Log("Sprite_Sale is null!");
		}
		// The two boss sprites are looked up one after the other under the same button.
		m_Sprite_XBoss = FindUIObject("Anchor_TopRight/Button_Boss/Sprite_XBoss") as IXUISprite;
		if(m_Sprite_XBoss == null)
		{
			Debug.Log("Sprite_XBoss is null!");
		}
		m_Sprite_Boss = FindUIObject("Anchor_TopRight/Button_Boss/Sprite_Boss") as IXUISprite;
		if(m_Sprite_Boss == null)
		{
			Debug.Log("Sprite_Boss is null!");
		}
		m_Sprite_Shortcut = FindUIObject("Anchor_TopRight/Group_Shortcut/Button_Shortcut/Sprite_Shortcut") as IXUISprite;
		if(m_Sprite_Shortcut == null)
		{
			Debug.Log("Sprite_Shortcut is null!");
		}
		m_Sprite_EveryDay = FindUIObject("Anchor_TopRight/Button_EveryDay/Sprite_EveryDay") as IXUISprite;
		if(m_Sprite_EveryDay == null)
		{
			Debug.Log("Sprite_EveryDay is null!");
		}
		m_Sprite_Information = FindUIObject("Anchor_TopRight/Button_Information/Sprite_Information") as IXUISprite;
		if(m_Sprite_Information == null)
		{
			Debug.Log("Sprite_Information is null!");
		}
		// The next four lookups, two sprites and then two labels, all go through
		// Button_OnlineAward.
		m_Sprite_Box = FindUIObject("Anchor_TopRight/Button_OnlineAward/Sprite_Box") as IXUISprite;
		if(m_Sprite_Box == null)
		{
			Debug.Log("Sprite_Box is null!");
		}
		m_Sprite_OnlineAward = FindUIObject("Anchor_TopRight/Button_OnlineAward/Sprite_OnlineAward") as IXUISprite;
		if(m_Sprite_OnlineAward == null)
		{
			Debug.Log("Sprite_OnlineAward is null!");
		}
		// This is the deepest chat path. It runs through Flash_Chat, which is also bound as the
		// group m_Flash_Chat.
		m_Sprite_Acceptbutton = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom/Flash_Chat/Sprite_Acceptbutton") as IXUISprite;
		if(m_Sprite_Acceptbutton == null)
		{
			Debug.Log("Sprite_Acceptbutton is null!");
		}
		// Do not confuse this with Anchor_Bottom/Sprite_BG. This path goes through the chat
		// panel's Group_Scale, and that is the node this field holds.
		m_Sprite_BG = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom/Group_Scale/Sprite_BG") as IXUISprite;
		if(m_Sprite_BG == null)
		{
			Debug.Log("Sprite_BG is null!");
		}
		// Anchor_BottomRight is used by this lookup alone.
		m_Checkbox_Zoom = FindUIObject("Anchor_BottomRight/Checkbox_Zoom") as IXUICheckBox;
		if(m_Checkbox_Zoom == null)
		{
			Debug.Log("Checkbox_Zoom is null!");
		}
		// This checkbox shares the Group_Scale prefix with m_Sprite_BG.
		m_Checkbox_Hide = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom/Group_Scale/Checkbox_Hide") as IXUICheckBox;
		if(m_Checkbox_Hide == null)
		{
			Debug.Log("Checkbox_Hide is null!");
		}
		m_Label_Ap = FindUIObject("Anchor_TopRight/Button_Ap/Label_Ap") as IXUILabel;
		if(m_Label_Ap == null)
		{
			Debug.Log("Label_Ap is null!");
		}
		m_Label_Gold = FindUIObject("Anchor_TopRight/Button_Gold/Label_Gold") as IXUILabel;
		if(m_Label_Gold == null)
		{
			Debug.Log("Label_Gold is null!");
		}
		// This label is looked up under Button_Gold, the same button as Label_Gold, so both are
		// children of that one node.
		m_Label_Present = FindUIObject("Anchor_TopRight/Button_Gold/Label_Present") as IXUILabel;
		if(m_Label_Present == null)
		{
			Debug.Log("Label_Present is null!");
		}
		m_Label_Money = FindUIObject("Anchor_TopRight/Button_Money/Label_Money") as IXUILabel;
		if(m_Label_Money == null)
		{
			Debug.Log("Label_Money is null!");
		}
		m_Label_SignInWeek = FindUIObject("Anchor_TopRight/Button_SignInWeek/Label_SignInWeek") as IXUILabel;
		if(m_Label_SignInWeek == null)
		{
			Debug.Log("Label_SignInWeek is null!");
		}
		// This label hangs directly off Group_Shortcut, not under Button_Shortcut as the sprite
		// and picture do.
		m_Label_Shortcut = FindUIObject("Anchor_TopRight/Group_Shortcut/Label_Shortcut") as IXUILabel;
		if(m_Label_Shortcut == null)
		{
			Debug.Log("Label_Shortcut is null!");
		}
		m_Label_GVG = FindUIObject("Anchor_TopRight/Button_GVG/Label_GVG") as IXUILabel;
		if(m_Label_GVG == null)
		{
			Debug.Log("Label_GVG is null!");
		}
		// Label_Time and Label_Ar2 are both children of Button_OnlineAward and are looked up one
		// after the other.
		m_Label_Time = FindUIObject("Anchor_TopRight/Button_OnlineAward/Label_Time") as IXUILabel;
		if(m_Label_Time == null)
		{
			Debug.Log("Label_Time is null!");
		}
		m_Label_Ar2 = FindUIObject("Anchor_TopRight/Button_OnlineAward/Label_Ar2") as IXUILabel;
		if(m_Label_Ar2 == null)
		{
			Debug.Log("Label_Ar2 is null!");
		}
		// The result is cast to IXUIPicture. If the node found is some other kind of control, the
		// field ends up null and gets logged like a missing one.
		m_Text_Shortcut = FindUIObject("Anchor_TopRight/Group_Shortcut/Button_Shortcut/Text_Shortcut") as IXUIPicture;
		if(m_Text_Shortcut == null)
		{
			Debug.Log("Text_Shortcut is null!");
		}
		// The list is cast to IXUITextList. The type found at this path must implement that
		// interface, or the field is left null.
		m_TextList_Chat = FindUIObject("Panel_ChatBottom/Anchor_ChatBottom/TextList_Chat") as IXUITextList;
		if(m_TextList_Chat == null)
		{
			Debug.Log("TextList_Chat is null!");
		}
		
		// When ProtectionEnabled is false, no field is replaced, and each control that was not
		// found leaves its field null. When it is true, HandleNullException fills those fields and
		// logs a warning for each.
		if(UIManager.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Fills each field that is still null and leaves every other field as it is. Calling it again
	/// after Init therefore changes nothing for controls that were found or already filled. For
	/// each null field it logs a warning naming the panel label DlgJoyStick3 and the control. It
	/// then calls UIManager.singleton.GetComponent with the type name that matches the field's
	/// interface minus its leading I, for example XUIButton for IXUIButton. If that request returns
	/// null, or an object not of the interface, the as cast leaves the field null.
	/// </summary>
	public void HandleNullException()
	{
		// All seven group fields use the same request with the type name XUIGroup.
		if(m_Anchor_Bottom == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Anchor_Bottom------ is null. ");
			// Like every fallback below, this assignment runs only when the field is null, so a
			// control found in the layout is never overwritten.
			m_Anchor_Bottom = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_2 == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Group_2------ is null. ");
			m_Group_2 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_shanguang == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : shanguang------ is null. ");
			m_shanguang = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Group_Shortcut == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Group_Shortcut------ is null. ");
			m_Group_Shortcut = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_shanguang_GVG == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : shanguang_GVG------ is null. ");
			m_shanguang_GVG = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Anchor_ChatBottom == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Anchor_ChatBottom------ is null. ");
			m_Anchor_ChatBottom = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Flash_Chat == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Flash_Chat------ is null. ");
			m_Flash_Chat = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		// All button fields are filled from the type name XUIButton.
		if(m_Button_Arena == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Arena------ is null. ");
			m_Button_Arena = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_BackMarket == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_BackMarket------ is null. ");
			m_Button_BackMarket = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Skill == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Skill------ is null. ");
			m_Button_Skill = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Strength == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Strength------ is null. ");
			m_Button_Strength = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Majin == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Majin------ is null. ");
			m_Button_Majin = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Bag == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Bag------ is null. ");
			m_Button_Bag = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Pet == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Pet------ is null. ");
			m_Button_Pet = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Auction == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Auction------ is null. ");
			m_Button_Auction = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Friend == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Friend------ is null. ");
			m_Button_Friend = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_SignIn == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_SignIn------ is null. ");
			m_Button_SignIn = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Guild == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Guild------ is null. ");
			m_Button_Guild = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Top == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Top------ is null. ");
			m_Button_Top = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Set == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Set------ is null. ");
			m_Button_Set = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Team == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Team------ is null. ");
			m_Button_Team = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Test == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Test------ is null. ");
			m_Button_Test = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Lottery == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Lottery------ is null. ");
			m_Button_Lottery = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_HolyEquip == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_HolyEquip------ is null. ");
			m_Button_HolyEquip = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Activity == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Activity------ is null. ");
			m_Button_Activity = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Ap == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Ap------ is null. ");
			m_Button_Ap = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_First == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_First------ is null. ");
			m_Button_First = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Gold == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Gold------ is null. ");
			m_Button_Gold = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Money == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Money------ is null. ");
			m_Button_Money = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_SignInWeek == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_SignInWeek------ is null. ");
			m_Button_SignInWeek = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Sale == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Sale------ is null. ");
			m_Button_Sale = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_TopUp == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_TopUp------ is null. ");
			m_Button_TopUp = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Boss == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Boss------ is null. ");
			m_Button_Boss = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Close == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Close------ is null. ");
			m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Shortcut == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Shortcut------ is null. ");
			m_Button_Shortcut = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_EveryDay == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_EveryDay------ is null. ");
			m_Button_EveryDay = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Information == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Information------ is null. ");
			m_Button_Information = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Prayformoney == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_Prayformoney------ is null. ");
			m_Button_Prayformoney = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_GVG == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_GVG------ is null. ");
			m_Button_GVG = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_OnlineAward == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Button_OnlineAward------ is null. ");
			m_Button_OnlineAward = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		// All sprite fields are filled from the type name XUISprite.
		if(m_Sprite_XArena == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XArena------ is null. ");
			m_Sprite_XArena = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XBackMarket == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XBackMarket------ is null. ");
			m_Sprite_XBackMarket = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XSkill == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XSkill------ is null. ");
			m_Sprite_XSkill = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XStrength == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XStrength------ is null. ");
			m_Sprite_XStrength = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XMajin == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XMajin------ is null. ");
			m_Sprite_XMajin = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XPet == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XPet------ is null. ");
			m_Sprite_XPet = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XAuction == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XAuction------ is null. ");
			m_Sprite_XAuction = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XSignIn == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XSignIn------ is null. ");
			m_Sprite_XSignIn = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XGuild == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XGuild------ is null. ");
			m_Sprite_XGuild = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XTop == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XTop------ is null. ");
			m_Sprite_XTop = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Xtest == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Xtest------ is null. ");
			m_Sprite_Xtest = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Lottery == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Lottery------ is null. ");
			m_Sprite_Lottery = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XLottery == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XLottery------ is null. ");
			m_Sprite_XLottery = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XHolyEquip == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XHolyEquip------ is null. ");
			m_Sprite_XHolyEquip = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_BG1 == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_BG1------ is null. ");
			m_Sprite_BG1 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_BG2 == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_BG2------ is null. ");
			m_Sprite_BG2 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_BG3 == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_BG3------ is null. ");
			m_Sprite_BG3 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Activity == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Activity------ is null. ");
			m_Sprite_Activity = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_SignInWeek == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_SignInWeek------ is null. ");
			m_Sprite_SignInWeek = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Sale == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Sale------ is null. ");
			m_Sprite_Sale = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_XBoss == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_XBoss------ is null. ");
			m_Sprite_XBoss = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Boss == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Boss------ is null. ");
			m_Sprite_Boss = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Shortcut == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Shortcut------ is null. ");
			m_Sprite_Shortcut = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_EveryDay == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_EveryDay------ is null. ");
			m_Sprite_EveryDay = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Information == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Information------ is null. ");
			m_Sprite_Information = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Box == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Box------ is null. ");
			m_Sprite_Box = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_OnlineAward == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_OnlineAward------ is null. ");
			m_Sprite_OnlineAward = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Acceptbutton == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_Acceptbutton------ is null. ");
			m_Sprite_Acceptbutton = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_BG == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Sprite_BG------ is null. ");
			m_Sprite_BG = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		// Both checkbox fields are filled from the type name XUICheckBox.
		if(m_Checkbox_Zoom == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Checkbox_Zoom------ is null. ");
			m_Checkbox_Zoom = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if(m_Checkbox_Hide == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Checkbox_Hide------ is null. ");
			m_Checkbox_Hide = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		// All label fields are filled from the type name XUILabel.
		if(m_Label_Ap == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Ap------ is null. ");
			m_Label_Ap = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Gold == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Gold------ is null. ");
			m_Label_Gold = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Present == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Present------ is null. ");
			m_Label_Present = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Money == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Money------ is null. ");
			m_Label_Money = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_SignInWeek == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_SignInWeek------ is null. ");
			m_Label_SignInWeek = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Shortcut == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Shortcut------ is null. ");
			m_Label_Shortcut = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_GVG == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_GVG------ is null. ");
			m_Label_GVG = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Time == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Time------ is null. ");
			m_Label_Time = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Ar2 == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Label_Ar2------ is null. ");
			m_Label_Ar2 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		// The picture field is filled from the type name XUIPicture, following the same naming
		// rule as the other fields.
		if(m_Text_Shortcut == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : Text_Shortcut------ is null. ");
			m_Text_Shortcut = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		// This is the one fallback whose type name is not the field's interface minus its I. It
		// asks for XUIRichTextList and casts the result to IXUITextList. The placeholder is kept
		// only if that type implements IXUITextList; otherwise the field stays null.
		if(m_TextList_Chat == null)
		{	
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJoyStick3 : TextList_Chat------ is null. ");
			m_TextList_Chat = UIManager.singleton.GetComponent("XUIRichTextList") as IXUITextList;
		}
	}
	
}
