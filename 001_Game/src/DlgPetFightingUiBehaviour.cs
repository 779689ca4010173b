// auto generated, don't modify.


using UnityEngine;

/// <summary>
/// Holds typed references to every widget of the pet line-up dialog and fills them in by path
/// lookup. The 82 fields fall into four interface kinds: 7 buttons, 20 labels, 45 sprites and 10
/// pictures. Each kind is later matched to one type-name string in HandleNullException. Nothing
/// else in this class assigns the fields, so other code should read them only after Init has run.
/// Adding a widget means adding a field, a lookup with its log line in Init, and a matching block
/// in HandleNullException.
/// </summary>
public class DlgPetFightingUiBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Unity does not serialize interface-typed fields like these, so none of them can be wired in
	/// the Inspector. Each stays null until Init assigns it.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	/// <summary>
	/// Five slot buttons, found under Fighting_Number/Fighting_NumberN. Each slot node is also the
	/// parent path of that slot's level label, number sprite, frame sprite, level sprite and text
	/// icon, so the digit N ties six fields together. For slot 3 they are m_Fighting_Number3,
	/// m_Label_LV3, m_Sprite_Fighting_Number3, m_Sprite_Frame3, m_Sprite_LV3 and m_Text_Icon_N3.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Fighting_Number1;
	public Game.UI.UICommon.IXUIButton m_Fighting_Number2;
	public Game.UI.UICommon.IXUIButton m_Fighting_Number3;
	public Game.UI.UICommon.IXUIButton m_Fighting_Number4;
	public Game.UI.UICommon.IXUIButton m_Fighting_Number5;
	/// <summary>
	/// Found at the top-level path Button_yijian, beside Button_Close rather than under the slot
	/// container.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_yijian;
	/// <summary>
	/// Leader name label, found under Label_Name together with the four numbered name labels that
	/// follow.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Leader_Name;
	/// <summary>
	/// Only four numbered name labels exist, Name01 to Name04, while there are five slot buttons.
	/// Their numbering matches the four star rows Star_01 to Star_04 below.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Name01;
	public Game.UI.UICommon.IXUILabel m_Label_Name02;
	public Game.UI.UICommon.IXUILabel m_Label_Name03;
	public Game.UI.UICommon.IXUILabel m_Label_Name04;
	/// <summary>
	/// The only field found at the top-level path Label_Explan; it has no numbered siblings.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Explan;
	/// <summary>
	/// Unlock labels live under the node named Label_Unblock. The plain labels cover Unlock20,
	/// Unlock30, UnlockLV and Unlock50. The money labels cover 40, 30, 50 and LV, and the sprites
	/// cover 50, 40, 30 and LV. The three groups do not share one suffix set, so each field has to
	/// be addressed by its exact name and cannot be derived from a loop over numbers.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Unlock20;
	public Game.UI.UICommon.IXUILabel m_Label_Unlock30;
	public Game.UI.UICommon.IXUILabel m_Label_UnlockLV;
	public Game.UI.UICommon.IXUILabel m_Label_Unlock50;
	/// <summary>
	/// Money labels, also under Label_Unblock. Their order here is 40, 30, 50, LV, which is also
	/// the order of their lookups in Init and of their blocks in HandleNullException.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Unlock40_Money;
	public Game.UI.UICommon.IXUILabel m_Label_Unlock30_Money;
	public Game.UI.UICommon.IXUILabel m_Label_Unlock50_Money;
	public Game.UI.UICommon.IXUILabel m_Label_UnlockLV_Money;
	/// <summary>
	/// Distinct from m_Label_Leader_Name: this one is found at the top-level path Label_Leader,
	/// while the name label is under Label_Name.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Leader;
	/// <summary>
	/// Per-slot level labels, each nested inside its own slot button node, for example
	/// Fighting_Number/Fighting_Number5/Label_LV5 for slot 5.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_LV1;
	public Game.UI.UICommon.IXUILabel m_Label_LV2;
	public Game.UI.UICommon.IXUILabel m_Label_LV3;
	public Game.UI.UICommon.IXUILabel m_Label_LV4;
	public Game.UI.UICommon.IXUILabel m_Label_LV5;
	/// <summary>
	/// Unlock sprites under Label_Unblock, declared and looked up in the order 50, 40, 30, LV.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_Unlock50;
	public Game.UI.UICommon.IXUISprite m_Sprite_Unlock40;
	public Game.UI.UICommon.IXUISprite m_Sprite_Unlock30;
	public Game.UI.UICommon.IXUISprite m_Sprite_UnlockLV;
	/// <summary>
	/// Each slot contributes three sprites in the order number, frame, level, all nested under that
	/// slot's button node. The declarations, lookups and protection blocks repeat that triple for
	/// slots 1 to 5, fifteen fields in all.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_Fighting_Number1;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame1;
	public Game.UI.UICommon.IXUISprite m_Sprite_LV1;
	public Game.UI.UICommon.IXUISprite m_Sprite_Fighting_Number2;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame2;
	public Game.UI.UICommon.IXUISprite m_Sprite_LV2;
	public Game.UI.UICommon.IXUISprite m_Sprite_Fighting_Number3;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame3;
	public Game.UI.UICommon.IXUISprite m_Sprite_LV3;
	public Game.UI.UICommon.IXUISprite m_Sprite_Fighting_Number4;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame4;
	public Game.UI.UICommon.IXUISprite m_Sprite_LV4;
	public Game.UI.UICommon.IXUISprite m_Sprite_Fighting_Number5;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame5;
	public Game.UI.UICommon.IXUISprite m_Sprite_LV5;
	/// <summary>
	/// Leader sprite at the top-level path Sprite_Leader; its five stars follow under Star_Leader.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_Leader;
	/// <summary>
	/// Leader star row: five sprites, Sprite_L_Star01 to Sprite_L_Star05, found under the
	/// Star_Leader node.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_L_Star01;
	public Game.UI.UICommon.IXUISprite m_Sprite_L_Star02;
	public Game.UI.UICommon.IXUISprite m_Sprite_L_Star03;
	public Game.UI.UICommon.IXUISprite m_Sprite_L_Star04;
	public Game.UI.UICommon.IXUISprite m_Sprite_L_Star05;
	/// <summary>
	/// Four more star rows of five sprites each. Row R lives under node Star_0R and its sprites are
	/// named SpriteR_Star01 to SpriteR_Star05. So row 3, star 4 is m_Sprite3_Star04 at path
	/// Star_03/Sprite3_Star04. With the leader row that makes 25 star sprites.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite1_Star01;
	public Game.UI.UICommon.IXUISprite m_Sprite1_Star02;
	public Game.UI.UICommon.IXUISprite m_Sprite1_Star03;
	public Game.UI.UICommon.IXUISprite m_Sprite1_Star04;
	public Game.UI.UICommon.IXUISprite m_Sprite1_Star05;
	public Game.UI.UICommon.IXUISprite m_Sprite2_Star01;
	public Game.UI.UICommon.IXUISprite m_Sprite2_Star02;
	public Game.UI.UICommon.IXUISprite m_Sprite2_Star03;
	public Game.UI.UICommon.IXUISprite m_Sprite2_Star04;
	public Game.UI.UICommon.IXUISprite m_Sprite2_Star05;
	public Game.UI.UICommon.IXUISprite m_Sprite3_Star01;
	public Game.UI.UICommon.IXUISprite m_Sprite3_Star02;
	public Game.UI.UICommon.IXUISprite m_Sprite3_Star03;
	public Game.UI.UICommon.IXUISprite m_Sprite3_Star04;
	public Game.UI.UICommon.IXUISprite m_Sprite3_Star05;
	public Game.UI.UICommon.IXUISprite m_Sprite4_Star01;
	public Game.UI.UICommon.IXUISprite m_Sprite4_Star02;
	public Game.UI.UICommon.IXUISprite m_Sprite4_Star03;
	public Game.UI.UICommon.IXUISprite m_Sprite4_Star04;
	public Game.UI.UICommon.IXUISprite m_Sprite4_Star05;
	/// <summary>
	/// Five skill pictures, each one node deeper than the other groups:
	/// Skill/SkillNN/Texture_SkillNN, for example Skill/Skill02/Texture_Skill02.
	/// </summary>
	public Game.UI.UICommon.IXUIPicture m_Texture_Skill01;
	public Game.UI.UICommon.IXUIPicture m_Texture_Skill02;
	public Game.UI.UICommon.IXUIPicture m_Texture_Skill03;
	public Game.UI.UICommon.IXUIPicture m_Texture_Skill04;
	public Game.UI.UICommon.IXUIPicture m_Texture_Skill05;
	/// <summary>
	/// Per-slot text icons, one per slot button node, completing the six-field set of each slot.
	/// </summary>
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_N1;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_N2;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_N3;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_N4;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_N5;
	
	/// <summary>
	/// Resolves all 82 fields in declaration order, one lookup at a time, and logs each one that
	/// comes back null. A null result does not stop the method; it logs and moves on to the next
	/// lookup. So a layout that has drifted from this code still gets every other field bound, with
	/// the affected fields left null unless protection replaces them. The UI manager's protection
	/// flag is consulted only after the last lookup.
	/// </summary>
	public override void Init()
	{
		// The base panel's Init runs before any lookup here, so whatever setup XUIPanel performs
		// is already done when FindUIObject is first called.
		base.Init();
		// Every lookup follows one pattern: FindUIObject with a slash-separated path, then an as
		// cast to the field's interface. The as cast yields null both when nothing is returned and
		// when the returned object does not implement the interface. So the null check below
		// catches a widget of the wrong type as well as an absent one.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		// The message uses the last path segment, which equals the field name without its m_
		// prefix, so a line such as Button_Close is null! points straight at the field. It is
		// logged at info level; the warning-level report comes later and only under protection.
		if (m_Button_Close == null)
		{
			UnityEngine.Debug.Log("Button_Close is null!");   
		}
		// Slot buttons are looked up under the Fighting_Number container, and the child lookups
		// for each slot further down repeat this prefix. Renaming the container or a slot node in
		// the layout means changing every string that contains it.
		m_Fighting_Number1 = FindUIObject("Fighting_Number/Fighting_Number1") as Game.UI.UICommon.IXUIButton;
		if (m_Fighting_Number1 == null)
		{
			UnityEngine.Debug.Log("Fighting_Number1 is null!");   
		}
		m_Fighting_Number2 = FindUIObject("Fighting_Number/Fighting_Number2") as Game.UI.UICommon.IXUIButton;
		if (m_Fighting_Number2 == null)
		{
			UnityEngine.Debug.Log("Fighting_Number2 is null!");   
		}
		m_Fighting_Number3 = FindUIObject("Fighting_Number/Fighting_Number3") as Game.UI.UICommon.IXUIButton;
		if (m_Fighting_Number3 == null)
		{
			UnityEngine.Debug.Log("Fighting_Number3 is null!");   
		}
		m_Fighting_Number4 = FindUIObject("Fighting_Number/Fighting_Number4") as Game.UI.UICommon.IXUIButton;
		if (m_Fighting_Number4 == null)
		{
			UnityEngine.Debug.Log("Fighting_Number4 is null!");   
		}
		m_Fighting_Number5 = FindUIObject("Fighting_Number/Fighting_Number5") as Game.UI.UICommon.IXUIButton;
		if (m_Fighting_Number5 == null)
		{
			UnityEngine.Debug.Log("Fighting_Number5 is null!");   
		}
		// Looked up at the top level like Button_Close. The string Button_yijian appears again in
		// the log line and in HandleNullException, and all three must agree.
		m_Button_yijian = FindUIObject("Button_yijian") as Game.UI.UICommon.IXUIButton;
		if (m_Button_yijian == null)
		{
			UnityEngine.Debug.Log("Button_yijian is null!");   
		}
		// The leader name and the four numbered name labels share the Label_Name parent.
		m_Label_Leader_Name = FindUIObject("Label_Name/Label_Leader_Name") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Leader_Name == null)
		{
			UnityEngine.Debug.Log("Label_Leader_Name is null!");   
		}
		// The name labels' digits run 01 to 04 with a leading zero, unlike the slot buttons' 1 to
		// 5, so the path here is Label_Name01, not Label_Name1.
		m_Label_Name01 = FindUIObject("Label_Name/Label_Name01") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Name01 == null)
		{
			UnityEngine.Debug.Log("Label_Name01 is null!");   
		}
		m_Label_Name02 = FindUIObject("Label_Name/Label_Name02") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Name02 == null)
		{
			UnityEngine.Debug.Log("Label_Name02 is null!");   
		}
		m_Label_Name03 = FindUIObject("Label_Name/Label_Name03") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Name03 == null)
		{
			UnityEngine.Debug.Log("Label_Name03 is null!");   
		}
		m_Label_Name04 = FindUIObject("Label_Name/Label_Name04") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Name04 == null)
		{
			UnityEngine.Debug.Log("Label_Name04 is null!");   
		}
		// As with every lookup, a null result here is only logged and the next lookup still runs,
		// so one absent widget never hides a second one in the log.
		m_Label_Explan = FindUIObject("Label_Explan") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Explan == null)
		{
			UnityEngine.Debug.Log("Label_Explan is null!");   
		}
		// The parent segment is spelled Label_Unblock while the field and log names say Unlock.
		// The lookup uses the path string, so it must match the layout as written, not the field
		// name.
		m_Label_Unlock20 = FindUIObject("Label_Unblock/Label_Unlock20") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock20 == null)
		{
			UnityEngine.Debug.Log("Label_Unlock20 is null!");   
		}
		m_Label_Unlock30 = FindUIObject("Label_Unblock/Label_Unlock30") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock30 == null)
		{
			UnityEngine.Debug.Log("Label_Unlock30 is null!");   
		}
		m_Label_UnlockLV = FindUIObject("Label_Unblock/Label_UnlockLV") as Game.UI.UICommon.IXUILabel;
		if (m_Label_UnlockLV == null)
		{
			UnityEngine.Debug.Log("Label_UnlockLV is null!");   
		}
		m_Label_Unlock50 = FindUIObject("Label_Unblock/Label_Unlock50") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock50 == null)
		{
			UnityEngine.Debug.Log("Label_Unlock50 is null!");   
		}
		// Money labels are found in the order 40, 30, 50, LV under the same Label_Unblock parent.
		m_Label_Unlock40_Money = FindUIObject("Label_Unblock/Label_Unlock40_Money") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock40_Money == null)
		{
			UnityEngine.Debug.Log("Label_Unlock40_Money is null!");   
		}
		m_Label_Unlock30_Money = FindUIObject("Label_Unblock/Label_Unlock30_Money") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock30_Money == null)
		{
			UnityEngine.Debug.Log("Label_Unlock30_Money is null!");   
		}
		m_Label_Unlock50_Money = FindUIObject("Label_Unblock/Label_Unlock50_Money") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Unlock50_Money == null)
		{
			UnityEngine.Debug.Log("Label_Unlock50_Money is null!");   
		}
		m_Label_UnlockLV_Money = FindUIObject("Label_Unblock/Label_UnlockLV_Money") as Game.UI.UICommon.IXUILabel;
		if (m_Label_UnlockLV_Money == null)
		{
			UnityEngine.Debug.Log("Label_UnlockLV_Money is null!");   
		}
		// This is the top-level Label_Leader, separate from Label_Name/Label_Leader_Name found
		// earlier. Both fields are IXUILabel, so swapping the two path strings would still compile
		// but bind each field to the other label.
		m_Label_Leader = FindUIObject("Label_Leader") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Leader == null)
		{
			UnityEngine.Debug.Log("Label_Leader is null!");   
		}
		// Level labels sit three levels deep, inside each slot button node. The slot digit appears
		// twice in each path, once in the slot node and once in the label name, and both must
		// change together.
		m_Label_LV1 = FindUIObject("Fighting_Number/Fighting_Number1/Label_LV1") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LV1 == null)
		{
			UnityEngine.Debug.Log("Label_LV1 is null!");   
		}
		m_Label_LV2 = FindUIObject("Fighting_Number/Fighting_Number2/Label_LV2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LV2 == null)
		{
			UnityEngine.Debug.Log("Label_LV2 is null!");   
		}
		m_Label_LV3 = FindUIObject("Fighting_Number/Fighting_Number3/Label_LV3") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LV3 == null)
		{
			UnityEngine.Debug.Log("Label_LV3 is null!");   
		}
		m_Label_LV4 = FindUIObject("Fighting_Number/Fighting_Number4/Label_LV4") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LV4 == null)
		{
			UnityEngine.Debug.Log("Label_LV4 is null!");   
		}
		m_Label_LV5 = FindUIObject("Fighting_Number/Fighting_Number5/Label_LV5") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LV5 == null)
		{
			UnityEngine.Debug.Log("Label_LV5 is null!");   
		}
		// Unlock sprites are found under Label_Unblock. A sprite and a label with the same suffix
		// are separate fields with separate lookups and separate log lines.
		m_Sprite_Unlock50 = FindUIObject("Label_Unblock/Sprite_Unlock50") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Unlock50 == null)
		{
			UnityEngine.Debug.Log("Sprite_Unlock50 is null!");   
		}
		m_Sprite_Unlock40 = FindUIObject("Label_Unblock/Sprite_Unlock40") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Unlock40 == null)
		{
			UnityEngine.Debug.Log("Sprite_Unlock40 is null!");   
		}
		m_Sprite_Unlock30 = FindUIObject("Label_Unblock/Sprite_Unlock30") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Unlock30 == null)
		{
			UnityEngine.Debug.Log("Sprite_Unlock30 is null!");   
		}
		m_Sprite_UnlockLV = FindUIObject("Label_Unblock/Sprite_UnlockLV") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_UnlockLV == null)
		{
			UnityEngine.Debug.Log("Sprite_UnlockLV is null!");   
		}
		// Slot 1 starts the per-slot sprite triples: number, frame, level, each nested under the
		// slot's button node. The same triple repeats for slots 2 to 5 below with only the digit
		// changed.
		m_Sprite_Fighting_Number1 = FindUIObject("Fighting_Number/Fighting_Number1/Sprite_Fighting_Number1") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Fighting_Number1 == null)
		{
			UnityEngine.Debug.Log("Sprite_Fighting_Number1 is null!");   
		}
		m_Sprite_Frame1 = FindUIObject("Fighting_Number/Fighting_Number1/Sprite_Frame1") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Frame1 == null)
		{
			UnityEngine.Debug.Log("Sprite_Frame1 is null!");   
		}
		m_Sprite_LV1 = FindUIObject("Fighting_Number/Fighting_Number1/Sprite_LV1") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_LV1 == null)
		{
			UnityEngine.Debug.Log("Sprite_LV1 is null!");   
		}
		// Slot 2 triple; as with slot 1, all three paths begin with
		// Fighting_Number/Fighting_Number2.
		m_Sprite_Fighting_Number2 = FindUIObject("Fighting_Number/Fighting_Number2/Sprite_Fighting_Number2") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Fighting_Number2 == null)
		{
			UnityEngine.Debug.Log("Sprite_Fighting_Number2 is null!");   
		}
		m_Sprite_Frame2 = FindUIObject("Fighting_Number/Fighting_Number2/Sprite_Frame2") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Frame2 == null)
		{
			UnityEngine.Debug.Log("Sprite_Frame2 is null!");   
		}
		m_Sprite_LV2 = FindUIObject("Fighting_Number/Fighting_Number2/Sprite_LV2") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_LV2 == null)
		{
			UnityEngine.Debug.Log("Sprite_LV2 is null!");   
		}
		m_Sprite_Fighting_Number3 = FindUIObject("Fighting_Number/Fighting_Number3/Sprite_Fighting_Number3") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Fighting_Number3 == null)
		{
			UnityEngine.Debug.Log("Sprite_Fighting_Number3 is null!");   
		}
		m_Sprite_Frame3 = FindUIObject("Fighting_Number/Fighting_Number3/Sprite_Frame3") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Frame3 == null)
		{
			UnityEngine.Debug.Log("Sprite_Frame3 is null!");   
		}
		m_Sprite_LV3 = FindUIObject("Fighting_Number/Fighting_Number3/Sprite_LV3") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_LV3 == null)
		{
			UnityEngine.Debug.Log("Sprite_LV3 is null!");   
		}
		m_Sprite_Fighting_Number4 = FindUIObject("Fighting_Number/Fighting_Number4/Sprite_Fighting_Number4") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Fighting_Number4 == null)
		{
			UnityEngine.Debug.Log("Sprite_Fighting_Number4 is null!");   
		}
		m_Sprite_Frame4 = FindUIObject("Fighting_Number/Fighting_Number4/Sprite_Frame4") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Frame4 == null)
		{
			UnityEngine.Debug.Log("Sprite_Frame4 is null!");   
		}
		m_Sprite_LV4 = FindUIObject("Fighting_Number/Fighting_Number4/Sprite_LV4") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_LV4 == null)
		{
			UnityEngine.Debug.Log("Sprite_LV4 is null!");   
		}
		m_Sprite_Fighting_Number5 = FindUIObject("Fighting_Number/Fighting_Number5/Sprite_Fighting_Number5") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Fighting_Number5 == null)
		{
			UnityEngine.Debug.Log("Sprite_Fighting_Number5 is null!");   
		}
		m_Sprite_Frame5 = FindUIObject("Fighting_Number/Fighting_Number5/Sprite_Frame5") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Frame5 == null)
		{
			UnityEngine.Debug.Log("Sprite_Frame5 is null!");   
		}
		m_Sprite_LV5 = FindUIObject("Fighting_Number/Fighting_Number5/Sprite_LV5") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_LV5 == null)
		{
			UnityEngine.Debug.Log("Sprite_LV5 is null!");   
		}
		// The leader sprite is a top-level lookup; its stars follow under Star_Leader.
		m_Sprite_Leader = FindUIObject("Sprite_Leader") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Leader == null)
		{
			UnityEngine.Debug.Log("Sprite_Leader is null!");   
		}
		// Leader stars 01 to 05 are looked up one by one under Star_Leader. Each absent star logs
		// its own line, so a row with all five absent shows up as five consecutive messages.
		m_Sprite_L_Star01 = FindUIObject("Star_Leader/Sprite_L_Star01") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_L_Star01 == null)
		{
			UnityEngine.Debug.Log("Sprite_L_Star01 is null!");   
		}
		m_Sprite_L_Star02 = FindUIObject("Star_Leader/Sprite_L_Star02") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_L_Star02 == null)
		{
			UnityEngine.Debug.Log("Sprite_L_Star02 is null!");   
		}
		m_Sprite_L_Star03 = FindUIObject("Star_Leader/Sprite_L_Star03") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_L_Star03 == null)
		{
			UnityEngine.Debug.Log("Sprite_L_Star03 is null!");   
		}
		m_Sprite_L_Star04 = FindUIObject("Star_Leader/Sprite_L_Star04") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_L_Star04 == null)
		{
			UnityEngine.Debug.Log("Sprite_L_Star04 is null!");   
		}
		m_Sprite_L_Star05 = FindUIObject("Star_Leader/Sprite_L_Star05") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_L_Star05 == null)
		{
			UnityEngine.Debug.Log("Sprite_L_Star05 is null!");   
		}
		// Star rows 1 to 4 follow the same five-star pattern under Star_01 to Star_04. The row
		// digit appears in both the parent node and the sprite name, for example
		// Star_01/Sprite1_Star03.
		m_Sprite1_Star01 = FindUIObject("Star_01/Sprite1_Star01") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite1_Star01 == null)
		{
			UnityEngine.Debug.Log("Sprite1_Star01 is null!");   
		}
		m_Sprite1_Star02 = FindUIObject("Star_01/Sprite1_Star02") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite1_Star02 == null)
		{
			UnityEngine.Debug.Log("Sprite1_Star02 is null!");   
		}
		m_Sprite1_Star03 = FindUIObject("Star_01/Sprite1_Star03") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite1_Star03 == null)
		{
			UnityEngine.Debug.Log("Sprite1_Star03 is null!");   
		}
		m_Sprite1_Star04 = FindUIObject("Star_01/Sprite1_Star04") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite1_Star04 == null)
		{
			UnityEngine.Debug.Log("Sprite1_Star04 is null!");   
		}
		m_Sprite1_Star05 = FindUIObject("Star_01/Sprite1_Star05") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite1_Star05 == null)
		{
			UnityEngine.Debug.Log("Sprite1_Star05 is null!");   
		}
		m_Sprite2_Star01 = FindUIObject("Star_02/Sprite2_Star01") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite2_Star01 == null)
		{
			UnityEngine.Debug.Log("Sprite2_Star01 is null!");   
		}
		m_Sprite2_Star02 = FindUIObject("Star_02/Sprite2_Star02") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite2_Star02 == null)
		{
			UnityEngine.Debug.Log("Sprite2_Star02 is null!");   
		}
		m_Sprite2_Star03 = FindUIObject("Star_02/Sprite2_Star03") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite2_Star03 == null)
		{
			UnityEngine.Debug.Log("Sprite2_Star03 is null!");   
		}
		m_Sprite2_Star04 = FindUIObject("Star_02/Sprite2_Star04") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite2_Star04 == null)
		{
			UnityEngine.Debug.Log("Sprite2_Star04 is null!");   
		}
		m_Sprite2_Star05 = FindUIObject("Star_02/Sprite2_Star05") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite2_Star05 == null)
		{
			UnityEngine.Debug.Log("Sprite2_Star05 is null!");   
		}
		// Row 3. Each row's sprite names restart at Star01, so only the row digit tells
		// m_Sprite3_Star01 apart from m_Sprite1_Star01.
		m_Sprite3_Star01 = FindUIObject("Star_03/Sprite3_Star01") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite3_Star01 == null)
		{
			UnityEngine.Debug.Log("Sprite3_Star01 is null!");   
		}
		m_Sprite3_Star02 = FindUIObject("Star_03/Sprite3_Star02") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite3_Star02 == null)
		{
			UnityEngine.Debug.Log("Sprite3_Star02 is null!");   
		}
		m_Sprite3_Star03 = FindUIObject("Star_03/Sprite3_Star03") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite3_Star03 == null)
		{
			UnityEngine.Debug.Log("Sprite3_Star03 is null!");   
		}
		m_Sprite3_Star04 = FindUIObject("Star_03/Sprite3_Star04") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite3_Star04 == null)
		{
			UnityEngine.Debug.Log("Sprite3_Star04 is null!");   
		}
		m_Sprite3_Star05 = FindUIObject("Star_03/Sprite3_Star05") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite3_Star05 == null)
		{
			UnityEngine.Debug.Log("Sprite3_Star05 is null!");   
		}
		m_Sprite4_Star01 = FindUIObject("Star_04/Sprite4_Star01") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite4_Star01 == null)
		{
			UnityEngine.Debug.Log("Sprite4_Star01 is null!");   
		}
		m_Sprite4_Star02 = FindUIObject("Star_04/Sprite4_Star02") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite4_Star02 == null)
		{
			UnityEngine.Debug.Log("Sprite4_Star02 is null!");   
		}
		m_Sprite4_Star03 = FindUIObject("Star_04/Sprite4_Star03") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite4_Star03 == null)
		{
			UnityEngine.Debug.Log("Sprite4_Star03 is null!");   
		}
		m_Sprite4_Star04 = FindUIObject("Star_04/Sprite4_Star04") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite4_Star04 == null)
		{
			UnityEngine.Debug.Log("Sprite4_Star04 is null!");   
		}
		m_Sprite4_Star05 = FindUIObject("Star_04/Sprite4_Star05") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite4_Star05 == null)
		{
			UnityEngine.Debug.Log("Sprite4_Star05 is null!");   
		}
		// Skill pictures are cast to IXUIPicture. An object at this path that does not implement
		// IXUIPicture fails the cast and is logged as null, just like an absent node.
		m_Texture_Skill01 = FindUIObject("Skill/Skill01/Texture_Skill01") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Skill01 == null)
		{
			UnityEngine.Debug.Log("Texture_Skill01 is null!");   
		}
		m_Texture_Skill02 = FindUIObject("Skill/Skill02/Texture_Skill02") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Skill02 == null)
		{
			UnityEngine.Debug.Log("Texture_Skill02 is null!");   
		}
		m_Texture_Skill03 = FindUIObject("Skill/Skill03/Texture_Skill03") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Skill03 == null)
		{
			UnityEngine.Debug.Log("Texture_Skill03 is null!");   
		}
		m_Texture_Skill04 = FindUIObject("Skill/Skill04/Texture_Skill04") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Skill04 == null)
		{
			UnityEngine.Debug.Log("Texture_Skill04 is null!");   
		}
		m_Texture_Skill05 = FindUIObject("Skill/Skill05/Texture_Skill05") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Skill05 == null)
		{
			UnityEngine.Debug.Log("Texture_Skill05 is null!");   
		}
		// Text icons are the last per-slot lookups; like the level labels, their paths carry the
		// slot digit twice.
		m_Text_Icon_N1 = FindUIObject("Fighting_Number/Fighting_Number1/Text_Icon_N1") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_N1 == null)
		{
			UnityEngine.Debug.Log("Text_Icon_N1 is null!");   
		}
		m_Text_Icon_N2 = FindUIObject("Fighting_Number/Fighting_Number2/Text_Icon_N2") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_N2 == null)
		{
			UnityEngine.Debug.Log("Text_Icon_N2 is null!");   
		}
		m_Text_Icon_N3 = FindUIObject("Fighting_Number/Fighting_Number3/Text_Icon_N3") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_N3 == null)
		{
			UnityEngine.Debug.Log("Text_Icon_N3 is null!");   
		}
		m_Text_Icon_N4 = FindUIObject("Fighting_Number/Fighting_Number4/Text_Icon_N4") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_N4 == null)
		{
			UnityEngine.Debug.Log("Text_Icon_N4 is null!");   
		}
		m_Text_Icon_N5 = FindUIObject("Fighting_Number/Fighting_Number5/Text_Icon_N5") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_N5 == null)
		{
			UnityEngine.Debug.Log("Text_Icon_N5 is null!");   
		}
		// Checked once, after all 82 lookups, so the handler sees the final result of every
		// lookup. If it ran before them, every field would still be null and all 82 would be
		// warned about and replaced. With the flag off, nulls stay in place, and code that calls a
		// member on one of these fields must test it first or get a NullReferenceException.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
			// Runs in the same call as the lookups. So when Init returns with protection on, every
			// field has either been found or gone through the replacement step.
			HandleNullException ();
		}
	}
	
	/// <summary>
	/// Walks the same 82 fields in the same order as Init. For each field still null, it logs a
	/// warning and assigns whatever the UI manager returns for that field's type name, cast to the
	/// field's interface. Fields that already hold a reference are left untouched, so calling it
	/// again only touches fields still null. Worked case: with protection on and only
	/// m_Label_Explan absent, Init logs Label_Explan is null!, then this method logs one warning
	/// and assigns just that field.
	/// </summary>
	public void HandleNullException()
	{
		// Each block tests the field again rather than relying on Init's earlier check, which is
		// why the method can also be called on its own after Init.
		if (m_Button_Close == null)
		{
			// Warnings carry the fixed dialog tag DlgPetFightingUi and the same widget name Init
			// logged, so the info line and the warning line for one widget can be matched by that
			// name.
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Button_Close------ is null. ");    
			// The type-name string is the only thing that selects the replacement: XUIButton for
			// every IXUIButton field, XUILabel for labels, XUISprite for sprites and XUIPicture
			// for pictures. Because of the as cast, the field is still null after this line if the
			// returned object does not implement IXUIButton. No second warning is logged in that
			// case.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Fighting_Number1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Fighting_Number1------ is null. ");    
			// Every missing slot button is filled from an identical XUIButton request. Whether
			// these fields end up sharing one object depends on what the manager returns for that
			// name.
			m_Fighting_Number1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Fighting_Number2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Fighting_Number2------ is null. ");    
			m_Fighting_Number2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Fighting_Number3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Fighting_Number3------ is null. ");    
			m_Fighting_Number3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Fighting_Number4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Fighting_Number4------ is null. ");    
			m_Fighting_Number4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Fighting_Number5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Fighting_Number5------ is null. ");    
			m_Fighting_Number5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_yijian == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Button_yijian------ is null. ");    
			m_Button_yijian = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Label_Leader_Name == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Leader_Name------ is null. ");    
			// Label blocks switch the request to XUILabel. A button block copied here without
			// changing that string would request XUIButton, and the IXUILabel cast would leave the
			// field null.
			m_Label_Leader_Name = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Name01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Name01------ is null. ");    
			// Name labels 01 to 04 each get their own XUILabel request. If all four came back null
			// in Init, four separate warnings appear here.
			m_Label_Name01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Name02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Name02------ is null. ");    
			m_Label_Name02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Name03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Name03------ is null. ");    
			m_Label_Name03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Name04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Name04------ is null. ");    
			m_Label_Name04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Explan == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Explan------ is null. ");    
			m_Label_Explan = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock20 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock20------ is null. ");    
			// The unlock labels are handled in the same order Init found them, 20, 30, LV, 50,
			// followed by the money labels 40, 30, 50, LV.
			m_Label_Unlock20 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock30 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock30------ is null. ");    
			m_Label_Unlock30 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_UnlockLV == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_UnlockLV------ is null. ");    
			m_Label_UnlockLV = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock50 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock50------ is null. ");    
			m_Label_Unlock50 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock40_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock40_Money------ is null. ");    
			m_Label_Unlock40_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock30_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock30_Money------ is null. ");    
			m_Label_Unlock30_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Unlock50_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Unlock50_Money------ is null. ");    
			m_Label_Unlock50_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_UnlockLV_Money == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_UnlockLV_Money------ is null. ");    
			m_Label_UnlockLV_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Leader == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_Leader------ is null. ");    
			m_Label_Leader = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LV1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_LV1------ is null. ");    
			// Level labels 1 to 5 follow the unlock and leader labels, still with the XUILabel
			// request.
			m_Label_LV1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LV2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_LV2------ is null. ");    
			m_Label_LV2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LV3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_LV3------ is null. ");    
			m_Label_LV3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LV4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_LV4------ is null. ");    
			m_Label_LV4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LV5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Label_LV5------ is null. ");    
			m_Label_LV5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Sprite_Unlock50 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Unlock50------ is null. ");    
			// Sprite blocks switch to XUISprite. All 45 sprite fields use this one string, from
			// the unlock sprites through the slot triples to the star rows.
			m_Sprite_Unlock50 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Unlock40 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Unlock40------ is null. ");    
			m_Sprite_Unlock40 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Unlock30 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Unlock30------ is null. ");    
			m_Sprite_Unlock30 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_UnlockLV == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_UnlockLV------ is null. ");    
			m_Sprite_UnlockLV = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fighting_Number1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Fighting_Number1------ is null. ");    
			// Slot triples are checked in the order number, frame, level for each slot, matching
			// Init, so the warnings for one slot appear together in the log.
			m_Sprite_Fighting_Number1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Frame1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Frame1------ is null. ");    
			m_Sprite_Frame1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_LV1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_LV1------ is null. ");    
			m_Sprite_LV1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fighting_Number2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Fighting_Number2------ is null. ");    
			m_Sprite_Fighting_Number2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Frame2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Frame2------ is null. ");    
			m_Sprite_Frame2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_LV2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_LV2------ is null. ");    
			m_Sprite_LV2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fighting_Number3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Fighting_Number3------ is null. ");    
			m_Sprite_Fighting_Number3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Frame3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Frame3------ is null. ");    
			m_Sprite_Frame3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_LV3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_LV3------ is null. ");    
			m_Sprite_LV3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fighting_Number4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Fighting_Number4------ is null. ");    
			m_Sprite_Fighting_Number4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Frame4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Frame4------ is null. ");    
			m_Sprite_Frame4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_LV4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_LV4------ is null. ");    
			m_Sprite_LV4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fighting_Number5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Fighting_Number5------ is null. ");    
			m_Sprite_Fighting_Number5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Frame5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Frame5------ is null. ");    
			m_Sprite_Frame5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_LV5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_LV5------ is null. ");    
			m_Sprite_LV5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Leader == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_Leader------ is null. ");    
			// The leader sprite comes next, then the five leader stars. A leader row with all five
			// stars absent produces five warnings and five replacements, one per star.
			m_Sprite_Leader = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_L_Star01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_L_Star01------ is null. ");    
			m_Sprite_L_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_L_Star02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_L_Star02------ is null. ");    
			m_Sprite_L_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_L_Star03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_L_Star03------ is null. ");    
			m_Sprite_L_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_L_Star04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_L_Star04------ is null. ");    
			m_Sprite_L_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_L_Star05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite_L_Star05------ is null. ");    
			m_Sprite_L_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite1_Star01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite1_Star01------ is null. ");    
			// Rows 1 to 4 each produce up to five warnings, in star order 01 to 05.
			m_Sprite1_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite1_Star02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite1_Star02------ is null. ");    
			m_Sprite1_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite1_Star03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite1_Star03------ is null. ");    
			m_Sprite1_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite1_Star04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite1_Star04------ is null. ");    
			m_Sprite1_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite1_Star05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite1_Star05------ is null. ");    
			m_Sprite1_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite2_Star01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite2_Star01------ is null. ");    
			m_Sprite2_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite2_Star02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite2_Star02------ is null. ");    
			m_Sprite2_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite2_Star03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite2_Star03------ is null. ");    
			m_Sprite2_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite2_Star04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite2_Star04------ is null. ");    
			m_Sprite2_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite2_Star05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite2_Star05------ is null. ");    
			m_Sprite2_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite3_Star01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite3_Star01------ is null. ");    
			m_Sprite3_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite3_Star02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite3_Star02------ is null. ");    
			m_Sprite3_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite3_Star03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite3_Star03------ is null. ");    
			m_Sprite3_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite3_Star04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite3_Star04------ is null. ");    
			m_Sprite3_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite3_Star05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite3_Star05------ is null. ");    
			m_Sprite3_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite4_Star01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite4_Star01------ is null. ");    
			// Row 4 is the last sprite group; the picture blocks after it switch the request
			// string again.
			m_Sprite4_Star01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite4_Star02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite4_Star02------ is null. ");    
			m_Sprite4_Star02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite4_Star03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite4_Star03------ is null. ");    
			m_Sprite4_Star03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite4_Star04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite4_Star04------ is null. ");    
			m_Sprite4_Star04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite4_Star05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Sprite4_Star05------ is null. ");    
			m_Sprite4_Star05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Texture_Skill01 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Texture_Skill01------ is null. ");    
			// Picture blocks use XUIPicture for both the skill textures and the slot text icons.
			m_Texture_Skill01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Skill02 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Texture_Skill02------ is null. ");    
			m_Texture_Skill02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Skill03 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Texture_Skill03------ is null. ");    
			m_Texture_Skill03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Skill04 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Texture_Skill04------ is null. ");    
			m_Texture_Skill04 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Skill05 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Texture_Skill05------ is null. ");    
			m_Texture_Skill05 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_N1 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Text_Icon_N1------ is null. ");    
			// Text icons are the last fields checked, slots 1 to 5, matching the end of Init.
			m_Text_Icon_N1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_N2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Text_Icon_N2------ is null. ");    
			m_Text_Icon_N2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_N3 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Text_Icon_N3------ is null. ");    
			m_Text_Icon_N3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_N4 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Text_Icon_N4------ is null. ");    
			m_Text_Icon_N4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_N5 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFightingUi : Text_Icon_N5------ is null. ");    
			// After this last assignment the method returns. It keeps no record of which fields
			// were replaced, so the warnings in the log are the only trace of that.
			m_Text_Icon_N5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
	}
}
