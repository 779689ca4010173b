/*
 * Binds the named widgets of one UI panel to typed fields, so other code can drive them without
 * searching the hierarchy. Init first runs the base initialisation. It then resolves every field
 * with FindUIObject, using a slash-separated path inside the panel, casts each result to its
 * widget interface, and logs every miss. When the UIManager singleton reports ProtectionEnabled,
 * Init ends by calling HandleNullException. That method walks the same fields in the same order
 * and refills each one still null from UIManager's GetComponent, using the interface's name
 * without its leading I. The fields are shared public state; within this class only these two
 * methods touch them.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
/// <summary>
/// Holds one public field per widget, 152 in all, grouped by interface type rather than by screen
/// region. The region shows only in each field's lookup path. The paths split the widgets among
/// four subtrees, Function1 to Function4, plus a MainMenu subtree of checkboxes and a few nodes at
/// the panel root. No declaration has an initialiser, so every field is null until Init runs.
/// </summary>
public class DlgHolyMainBehaviour : XUIPanel {

	/// <summary>
	/// Thirteen buttons. GoRift, Close and State sit at the panel root. Four sit in Function1, one
	/// in Function2, three in Function3 and two in Function4.
	/// </summary>
	public IXUIButton m_Button_GoRift;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_SeeBornSkill;
	/// <summary>
	/// Deft, Intensify, Imbue and Break each sit in a different subtree, Function1 to Function4 in
	/// that order. The same four words, with a 1 suffix, name the four MainMenu checkboxes and
	/// their labels declared further down.
	/// </summary>
	public IXUIButton m_Button_Deft;
	/// <summary>
	/// Ok_G1 and No_G1 share Function1/Group_Right_Action2, a different action group from
	/// Button_Deft, which is in Group_Right_Action1. Both action groups are also held as group
	/// fields, so this pair can be reached as a unit through m_Group_Right_Action2 as well as one
	/// by one.
	/// </summary>
	public IXUIButton m_Button_Ok_G1;
	public IXUIButton m_Button_No_G1;
	public IXUIButton m_Button_Intensify;
	public IXUIButton m_Button_Imbue;
	/// <summary>
	/// Send and NoSend are children of Group_Button2 inside Function3/Panel_ImbueConfirmBox. That
	/// panel is held whole in m_Panel_ImbueConfirmBox, and its DelImbue and AddImbue labels have
	/// their own fields.
	/// </summary>
	public IXUIButton m_Button_Send;
	public IXUIButton m_Button_NoSend;
	public IXUIButton m_Button_SeeRange;
	public IXUIButton m_Button_Break;
	/// <summary>
	/// Button_State is at the panel root, and its caption is the separately held m_Label_State at
	/// Button_State/Label_State. Renaming or moving the button node in the UI resource breaks both
	/// lookups at once.
	/// </summary>
	public IXUIButton m_Button_State;
	/// <summary>
	/// Both frame sprites sit under an XXX_MainFrame node at the panel root, frame02 declared and
	/// resolved before frame01. A second XXX_MainFrame node exists inside Function1/Group_SkillPool
	/// and holds Sprite_BGStretch, so the node name alone does not say which frame a path means.
	/// </summary>
	public IXUISprite m_Sprite_frame02;
	public IXUISprite m_Sprite_frame01;
	/// <summary>
	/// Arrows1 to Arrows4 sit one per Cp1_R to Cp4_R node of Function1's right-hand
	/// Group_Completeness_R, beside the matching right-side progress bar and the two labels at that
	/// node.
	/// </summary>
	public IXUISprite m_Sprite_Arrows1;
	public IXUISprite m_Sprite_Arrows2;
	public IXUISprite m_Sprite_Arrows3;
	public IXUISprite m_Sprite_Arrows4;
	/// <summary>
	/// Arrows0 is declared after Arrows4 but does not belong to any Cp node. Its path ends directly
	/// under Function1/Group_R.
	/// </summary>
	public IXUISprite m_Sprite_Arrows0;
	/// <summary>
	/// The stretched background lives in the skill-pool group's own XXX_MainFrame, not in the root
	/// frame that holds frame01 and frame02.
	/// </summary>
	public IXUISprite m_Sprite_BGStretch;
	/// <summary>
	/// Sixteen star sprites, all under Function4: LeftStar1 to LeftStar8 in Group_L/Group_LeftStar,
	/// and RightStar1 to RightStar8 in Group_R/Group_RightStar. Each star has its own field, its
	/// own lookup in Init and its own fallback block in HandleNullException. Changing the count
	/// therefore means editing the declarations, both methods and the UI resource together.
	/// </summary>
	public IXUISprite m_LeftStar1;
	public IXUISprite m_LeftStar2;
	public IXUISprite m_LeftStar3;
	public IXUISprite m_LeftStar4;
	public IXUISprite m_LeftStar5;
	public IXUISprite m_LeftStar6;
	public IXUISprite m_LeftStar7;
	public IXUISprite m_LeftStar8;
	/// <summary>
	/// The right-hand stars hang under Function4/Group_R, the same node that m_Group_R holds as a
	/// whole group.
	/// </summary>
	public IXUISprite m_RightStar1;
	public IXUISprite m_RightStar2;
	public IXUISprite m_RightStar3;
	public IXUISprite m_RightStar4;
	public IXUISprite m_RightStar5;
	public IXUISprite m_RightStar6;
	public IXUISprite m_RightStar7;
	public IXUISprite m_RightStar8;
	/// <summary>
	/// Seven list widgets. Three are Expend lists, one in each Currency2 node of Function1,
	/// Function2 and Function4. Function3 has no Expend list and holds the equipment bag and
	/// imbue-hole lists instead. Item_Drag_G1 is the only list outside the Function subtrees: it
	/// sits under the root Group_Left despite its G1 suffix.
	/// </summary>
	public IXUIList m_Item_Drag_G1;
	public IXUIList m_List_Expend_G1;
	/// <summary>
	/// The skill-pool list is nested in Panel_SkillPool inside Function1/Group_SkillPool. Its
	/// containing group and its background sprite are bound separately.
	/// </summary>
	public IXUIList m_List_Label_Content_SkillPool;
	public IXUIList m_List_Expend_G2;
	public IXUIList m_List_Equip_Bag;
	/// <summary>
	/// List_Equip_ImbueHole is inside the Function3/Equip_ImbueHole node, and that node is also
	/// kept as the group m_Equip_ImbueHole. Parent and child are resolved by two independent
	/// lookups, so one can bind while the other is missing.
	/// </summary>
	public IXUIList m_List_Equip_ImbueHole;
	public IXUIList m_List_Expend_G4;
	/// <summary>
	/// Eighteen group handles. Function1 to Function4 are the top-level subtrees that every
	/// Function path starts from. Each of the others is a container nested inside one of them.
	/// </summary>
	public IXUIGroup m_Function1;
	public IXUIGroup m_Group_SmallRight1;
	public IXUIGroup m_Group_SmallRight2;
	public IXUIGroup m_Group_Right_Action1;
	public IXUIGroup m_Group_Right_Action2;
	public IXUIGroup m_Group_SkillPool;
	public IXUIGroup m_Function2;
	/// <summary>
	/// Group_R1 and Group_R2 are siblings under Function2/Group_R. The right-hand grow-change and
	/// all-property labels live in Group_R1, and Label_EquipMax lives in Group_R2. The right-hand
	/// equip-level labels sit directly in Group_R, outside both.
	/// </summary>
	public IXUIGroup m_Group_R1;
	public IXUIGroup m_Group_R2;
	public IXUIGroup m_Group_Right_Action3;
	public IXUIGroup m_Function3;
	public IXUIGroup m_Equip_ImbueHole;
	/// <summary>
	/// The imbue confirm box is a group inside Function3. It contains the Send and NoSend buttons
	/// and the DelImbue and AddImbue label pairs bound further down.
	/// </summary>
	public IXUIGroup m_Panel_ImbueConfirmBox;
	public IXUIGroup m_Function4;
	/// <summary>
	/// m_Group_R is bound to Function4/Group_R only. Function1 and Function2 each have their own
	/// Group_R node, but those appear only as path segments and have no field of their own.
	/// </summary>
	public IXUIGroup m_Group_R;
	public IXUIGroup m_Group_Right_Action4;
	public IXUIGroup m_Panel_Imbue;
	/// <summary>
	/// Group_BreakMax and Panel_Imbue are both direct children of Function4, beside Group_R and
	/// Group_Right_Action4.
	/// </summary>
	public IXUIGroup m_Group_BreakMax;
	/// <summary>
	/// Sixty-five plain labels, the largest block. The _G1, _G2, _G3 and _G4 suffixes match the
	/// Function subtree each label lives in. Many unsuffixed labels, though, also belong to
	/// Function2 or Function4, such as GrowChange, EquipLv and AllProperty1_L. The lookup path, not
	/// the name, tells where a label is.
	/// </summary>
	public IXUILabel m_Label_Property;
	public IXUILabel m_Label_Perfect;
	public IXUILabel m_Label_BornSkillText;
	public IXUILabel m_Label_Completeness1;
	public IXUILabel m_Label_Completeness2;
	public IXUILabel m_Label_Completeness3;
	public IXUILabel m_Label_Completeness4;
	/// <summary>
	/// The Function1 all-property labels are declared from 4 down to 1 and resolved in that same
	/// order. Their Function4 counterparts, named _L without the trailing 1, start with 1 and are
	/// split around the BornSkillText and completeness labels.
	/// </summary>
	public IXUILabel m_Label_AllProperty4_L1;
	public IXUILabel m_Label_AllProperty3_L1;
	public IXUILabel m_Label_AllProperty2_L1;
	public IXUILabel m_Label_AllProperty1_L1;
	public IXUILabel m_Label_Property_R;
	/// <summary>
	/// Each Cp1_R to Cp4_R node in Function1 holds two text widgets. One is a plain IXUILabel
	/// ending in _R2, declared here. The other is an IXUIDynamicLabel ending only in _R, declared
	/// near the end of the field list. The right-side progress bar and the arrow sprite sit at the
	/// same node.
	/// </summary>
	public IXUILabel m_Label_Completeness1_R2;
	public IXUILabel m_Label_Completeness2_R2;
	public IXUILabel m_Label_Completeness3_R2;
	public IXUILabel m_Label_Completeness4_R2;
	public IXUILabel m_Label_BornSkillText_R;
	public IXUILabel m_Label_Perfect_R;
	/// <summary>
	/// Label_Deft is a child of Button_Deft, so its path runs through the button node.
	/// </summary>
	public IXUILabel m_Label_Deft;
	/// <summary>
	/// Currency1 holds the money label and Currency2 the Expend list, in Function1 and in
	/// Function2. Function4 has a Currency2 list but no money-label field.
	/// </summary>
	public IXUILabel m_Label_Money_G1;
	public IXUILabel m_Label_Tip_G1;
	public IXUILabel m_Label_AllProperty_G2;
	public IXUILabel m_Label_GrowChange;
	public IXUILabel m_Label_GrowChangeValue;
	/// <summary>
	/// The Function2 equip-level labels come in name and value pairs: EquipLv with EquipLvValue on
	/// the left, and EquipLv_R with EquipLvValue_R directly in Group_R on the right.
	/// </summary>
	public IXUILabel m_Label_EquipLv;
	public IXUILabel m_Label_EquipLvValue;
	public IXUILabel m_Label_AllPropertyValue_G2;
	public IXUILabel m_Label_EquipLv_R;
	public IXUILabel m_Label_EquipLvValue_R;
	public IXUILabel m_Label_AllProperty_G2_R;
	public IXUILabel m_Label_GrowChange_R;
	public IXUILabel m_Label_GrowChangeValue_R;
	public IXUILabel m_Label_AllPropertyValue_G2_R;
	public IXUILabel m_Label_EquipMax;
	public IXUILabel m_Label_Tip_G2;
	public IXUILabel m_Label_Money_G2;
	public IXUILabel m_Label_BornSkillText_G3;
	/// <summary>
	/// The confirm box has two label groups, Group_DelImbue and Group_AddImbue. Each group holds a
	/// Text label and a second label with the same base name.
	/// </summary>
	public IXUILabel m_Label_DelImbueText_G3;
	public IXUILabel m_Label_DelImbue_G3;
	public IXUILabel m_Label_AddImbueText_G3;
	public IXUILabel m_Label_AddImbue_G3;
	/// <summary>
	/// The Function4 left-side labels are spread over Group_L. The completeness labels are one
	/// level deeper, in Group_Completeness/Cp1 to Cp4, next to the Completeness*_G4 progress bars.
	/// </summary>
	public IXUILabel m_Label_AllProperty1_L;
	public IXUILabel m_Label_BornSkillText_L;
	public IXUILabel m_Label_Completeness1_G4;
	public IXUILabel m_Label_Completeness2_G4;
	public IXUILabel m_Label_Completeness3_G4;
	public IXUILabel m_Label_Completeness4_G4;
	public IXUILabel m_Label_AllProperty2_L;
	public IXUILabel m_Label_AllProperty3_L;
	public IXUILabel m_Label_AllProperty4_L;
	public IXUILabel m_Label_EquipLevel_L;
	public IXUILabel m_Label_BornSkillText_R_G4;
	public IXUILabel m_Label_Completeness1_R_G4;
	public IXUILabel m_Label_Completeness2_R_G4;
	public IXUILabel m_Label_Completeness3_R_G4;
	public IXUILabel m_Label_Completeness4_R_G4;
	public IXUILabel m_Label_EquipLevel_R;
	/// <summary>
	/// The two imbue skill labels are the only widgets bound inside Function4/Panel_Imbue, one for
	/// each side.
	/// </summary>
	public IXUILabel m_Label_ImbueSkillText_L;
	public IXUILabel m_Label_ImbueSkillText_R;
	/// <summary>
	/// Each MainMenu label is a child of the checkbox with the same base name, for example
	/// MainMenu/Checkbox_Deft1/Label_Deft1.
	/// </summary>
	public IXUILabel m_Label_Deft1;
	public IXUILabel m_Label_Intensify1;
	public IXUILabel m_Label_Imbue1;
	public IXUILabel m_Label_Break1;
	public IXUILabel m_Label_State;
	/// <summary>
	/// Label_NoEquip is bound at the panel root, outside every Function subtree.
	/// </summary>
	public IXUILabel m_Label_NoEquip;
	/// <summary>
	/// Sixteen progress bars in four sets of four: Function1 left, Function1 right, Function4 left
	/// and Function4 right. The digit in each name matches the Cp1 to Cp4 (or Cp1_R to Cp4_R) node
	/// that holds the bar.
	/// </summary>
	public IXUIProgress m_Completeness1;
	public IXUIProgress m_Completeness2;
	public IXUIProgress m_Completeness3;
	public IXUIProgress m_Completeness4;
	public IXUIProgress m_Completeness1_R;
	public IXUIProgress m_Completeness2_R;
	public IXUIProgress m_Completeness3_R;
	public IXUIProgress m_Completeness4_R;
	public IXUIProgress m_Completeness1_G4;
	public IXUIProgress m_Completeness2_G4;
	public IXUIProgress m_Completeness3_G4;
	public IXUIProgress m_Completeness4_G4;
	/// <summary>
	/// The Function4 right-hand bars live in Group_R/Group_Completeness/Cp*_R. That group name has
	/// no _R suffix, unlike Function1's Group_Completeness_R, so the two right-hand paths are not
	/// parallel.
	/// </summary>
	public IXUIProgress m_Completeness1_R_G4;
	public IXUIProgress m_Completeness2_R_G4;
	public IXUIProgress m_Completeness3_R_G4;
	public IXUIProgress m_Completeness4_R_G4;
	/// <summary>
	/// Four dynamic labels, the only IXUIDynamicLabel fields. Each shares its Cp*_R node in
	/// Function1 with a plain _R2 label, and the names differ only by that trailing 2.
	/// </summary>
	public IXUIDynamicLabel m_Label_Completeness1_R;
	public IXUIDynamicLabel m_Label_Completeness2_R;
	public IXUIDynamicLabel m_Label_Completeness3_R;
	public IXUIDynamicLabel m_Label_Completeness4_R;
	/// <summary>
	/// Five checkboxes. Checkbox_Draw is in Function1/Group_Right_Action1 beside Button_Deft. The
	/// other four are direct children of MainMenu, and each has a label child bound in the label
	/// block.
	/// </summary>
	public IXUICheckBox m_Checkbox_Draw;
	public IXUICheckBox m_Checkbox_Deft1;
	public IXUICheckBox m_Checkbox_Intensify1;
	public IXUICheckBox m_Checkbox_Imbue1;
	public IXUICheckBox m_Checkbox_Break1;
	/// <summary>
	/// Binds the fields in a fixed order: buttons, sprites, lists, groups, labels, progress bars,
	/// dynamic labels, checkboxes. Every field is assigned unconditionally, so a second call
	/// replaces earlier values, with null wherever a path no longer resolves. A miss is only logged
	/// and execution moves to the next lookup, so one bad path never stops the rest from binding.
	/// The optional repair pass runs last.
	/// </summary>
	public override void Init()
	{
		// The base panel initialisation runs before any FindUIObject call here.
		base.Init();
		// Every lookup below follows this pattern. FindUIObject takes a path relative to this
		// panel, and the as cast gives null both when the call returns null and when it returns an
		// object that does not implement the requested interface. The null check cannot tell those
		// two cases apart.
		m_Button_GoRift = this.FindUIObject( "Button_GoRift" ) as IXUIButton;
		// The log text is the last segment of the path followed by "is null!". A console message
		// maps back to a node name, not to the full path.
		if( m_Button_GoRift == null )
		{
			// Debug.Log writes at normal level and does not stop Init. Any field left null here
			// reaches the protection step below still null.
			Debug.Log( "Button_GoRift is null!" );
		}
		m_Button_Close = this.FindUIObject( "Button_Close" ) as IXUIButton;
		if( m_Button_Close == null )
		{
			Debug.Log( "Button_Close is null!" );
		}
		// Paths can run several levels deep. Here the button is found through Function1, its
		// Group_R, then Group_SmallRight1. An intermediate node renamed in the UI resource makes
		// this lookup miss even if the button itself is unchanged.
		m_Button_SeeBornSkill = this.FindUIObject( "Function1/Group_R/Group_SmallRight1/Button_SeeBornSkill" ) as IXUIButton;
		if( m_Button_SeeBornSkill == null )
		{
			Debug.Log( "Button_SeeBornSkill is null!" );
		}
		m_Button_Deft = this.FindUIObject( "Function1/Group_Right_Action1/Button_Deft" ) as IXUIButton;
		if( m_Button_Deft == null )
		{
			Debug.Log( "Button_Deft is null!" );
		}
		m_Button_Ok_G1 = this.FindUIObject( "Function1/Group_Right_Action2/Button_Ok_G1" ) as IXUIButton;
		if( m_Button_Ok_G1 == null )
		{
			Debug.Log( "Button_Ok_G1 is null!" );
		}
		m_Button_No_G1 = this.FindUIObject( "Function1/Group_Right_Action2/Button_No_G1" ) as IXUIButton;
		if( m_Button_No_G1 == null )
		{
			Debug.Log( "Button_No_G1 is null!" );
		}
		// Button_Intensify is the only button bound in Function2, inside Group_Right_Action3.
		m_Button_Intensify = this.FindUIObject( "Function2/Group_Right_Action3/Button_Intensify" ) as IXUIButton;
		if( m_Button_Intensify == null )
		{
			Debug.Log( "Button_Intensify is null!" );
		}
		// Button_Imbue sits directly under Function3, with no intermediate group, unlike the
		// action buttons of Function1, Function2 and Function4.
		m_Button_Imbue = this.FindUIObject( "Function3/Button_Imbue" ) as IXUIButton;
		if( m_Button_Imbue == null )
		{
			Debug.Log( "Button_Imbue is null!" );
		}
		m_Button_Send = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_Button2/Button_Send" ) as IXUIButton;
		if( m_Button_Send == null )
		{
			Debug.Log( "Button_Send is null!" );
		}
		m_Button_NoSend = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_Button2/Button_NoSend" ) as IXUIButton;
		if( m_Button_NoSend == null )
		{
			Debug.Log( "Button_NoSend is null!" );
		}
		// In Function4, SeeRange is in Group_R and Break is in Group_Right_Action4. These two are
		// the only Function4 buttons bound here.
		m_Button_SeeRange = this.FindUIObject( "Function4/Group_R/Button_SeeRange" ) as IXUIButton;
		if( m_Button_SeeRange == null )
		{
			Debug.Log( "Button_SeeRange is null!" );
		}
		m_Button_Break = this.FindUIObject( "Function4/Group_Right_Action4/Button_Break" ) as IXUIButton;
		if( m_Button_Break == null )
		{
			Debug.Log( "Button_Break is null!" );
		}
		// Button_State has no subtree prefix because it is a direct child of the panel root, like
		// GoRift and Close.
		m_Button_State = this.FindUIObject( "Button_State" ) as IXUIButton;
		if( m_Button_State == null )
		{
			Debug.Log( "Button_State is null!" );
		}
		// Both frame paths start at the root XXX_MainFrame. Their names come from the UI resource
		// and are used exactly as written.
		m_Sprite_frame02 = this.FindUIObject( "XXX_MainFrame/Sprite_frame02" ) as IXUISprite;
		if( m_Sprite_frame02 == null )
		{
			Debug.Log( "Sprite_frame02 is null!" );
		}
		m_Sprite_frame01 = this.FindUIObject( "XXX_MainFrame/Sprite_frame01" ) as IXUISprite;
		if( m_Sprite_frame01 == null )
		{
			Debug.Log( "Sprite_frame01 is null!" );
		}
		// The four arrow lookups differ only in the Cp number and the sprite number. Editing one
		// path without the others breaks that pairing.
		m_Sprite_Arrows1 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp1_R/Sprite_Arrows1" ) as IXUISprite;
		if( m_Sprite_Arrows1 == null )
		{
			Debug.Log( "Sprite_Arrows1 is null!" );
		}
		m_Sprite_Arrows2 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp2_R/Sprite_Arrows2" ) as IXUISprite;
		if( m_Sprite_Arrows2 == null )
		{
			Debug.Log( "Sprite_Arrows2 is null!" );
		}
		m_Sprite_Arrows3 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp3_R/Sprite_Arrows3" ) as IXUISprite;
		if( m_Sprite_Arrows3 == null )
		{
			Debug.Log( "Sprite_Arrows3 is null!" );
		}
		m_Sprite_Arrows4 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp4_R/Sprite_Arrows4" ) as IXUISprite;
		if( m_Sprite_Arrows4 == null )
		{
			Debug.Log( "Sprite_Arrows4 is null!" );
		}
		// Arrows0 has no Cp segment, so it still binds if the Group_Completeness_R subtree is
		// missing.
		m_Sprite_Arrows0 = this.FindUIObject( "Function1/Group_R/Sprite_Arrows0" ) as IXUISprite;
		if( m_Sprite_Arrows0 == null )
		{
			Debug.Log( "Sprite_Arrows0 is null!" );
		}
		// This path reaches a second XXX_MainFrame, nested inside Function1/Group_SkillPool.
		m_Sprite_BGStretch = this.FindUIObject( "Function1/Group_SkillPool/XXX_MainFrame/Sprite_BGStretch" ) as IXUISprite;
		if( m_Sprite_BGStretch == null )
		{
			Debug.Log( "Sprite_BGStretch is null!" );
		}
		// The left stars are resolved one by one, from 1 to 8, all under
		// Function4/Group_L/Group_LeftStar.
		m_LeftStar1 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar1" ) as IXUISprite;
		if( m_LeftStar1 == null )
		{
			Debug.Log( "LeftStar1 is null!" );
		}
		m_LeftStar2 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar2" ) as IXUISprite;
		if( m_LeftStar2 == null )
		{
			Debug.Log( "LeftStar2 is null!" );
		}
		m_LeftStar3 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar3" ) as IXUISprite;
		if( m_LeftStar3 == null )
		{
			Debug.Log( "LeftStar3 is null!" );
		}
		m_LeftStar4 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar4" ) as IXUISprite;
		if( m_LeftStar4 == null )
		{
			Debug.Log( "LeftStar4 is null!" );
		}
		m_LeftStar5 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar5" ) as IXUISprite;
		if( m_LeftStar5 == null )
		{
			Debug.Log( "LeftStar5 is null!" );
		}
		m_LeftStar6 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar6" ) as IXUISprite;
		if( m_LeftStar6 == null )
		{
			Debug.Log( "LeftStar6 is null!" );
		}
		m_LeftStar7 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar7" ) as IXUISprite;
		if( m_LeftStar7 == null )
		{
			Debug.Log( "LeftStar7 is null!" );
		}
		m_LeftStar8 = this.FindUIObject( "Function4/Group_L/Group_LeftStar/LeftStar8" ) as IXUISprite;
		if( m_LeftStar8 == null )
		{
			Debug.Log( "LeftStar8 is null!" );
		}
		// The right stars mirror the left ones under Function4/Group_R/Group_RightStar, again from
		// 1 to 8.
		m_RightStar1 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar1" ) as IXUISprite;
		if( m_RightStar1 == null )
		{
			Debug.Log( "RightStar1 is null!" );
		}
		m_RightStar2 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar2" ) as IXUISprite;
		if( m_RightStar2 == null )
		{
			Debug.Log( "RightStar2 is null!" );
		}
		m_RightStar3 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar3" ) as IXUISprite;
		if( m_RightStar3 == null )
		{
			Debug.Log( "RightStar3 is null!" );
		}
		m_RightStar4 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar4" ) as IXUISprite;
		if( m_RightStar4 == null )
		{
			Debug.Log( "RightStar4 is null!" );
		}
		m_RightStar5 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar5" ) as IXUISprite;
		if( m_RightStar5 == null )
		{
			Debug.Log( "RightStar5 is null!" );
		}
		m_RightStar6 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar6" ) as IXUISprite;
		if( m_RightStar6 == null )
		{
			Debug.Log( "RightStar6 is null!" );
		}
		m_RightStar7 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar7" ) as IXUISprite;
		if( m_RightStar7 == null )
		{
			Debug.Log( "RightStar7 is null!" );
		}
		m_RightStar8 = this.FindUIObject( "Function4/Group_R/Group_RightStar/RightStar8" ) as IXUISprite;
		if( m_RightStar8 == null )
		{
			Debug.Log( "RightStar8 is null!" );
		}
		// The root Group_Left is reached only through this path; no field holds that group itself.
		m_Item_Drag_G1 = this.FindUIObject( "Group_Left/Item_Drag_G1" ) as IXUIList;
		if( m_Item_Drag_G1 == null )
		{
			Debug.Log( "Item_Drag_G1 is null!" );
		}
		// List_Expend_G1 is under Currency2, while the matching money label uses Currency1 under
		// the same Group_Right_Action1.
		m_List_Expend_G1 = this.FindUIObject( "Function1/Group_Right_Action1/Currency2/List_Expend_G1" ) as IXUIList;
		if( m_List_Expend_G1 == null )
		{
			Debug.Log( "List_Expend_G1 is null!" );
		}
		// Panel_SkillPool is passed through but not bound, so only the list and the outer
		// Group_SkillPool are held.
		m_List_Label_Content_SkillPool = this.FindUIObject( "Function1/Group_SkillPool/Panel_SkillPool/List_Label_Content_SkillPool" ) as IXUIList;
		if( m_List_Label_Content_SkillPool == null )
		{
			Debug.Log( "List_Label_Content_SkillPool is null!" );
		}
		m_List_Expend_G2 = this.FindUIObject( "Function2/Group_Right_Action3/Currency2/List_Expend_G2" ) as IXUIList;
		if( m_List_Expend_G2 == null )
		{
			Debug.Log( "List_Expend_G2 is null!" );
		}
		// Equip_Bag appears only as a path segment. Its list is bound, but unlike Equip_ImbueHole
		// it is not held as a group.
		m_List_Equip_Bag = this.FindUIObject( "Function3/Equip_Bag/List_Equip_Bag" ) as IXUIList;
		if( m_List_Equip_Bag == null )
		{
			Debug.Log( "List_Equip_Bag is null!" );
		}
		m_List_Equip_ImbueHole = this.FindUIObject( "Function3/Equip_ImbueHole/List_Equip_ImbueHole" ) as IXUIList;
		if( m_List_Equip_ImbueHole == null )
		{
			Debug.Log( "List_Equip_ImbueHole is null!" );
		}
		m_List_Expend_G4 = this.FindUIObject( "Function4/Group_Right_Action4/Currency2/List_Expend_G4" ) as IXUIList;
		if( m_List_Expend_G4 == null )
		{
			Debug.Log( "List_Expend_G4 is null!" );
		}
		// The Function nodes are bound as groups here, after every field whose path already runs
		// through them. This order does not matter, because each lookup starts again from the
		// panel.
		m_Function1 = this.FindUIObject( "Function1" ) as IXUIGroup;
		if( m_Function1 == null )
		{
			Debug.Log( "Function1 is null!" );
		}
		m_Group_SmallRight1 = this.FindUIObject( "Function1/Group_R/Group_SmallRight1" ) as IXUIGroup;
		if( m_Group_SmallRight1 == null )
		{
			Debug.Log( "Group_SmallRight1 is null!" );
		}
		m_Group_SmallRight2 = this.FindUIObject( "Function1/Group_R/Group_SmallRight2" ) as IXUIGroup;
		if( m_Group_SmallRight2 == null )
		{
			Debug.Log( "Group_SmallRight2 is null!" );
		}
		m_Group_Right_Action1 = this.FindUIObject( "Function1/Group_Right_Action1" ) as IXUIGroup;
		if( m_Group_Right_Action1 == null )
		{
			Debug.Log( "Group_Right_Action1 is null!" );
		}
		m_Group_Right_Action2 = this.FindUIObject( "Function1/Group_Right_Action2" ) as IXUIGroup;
		if( m_Group_Right_Action2 == null )
		{
			Debug.Log( "Group_Right_Action2 is null!" );
		}
		// Group_SkillPool is bound as a group, and its list and background sprite are bound
		// separately above.
		m_Group_SkillPool = this.FindUIObject( "Function1/Group_SkillPool" ) as IXUIGroup;
		if( m_Group_SkillPool == null )
		{
			Debug.Log( "Group_SkillPool is null!" );
		}
		m_Function2 = this.FindUIObject( "Function2" ) as IXUIGroup;
		if( m_Function2 == null )
		{
			Debug.Log( "Function2 is null!" );
		}
		// Group_R1 and Group_R2 are both reached through Function2/Group_R, which is not held as a
		// field.
		m_Group_R1 = this.FindUIObject( "Function2/Group_R/Group_R1" ) as IXUIGroup;
		if( m_Group_R1 == null )
		{
			Debug.Log( "Group_R1 is null!" );
		}
		m_Group_R2 = this.FindUIObject( "Function2/Group_R/Group_R2" ) as IXUIGroup;
		if( m_Group_R2 == null )
		{
			Debug.Log( "Group_R2 is null!" );
		}
		m_Group_Right_Action3 = this.FindUIObject( "Function2/Group_Right_Action3" ) as IXUIGroup;
		if( m_Group_Right_Action3 == null )
		{
			Debug.Log( "Group_Right_Action3 is null!" );
		}
		m_Function3 = this.FindUIObject( "Function3" ) as IXUIGroup;
		if( m_Function3 == null )
		{
			Debug.Log( "Function3 is null!" );
		}
		// Equip_ImbueHole is bound as a group after its nested list was already bound from the
		// list block.
		m_Equip_ImbueHole = this.FindUIObject( "Function3/Equip_ImbueHole" ) as IXUIGroup;
		if( m_Equip_ImbueHole == null )
		{
			Debug.Log( "Equip_ImbueHole is null!" );
		}
		m_Panel_ImbueConfirmBox = this.FindUIObject( "Function3/Panel_ImbueConfirmBox" ) as IXUIGroup;
		if( m_Panel_ImbueConfirmBox == null )
		{
			Debug.Log( "Panel_ImbueConfirmBox is null!" );
		}
		m_Function4 = this.FindUIObject( "Function4" ) as IXUIGroup;
		if( m_Function4 == null )
		{
			Debug.Log( "Function4 is null!" );
		}
		// This is Function4's Group_R, the parent of the right-hand stars, the right-hand
		// completeness nodes and Button_SeeRange.
		m_Group_R = this.FindUIObject( "Function4/Group_R" ) as IXUIGroup;
		if( m_Group_R == null )
		{
			Debug.Log( "Group_R is null!" );
		}
		m_Group_Right_Action4 = this.FindUIObject( "Function4/Group_Right_Action4" ) as IXUIGroup;
		if( m_Group_Right_Action4 == null )
		{
			Debug.Log( "Group_Right_Action4 is null!" );
		}
		m_Panel_Imbue = this.FindUIObject( "Function4/Panel_Imbue" ) as IXUIGroup;
		if( m_Panel_Imbue == null )
		{
			Debug.Log( "Panel_Imbue is null!" );
		}
		// Group_BreakMax is the last group bound and sits directly under Function4.
		m_Group_BreakMax = this.FindUIObject( "Function4/Group_BreakMax" ) as IXUIGroup;
		if( m_Group_BreakMax == null )
		{
			Debug.Log( "Group_BreakMax is null!" );
		}
		// The plain labels start with Function1's left side, Group_L, which also holds the left
		// completeness subtree.
		m_Label_Property = this.FindUIObject( "Function1/Group_L/Label_Property" ) as IXUILabel;
		if( m_Label_Property == null )
		{
			Debug.Log( "Label_Property is null!" );
		}
		m_Label_Perfect = this.FindUIObject( "Function1/Group_L/Label_Perfect" ) as IXUILabel;
		if( m_Label_Perfect == null )
		{
			Debug.Log( "Label_Perfect is null!" );
		}
		m_Label_BornSkillText = this.FindUIObject( "Function1/Group_L/Label_BornSkillText" ) as IXUILabel;
		if( m_Label_BornSkillText == null )
		{
			Debug.Log( "Label_BornSkillText is null!" );
		}
		// The left completeness labels sit inside Cp1 to Cp4 of
		// Function1/Group_L/Group_Completeness, each beside the progress bar with the same digit.
		m_Label_Completeness1 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp1/Label_Completeness1" ) as IXUILabel;
		if( m_Label_Completeness1 == null )
		{
			Debug.Log( "Label_Completeness1 is null!" );
		}
		m_Label_Completeness2 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp2/Label_Completeness2" ) as IXUILabel;
		if( m_Label_Completeness2 == null )
		{
			Debug.Log( "Label_Completeness2 is null!" );
		}
		m_Label_Completeness3 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp3/Label_Completeness3" ) as IXUILabel;
		if( m_Label_Completeness3 == null )
		{
			Debug.Log( "Label_Completeness3 is null!" );
		}
		m_Label_Completeness4 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp4/Label_Completeness4" ) as IXUILabel;
		if( m_Label_Completeness4 == null )
		{
			Debug.Log( "Label_Completeness4 is null!" );
		}
		// These four lookups run in descending order, 4 to 1, matching the declaration order.
		m_Label_AllProperty4_L1 = this.FindUIObject( "Function1/Group_L/Label_AllProperty4_L1" ) as IXUILabel;
		if( m_Label_AllProperty4_L1 == null )
		{
			Debug.Log( "Label_AllProperty4_L1 is null!" );
		}
		m_Label_AllProperty3_L1 = this.FindUIObject( "Function1/Group_L/Label_AllProperty3_L1" ) as IXUILabel;
		if( m_Label_AllProperty3_L1 == null )
		{
			Debug.Log( "Label_AllProperty3_L1 is null!" );
		}
		m_Label_AllProperty2_L1 = this.FindUIObject( "Function1/Group_L/Label_AllProperty2_L1" ) as IXUILabel;
		if( m_Label_AllProperty2_L1 == null )
		{
			Debug.Log( "Label_AllProperty2_L1 is null!" );
		}
		m_Label_AllProperty1_L1 = this.FindUIObject( "Function1/Group_L/Label_AllProperty1_L1" ) as IXUILabel;
		if( m_Label_AllProperty1_L1 == null )
		{
			Debug.Log( "Label_AllProperty1_L1 is null!" );
		}
		m_Label_Property_R = this.FindUIObject( "Function1/Group_R/Label_Property_R" ) as IXUILabel;
		if( m_Label_Property_R == null )
		{
			Debug.Log( "Label_Property_R is null!" );
		}
		// The _R2 labels share their Cp*_R node with a dynamic label of nearly the same name,
		// bound near the end of Init. Each type check is separate, so either one can bind without
		// the other.
		m_Label_Completeness1_R2 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp1_R/Label_Completeness1_R2" ) as IXUILabel;
		if( m_Label_Completeness1_R2 == null )
		{
			Debug.Log( "Label_Completeness1_R2 is null!" );
		}
		m_Label_Completeness2_R2 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp2_R/Label_Completeness2_R2" ) as IXUILabel;
		if( m_Label_Completeness2_R2 == null )
		{
			Debug.Log( "Label_Completeness2_R2 is null!" );
		}
		m_Label_Completeness3_R2 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp3_R/Label_Completeness3_R2" ) as IXUILabel;
		if( m_Label_Completeness3_R2 == null )
		{
			Debug.Log( "Label_Completeness3_R2 is null!" );
		}
		m_Label_Completeness4_R2 = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp4_R/Label_Completeness4_R2" ) as IXUILabel;
		if( m_Label_Completeness4_R2 == null )
		{
			Debug.Log( "Label_Completeness4_R2 is null!" );
		}
		// Label_BornSkillText_R is under Group_SmallRight2, the sibling of the Group_SmallRight1
		// that holds Button_SeeBornSkill.
		m_Label_BornSkillText_R = this.FindUIObject( "Function1/Group_R/Group_SmallRight2/Label_BornSkillText_R" ) as IXUILabel;
		if( m_Label_BornSkillText_R == null )
		{
			Debug.Log( "Label_BornSkillText_R is null!" );
		}
		m_Label_Perfect_R = this.FindUIObject( "Function1/Group_R/Label_Perfect_R" ) as IXUILabel;
		if( m_Label_Perfect_R == null )
		{
			Debug.Log( "Label_Perfect_R is null!" );
		}
		// This lookup goes through Button_Deft, so it depends on the same node as that button's
		// lookup.
		m_Label_Deft = this.FindUIObject( "Function1/Group_Right_Action1/Button_Deft/Label_Deft" ) as IXUILabel;
		if( m_Label_Deft == null )
		{
			Debug.Log( "Label_Deft is null!" );
		}
		m_Label_Money_G1 = this.FindUIObject( "Function1/Group_Right_Action1/Currency1/Label_Money_G1" ) as IXUILabel;
		if( m_Label_Money_G1 == null )
		{
			Debug.Log( "Label_Money_G1 is null!" );
		}
		m_Label_Tip_G1 = this.FindUIObject( "Function1/Group_Right_Action1/Label_Tip_G1" ) as IXUILabel;
		if( m_Label_Tip_G1 == null )
		{
			Debug.Log( "Label_Tip_G1 is null!" );
		}
		// The Function2 left-side labels all sit directly under Function2/Group_L, with no deeper
		// nesting.
		m_Label_AllProperty_G2 = this.FindUIObject( "Function2/Group_L/Label_AllProperty_G2" ) as IXUILabel;
		if( m_Label_AllProperty_G2 == null )
		{
			Debug.Log( "Label_AllProperty_G2 is null!" );
		}
		m_Label_GrowChange = this.FindUIObject( "Function2/Group_L/Label_GrowChange" ) as IXUILabel;
		if( m_Label_GrowChange == null )
		{
			Debug.Log( "Label_GrowChange is null!" );
		}
		m_Label_GrowChangeValue = this.FindUIObject( "Function2/Group_L/Label_GrowChangeValue" ) as IXUILabel;
		if( m_Label_GrowChangeValue == null )
		{
			Debug.Log( "Label_GrowChangeValue is null!" );
		}
		m_Label_EquipLv = this.FindUIObject( "Function2/Group_L/Label_EquipLv" ) as IXUILabel;
		if( m_Label_EquipLv == null )
		{
			Debug.Log( "Label_EquipLv is null!" );
		}
		m_Label_EquipLvValue = this.FindUIObject( "Function2/Group_L/Label_EquipLvValue" ) as IXUILabel;
		if( m_Label_EquipLvValue == null )
		{
			Debug.Log( "Label_EquipLvValue is null!" );
		}
		m_Label_AllPropertyValue_G2 = this.FindUIObject( "Function2/Group_L/Label_AllPropertyValue_G2" ) as IXUILabel;
		if( m_Label_AllPropertyValue_G2 == null )
		{
			Debug.Log( "Label_AllPropertyValue_G2 is null!" );
		}
		m_Label_EquipLv_R = this.FindUIObject( "Function2/Group_R/Label_EquipLv_R" ) as IXUILabel;
		if( m_Label_EquipLv_R == null )
		{
			Debug.Log( "Label_EquipLv_R is null!" );
		}
		m_Label_EquipLvValue_R = this.FindUIObject( "Function2/Group_R/Label_EquipLvValue_R" ) as IXUILabel;
		if( m_Label_EquipLvValue_R == null )
		{
			Debug.Log( "Label_EquipLvValue_R is null!" );
		}
		m_Label_AllProperty_G2_R = this.FindUIObject( "Function2/Group_R/Group_R1/Label_AllProperty_G2_R" ) as IXUILabel;
		if( m_Label_AllProperty_G2_R == null )
		{
			Debug.Log( "Label_AllProperty_G2_R is null!" );
		}
		m_Label_GrowChange_R = this.FindUIObject( "Function2/Group_R/Group_R1/Label_GrowChange_R" ) as IXUILabel;
		if( m_Label_GrowChange_R == null )
		{
			Debug.Log( "Label_GrowChange_R is null!" );
		}
		m_Label_GrowChangeValue_R = this.FindUIObject( "Function2/Group_R/Group_R1/Label_GrowChangeValue_R" ) as IXUILabel;
		if( m_Label_GrowChangeValue_R == null )
		{
			Debug.Log( "Label_GrowChangeValue_R is null!" );
		}
		m_Label_AllPropertyValue_G2_R = this.FindUIObject( "Function2/Group_R/Group_R1/Label_AllPropertyValue_G2_R" ) as IXUILabel;
		if( m_Label_AllPropertyValue_G2_R == null )
		{
			Debug.Log( "Label_AllPropertyValue_G2_R is null!" );
		}
		// Label_EquipMax is the only field bound inside Group_R2.
		m_Label_EquipMax = this.FindUIObject( "Function2/Group_R/Group_R2/Label_EquipMax" ) as IXUILabel;
		if( m_Label_EquipMax == null )
		{
			Debug.Log( "Label_EquipMax is null!" );
		}
		m_Label_Tip_G2 = this.FindUIObject( "Function2/Group_Right_Action3/Label_Tip_G2" ) as IXUILabel;
		if( m_Label_Tip_G2 == null )
		{
			Debug.Log( "Label_Tip_G2 is null!" );
		}
		m_Label_Money_G2 = this.FindUIObject( "Function2/Group_Right_Action3/Currency1/Label_Money_G2" ) as IXUILabel;
		if( m_Label_Money_G2 == null )
		{
			Debug.Log( "Label_Money_G2 is null!" );
		}
		// Label_BornSkillText_G3 sits directly under Function3, outside the confirm box.
		m_Label_BornSkillText_G3 = this.FindUIObject( "Function3/Label_BornSkillText_G3" ) as IXUILabel;
		if( m_Label_BornSkillText_G3 == null )
		{
			Debug.Log( "Label_BornSkillText_G3 is null!" );
		}
		// The Del and Add label pairs go through Panel_ImbueConfirmBox and then their own
		// Group_DelImbue or Group_AddImbue.
		m_Label_DelImbueText_G3 = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_DelImbue/Label_DelImbueText_G3" ) as IXUILabel;
		if( m_Label_DelImbueText_G3 == null )
		{
			Debug.Log( "Label_DelImbueText_G3 is null!" );
		}
		m_Label_DelImbue_G3 = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_DelImbue/Label_DelImbue_G3" ) as IXUILabel;
		if( m_Label_DelImbue_G3 == null )
		{
			Debug.Log( "Label_DelImbue_G3 is null!" );
		}
		m_Label_AddImbueText_G3 = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_AddImbue/Label_AddImbueText_G3" ) as IXUILabel;
		if( m_Label_AddImbueText_G3 == null )
		{
			Debug.Log( "Label_AddImbueText_G3 is null!" );
		}
		m_Label_AddImbue_G3 = this.FindUIObject( "Function3/Panel_ImbueConfirmBox/Group_AddImbue/Label_AddImbue_G3" ) as IXUILabel;
		if( m_Label_AddImbue_G3 == null )
		{
			Debug.Log( "Label_AddImbue_G3 is null!" );
		}
		// The Function4 left-side labels begin here. Like Function1 and Function2, Function4 has a
		// Group_L node that is used only in paths.
		m_Label_AllProperty1_L = this.FindUIObject( "Function4/Group_L/Label_AllProperty1_L" ) as IXUILabel;
		if( m_Label_AllProperty1_L == null )
		{
			Debug.Log( "Label_AllProperty1_L is null!" );
		}
		m_Label_BornSkillText_L = this.FindUIObject( "Function4/Group_L/Label_BornSkillText_L" ) as IXUILabel;
		if( m_Label_BornSkillText_L == null )
		{
			Debug.Log( "Label_BornSkillText_L is null!" );
		}
		m_Label_Completeness1_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp1/Label_Completeness1_G4" ) as IXUILabel;
		if( m_Label_Completeness1_G4 == null )
		{
			Debug.Log( "Label_Completeness1_G4 is null!" );
		}
		m_Label_Completeness2_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp2/Label_Completeness2_G4" ) as IXUILabel;
		if( m_Label_Completeness2_G4 == null )
		{
			Debug.Log( "Label_Completeness2_G4 is null!" );
		}
		m_Label_Completeness3_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp3/Label_Completeness3_G4" ) as IXUILabel;
		if( m_Label_Completeness3_G4 == null )
		{
			Debug.Log( "Label_Completeness3_G4 is null!" );
		}
		m_Label_Completeness4_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp4/Label_Completeness4_G4" ) as IXUILabel;
		if( m_Label_Completeness4_G4 == null )
		{
			Debug.Log( "Label_Completeness4_G4 is null!" );
		}
		m_Label_AllProperty2_L = this.FindUIObject( "Function4/Group_L/Label_AllProperty2_L" ) as IXUILabel;
		if( m_Label_AllProperty2_L == null )
		{
			Debug.Log( "Label_AllProperty2_L is null!" );
		}
		m_Label_AllProperty3_L = this.FindUIObject( "Function4/Group_L/Label_AllProperty3_L" ) as IXUILabel;
		if( m_Label_AllProperty3_L == null )
		{
			Debug.Log( "Label_AllProperty3_L is null!" );
		}
		m_Label_AllProperty4_L = this.FindUIObject( "Function4/Group_L/Label_AllProperty4_L" ) as IXUILabel;
		if( m_Label_AllProperty4_L == null )
		{
			Debug.Log( "Label_AllProperty4_L is null!" );
		}
		m_Label_EquipLevel_L = this.FindUIObject( "Function4/Group_L/Label_EquipLevel_L" ) as IXUILabel;
		if( m_Label_EquipLevel_L == null )
		{
			Debug.Log( "Label_EquipLevel_L is null!" );
		}
		m_Label_BornSkillText_R_G4 = this.FindUIObject( "Function4/Group_R/Label_BornSkillText_R_G4" ) as IXUILabel;
		if( m_Label_BornSkillText_R_G4 == null )
		{
			Debug.Log( "Label_BornSkillText_R_G4 is null!" );
		}
		// The Function4 right-hand path uses Group_Completeness, not Group_Completeness_R, while
		// its Cp nodes still carry the _R suffix.
		m_Label_Completeness1_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp1_R/Label_Completeness1_R_G4" ) as IXUILabel;
		if( m_Label_Completeness1_R_G4 == null )
		{
			Debug.Log( "Label_Completeness1_R_G4 is null!" );
		}
		m_Label_Completeness2_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp2_R/Label_Completeness2_R_G4" ) as IXUILabel;
		if( m_Label_Completeness2_R_G4 == null )
		{
			Debug.Log( "Label_Completeness2_R_G4 is null!" );
		}
		m_Label_Completeness3_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp3_R/Label_Completeness3_R_G4" ) as IXUILabel;
		if( m_Label_Completeness3_R_G4 == null )
		{
			Debug.Log( "Label_Completeness3_R_G4 is null!" );
		}
		m_Label_Completeness4_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp4_R/Label_Completeness4_R_G4" ) as IXUILabel;
		if( m_Label_Completeness4_R_G4 == null )
		{
			Debug.Log( "Label_Completeness4_R_G4 is null!" );
		}
		// Label_EquipLevel_R sits directly in Function4/Group_R, next to the right-hand stars
		// group.
		m_Label_EquipLevel_R = this.FindUIObject( "Function4/Group_R/Label_EquipLevel_R" ) as IXUILabel;
		if( m_Label_EquipLevel_R == null )
		{
			Debug.Log( "Label_EquipLevel_R is null!" );
		}
		// Both imbue skill labels are reached through Function4/Panel_Imbue, which is also bound
		// as a group above.
		m_Label_ImbueSkillText_L = this.FindUIObject( "Function4/Panel_Imbue/Label_ImbueSkillText_L" ) as IXUILabel;
		if( m_Label_ImbueSkillText_L == null )
		{
			Debug.Log( "Label_ImbueSkillText_L is null!" );
		}
		m_Label_ImbueSkillText_R = this.FindUIObject( "Function4/Panel_Imbue/Label_ImbueSkillText_R" ) as IXUILabel;
		if( m_Label_ImbueSkillText_R == null )
		{
			Debug.Log( "Label_ImbueSkillText_R is null!" );
		}
		// MainMenu is reached only through paths and is not held as a field. Each label path names
		// its checkbox node first.
		m_Label_Deft1 = this.FindUIObject( "MainMenu/Checkbox_Deft1/Label_Deft1" ) as IXUILabel;
		if( m_Label_Deft1 == null )
		{
			Debug.Log( "Label_Deft1 is null!" );
		}
		m_Label_Intensify1 = this.FindUIObject( "MainMenu/Checkbox_Intensify1/Label_Intensify1" ) as IXUILabel;
		if( m_Label_Intensify1 == null )
		{
			Debug.Log( "Label_Intensify1 is null!" );
		}
		m_Label_Imbue1 = this.FindUIObject( "MainMenu/Checkbox_Imbue1/Label_Imbue1" ) as IXUILabel;
		if( m_Label_Imbue1 == null )
		{
			Debug.Log( "Label_Imbue1 is null!" );
		}
		m_Label_Break1 = this.FindUIObject( "MainMenu/Checkbox_Break1/Label_Break1" ) as IXUILabel;
		if( m_Label_Break1 == null )
		{
			Debug.Log( "Label_Break1 is null!" );
		}
		// Label_State is found through the root Button_State node.
		m_Label_State = this.FindUIObject( "Button_State/Label_State" ) as IXUILabel;
		if( m_Label_State == null )
		{
			Debug.Log( "Label_State is null!" );
		}
		// Label_NoEquip is the last label bound and needs no subtree prefix.
		m_Label_NoEquip = this.FindUIObject( "Label_NoEquip" ) as IXUILabel;
		if( m_Label_NoEquip == null )
		{
			Debug.Log( "Label_NoEquip is null!" );
		}
		// The Function1 left progress bars are found at the same Cp1 to Cp4 nodes as the
		// Label_Completeness labels bound earlier.
		m_Completeness1 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp1/Completeness1" ) as IXUIProgress;
		if( m_Completeness1 == null )
		{
			Debug.Log( "Completeness1 is null!" );
		}
		m_Completeness2 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp2/Completeness2" ) as IXUIProgress;
		if( m_Completeness2 == null )
		{
			Debug.Log( "Completeness2 is null!" );
		}
		m_Completeness3 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp3/Completeness3" ) as IXUIProgress;
		if( m_Completeness3 == null )
		{
			Debug.Log( "Completeness3 is null!" );
		}
		m_Completeness4 = this.FindUIObject( "Function1/Group_L/Group_Completeness/Cp4/Completeness4" ) as IXUIProgress;
		if( m_Completeness4 == null )
		{
			Debug.Log( "Completeness4 is null!" );
		}
		// The Function1 right progress bars share each Cp*_R node with an arrow sprite, an _R2
		// label and a dynamic label.
		m_Completeness1_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp1_R/Completeness1_R" ) as IXUIProgress;
		if( m_Completeness1_R == null )
		{
			Debug.Log( "Completeness1_R is null!" );
		}
		m_Completeness2_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp2_R/Completeness2_R" ) as IXUIProgress;
		if( m_Completeness2_R == null )
		{
			Debug.Log( "Completeness2_R is null!" );
		}
		m_Completeness3_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp3_R/Completeness3_R" ) as IXUIProgress;
		if( m_Completeness3_R == null )
		{
			Debug.Log( "Completeness3_R is null!" );
		}
		m_Completeness4_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp4_R/Completeness4_R" ) as IXUIProgress;
		if( m_Completeness4_R == null )
		{
			Debug.Log( "Completeness4_R is null!" );
		}
		// The Function4 left bars use Cp1 to Cp4 without an _R suffix, inside
		// Function4/Group_L/Group_Completeness.
		m_Completeness1_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp1/Completeness1_G4" ) as IXUIProgress;
		if( m_Completeness1_G4 == null )
		{
			Debug.Log( "Completeness1_G4 is null!" );
		}
		m_Completeness2_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp2/Completeness2_G4" ) as IXUIProgress;
		if( m_Completeness2_G4 == null )
		{
			Debug.Log( "Completeness2_G4 is null!" );
		}
		m_Completeness3_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp3/Completeness3_G4" ) as IXUIProgress;
		if( m_Completeness3_G4 == null )
		{
			Debug.Log( "Completeness3_G4 is null!" );
		}
		m_Completeness4_G4 = this.FindUIObject( "Function4/Group_L/Group_Completeness/Cp4/Completeness4_G4" ) as IXUIProgress;
		if( m_Completeness4_G4 == null )
		{
			Debug.Log( "Completeness4_G4 is null!" );
		}
		// The Function4 right bars combine Group_Completeness with Cp*_R, the same mixed naming as
		// their labels.
		m_Completeness1_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp1_R/Completeness1_R_G4" ) as IXUIProgress;
		if( m_Completeness1_R_G4 == null )
		{
			Debug.Log( "Completeness1_R_G4 is null!" );
		}
		m_Completeness2_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp2_R/Completeness2_R_G4" ) as IXUIProgress;
		if( m_Completeness2_R_G4 == null )
		{
			Debug.Log( "Completeness2_R_G4 is null!" );
		}
		m_Completeness3_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp3_R/Completeness3_R_G4" ) as IXUIProgress;
		if( m_Completeness3_R_G4 == null )
		{
			Debug.Log( "Completeness3_R_G4 is null!" );
		}
		m_Completeness4_R_G4 = this.FindUIObject( "Function4/Group_R/Group_Completeness/Cp4_R/Completeness4_R_G4" ) as IXUIProgress;
		if( m_Completeness4_R_G4 == null )
		{
			Debug.Log( "Completeness4_R_G4 is null!" );
		}
		// These lookups cast to IXUIDynamicLabel. The _R2 lookups at the same nodes cast to
		// IXUILabel, so each node must hold both kinds of widget for both fields to bind.
		m_Label_Completeness1_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp1_R/Label_Completeness1_R" ) as IXUIDynamicLabel;
		if( m_Label_Completeness1_R == null )
		{
			Debug.Log( "Label_Completeness1_R is null!" );
		}
		m_Label_Completeness2_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp2_R/Label_Completeness2_R" ) as IXUIDynamicLabel;
		if( m_Label_Completeness2_R == null )
		{
			Debug.Log( "Label_Completeness2_R is null!" );
		}
		m_Label_Completeness3_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp3_R/Label_Completeness3_R" ) as IXUIDynamicLabel;
		if( m_Label_Completeness3_R == null )
		{
			Debug.Log( "Label_Completeness3_R is null!" );
		}
		m_Label_Completeness4_R = this.FindUIObject( "Function1/Group_R/Group_Completeness_R/Cp4_R/Label_Completeness4_R" ) as IXUIDynamicLabel;
		if( m_Label_Completeness4_R == null )
		{
			Debug.Log( "Label_Completeness4_R is null!" );
		}
		// Checkbox_Draw is the only checkbox outside MainMenu. It is in the same action group as
		// Button_Deft and the G1 money label.
		m_Checkbox_Draw = this.FindUIObject( "Function1/Group_Right_Action1/Checkbox_Draw" ) as IXUICheckBox;
		if( m_Checkbox_Draw == null )
		{
			Debug.Log( "Checkbox_Draw is null!" );
		}
		// Each MainMenu checkbox is bound as the parent node of a label already bound above.
		m_Checkbox_Deft1 = this.FindUIObject( "MainMenu/Checkbox_Deft1" ) as IXUICheckBox;
		if( m_Checkbox_Deft1 == null )
		{
			Debug.Log( "Checkbox_Deft1 is null!" );
		}
		m_Checkbox_Intensify1 = this.FindUIObject( "MainMenu/Checkbox_Intensify1" ) as IXUICheckBox;
		if( m_Checkbox_Intensify1 == null )
		{
			Debug.Log( "Checkbox_Intensify1 is null!" );
		}
		m_Checkbox_Imbue1 = this.FindUIObject( "MainMenu/Checkbox_Imbue1" ) as IXUICheckBox;
		if( m_Checkbox_Imbue1 == null )
		{
			Debug.Log( "Checkbox_Imbue1 is null!" );
		}
		m_Checkbox_Break1 = this.FindUIObject( "MainMenu/Checkbox_Break1" ) as IXUICheckBox;
		if( m_Checkbox_Break1 == null )
		{
			Debug.Log( "Checkbox_Break1 is null!" );
		}
		// The repair pass runs only when the UIManager singleton's ProtectionEnabled flag is set,
		// and only after every lookup, so HandleNullException sees the final result of each one.
		// With the flag off, any field logged as null stays null for the next code that uses this
		// panel.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) HandleNullException();
	}
	public void HandleNullException()
	{
		// Each block tests one field on its own, so a missing widget here does not affect the
		// blocks after it.
		if (m_Button_GoRift == null)
		{
			// The warning uses LogWarning, while Init's miss message uses Log. With protection on,
			// one missing widget therefore writes two console lines, a plain log and then this
			// warning. The panel is named DlgHolyMain in the text, not by the class name.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_GoRift------ is null. ");
			// The replacement comes from the UIManager singleton's GetComponent, called with the
			// string "XUIButton". Every button block passes that same string. If the call returns
			// null, or something that does not implement IXUIButton, the as cast leaves the field
			// null even after this pass.
			m_Button_GoRift = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_SeeBornSkill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_SeeBornSkill------ is null. ");
			m_Button_SeeBornSkill = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Deft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Deft------ is null. ");
			m_Button_Deft = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Ok_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Ok_G1------ is null. ");
			m_Button_Ok_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_No_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_No_G1------ is null. ");
			m_Button_No_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Intensify == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Intensify------ is null. ");
			m_Button_Intensify = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Imbue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Imbue------ is null. ");
			m_Button_Imbue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Send == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Send------ is null. ");
			m_Button_Send = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_NoSend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_NoSend------ is null. ");
			m_Button_NoSend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_SeeRange == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_SeeRange------ is null. ");
			m_Button_SeeRange = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_Break == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_Break------ is null. ");
			m_Button_Break = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		if (m_Button_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Button_State------ is null. ");
			// Button_State is the last button block. After it the type name passed to GetComponent
			// changes to match the sprite fields.
			m_Button_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton; 
		}
		// Sprite blocks pass "XUISprite" and cast to IXUISprite. The string and the cast must name
		// the same widget kind, or the cast discards the result.
		if (m_Sprite_frame02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_frame02------ is null. ");
			m_Sprite_frame02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_frame01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_frame01------ is null. ");
			m_Sprite_frame01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_Arrows1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_Arrows1------ is null. ");
			m_Sprite_Arrows1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_Arrows2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_Arrows2------ is null. ");
			m_Sprite_Arrows2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_Arrows3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_Arrows3------ is null. ");
			m_Sprite_Arrows3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_Arrows4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_Arrows4------ is null. ");
			m_Sprite_Arrows4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_Sprite_Arrows0 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_Arrows0------ is null. ");
			m_Sprite_Arrows0 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		// BGStretch gets the same generic sprite fallback as the root frame sprites, even though
		// it lives in a different subtree.
		if (m_Sprite_BGStretch == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Sprite_BGStretch------ is null. ");
			m_Sprite_BGStretch = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		// The sixteen star blocks repeat the sprite fallback one star at a time, left stars 1 to 8
		// first, then right stars 1 to 8.
		if (m_LeftStar1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar1------ is null. ");
			m_LeftStar1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar2------ is null. ");
			m_LeftStar2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar3------ is null. ");
			m_LeftStar3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar4------ is null. ");
			m_LeftStar4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar5------ is null. ");
			m_LeftStar5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar6 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar6------ is null. ");
			m_LeftStar6 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar7 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar7------ is null. ");
			m_LeftStar7 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_LeftStar8 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : LeftStar8------ is null. ");
			m_LeftStar8 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar1------ is null. ");
			m_RightStar1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar2------ is null. ");
			m_RightStar2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar3------ is null. ");
			m_RightStar3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar4------ is null. ");
			m_RightStar4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar5------ is null. ");
			m_RightStar5 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar6 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar6------ is null. ");
			m_RightStar6 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar7 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar7------ is null. ");
			m_RightStar7 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		if (m_RightStar8 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : RightStar8------ is null. ");
			m_RightStar8 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite; 
		}
		// List blocks pass "XUIList" and cast to IXUIList. Item_Drag_G1 is handled first, as in
		// Init.
		if (m_Item_Drag_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Item_Drag_G1------ is null. ");
			m_Item_Drag_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Expend_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Expend_G1------ is null. ");
			m_List_Expend_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Label_Content_SkillPool == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Label_Content_SkillPool------ is null. ");
			m_List_Label_Content_SkillPool = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Expend_G2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Expend_G2------ is null. ");
			m_List_Expend_G2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Equip_Bag == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Equip_Bag------ is null. ");
			m_List_Equip_Bag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Equip_ImbueHole == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Equip_ImbueHole------ is null. ");
			m_List_Equip_ImbueHole = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		if (m_List_Expend_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : List_Expend_G4------ is null. ");
			m_List_Expend_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList; 
		}
		// Group blocks pass "XUIGroup". A missing Function group gets this generic replacement,
		// while its child widgets, found through their own paths, may still be set.
		if (m_Function1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Function1------ is null. ");
			m_Function1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_SmallRight1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_SmallRight1------ is null. ");
			m_Group_SmallRight1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_SmallRight2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_SmallRight2------ is null. ");
			m_Group_SmallRight2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_Right_Action1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_Right_Action1------ is null. ");
			m_Group_Right_Action1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_Right_Action2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_Right_Action2------ is null. ");
			m_Group_Right_Action2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_SkillPool == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_SkillPool------ is null. ");
			m_Group_SkillPool = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Function2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Function2------ is null. ");
			m_Function2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_R1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_R1------ is null. ");
			m_Group_R1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_R2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_R2------ is null. ");
			m_Group_R2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_Right_Action3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_Right_Action3------ is null. ");
			m_Group_Right_Action3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Function3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Function3------ is null. ");
			m_Function3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Equip_ImbueHole == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Equip_ImbueHole------ is null. ");
			m_Equip_ImbueHole = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Panel_ImbueConfirmBox == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Panel_ImbueConfirmBox------ is null. ");
			m_Panel_ImbueConfirmBox = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Function4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Function4------ is null. ");
			m_Function4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		// The warning names only Group_R. Only Function4's Group_R has a field, so no other
		// Group_R can be meant.
		if (m_Group_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_R------ is null. ");
			m_Group_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_Right_Action4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_Right_Action4------ is null. ");
			m_Group_Right_Action4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Panel_Imbue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Panel_Imbue------ is null. ");
			m_Panel_Imbue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		if (m_Group_BreakMax == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Group_BreakMax------ is null. ");
			m_Group_BreakMax = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup; 
		}
		// Label blocks pass "XUILabel". The blocks keep the same order as in Init, including the
		// 4-to-1 order of the Function1 all-property labels.
		if (m_Label_Property == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Property------ is null. ");
			m_Label_Property = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Perfect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Perfect------ is null. ");
			m_Label_Perfect = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_BornSkillText == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_BornSkillText------ is null. ");
			m_Label_BornSkillText = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness1------ is null. ");
			m_Label_Completeness1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness2------ is null. ");
			m_Label_Completeness2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness3------ is null. ");
			m_Label_Completeness3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness4------ is null. ");
			m_Label_Completeness4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty4_L1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty4_L1------ is null. ");
			m_Label_AllProperty4_L1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty3_L1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty3_L1------ is null. ");
			m_Label_AllProperty3_L1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty2_L1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty2_L1------ is null. ");
			m_Label_AllProperty2_L1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty1_L1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty1_L1------ is null. ");
			m_Label_AllProperty1_L1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Property_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Property_R------ is null. ");
			m_Label_Property_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness1_R2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness1_R2------ is null. ");
			m_Label_Completeness1_R2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness2_R2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness2_R2------ is null. ");
			m_Label_Completeness2_R2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness3_R2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness3_R2------ is null. ");
			m_Label_Completeness3_R2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness4_R2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness4_R2------ is null. ");
			m_Label_Completeness4_R2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_BornSkillText_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_BornSkillText_R------ is null. ");
			m_Label_BornSkillText_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Perfect_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Perfect_R------ is null. ");
			m_Label_Perfect_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		// Label_Deft gets the generic label fallback independently of whether Button_Deft itself
		// was found or replaced.
		if (m_Label_Deft == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Deft------ is null. ");
			m_Label_Deft = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Money_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Money_G1------ is null. ");
			m_Label_Money_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Tip_G1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Tip_G1------ is null. ");
			m_Label_Tip_G1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty_G2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty_G2------ is null. ");
			m_Label_AllProperty_G2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_GrowChange == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_GrowChange------ is null. ");
			m_Label_GrowChange = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_GrowChangeValue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_GrowChangeValue------ is null. ");
			m_Label_GrowChangeValue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLv------ is null. ");
			m_Label_EquipLv = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLvValue == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLvValue------ is null. ");
			m_Label_EquipLvValue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllPropertyValue_G2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllPropertyValue_G2------ is null. ");
			m_Label_AllPropertyValue_G2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLv_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLv_R------ is null. ");
			m_Label_EquipLv_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLvValue_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLvValue_R------ is null. ");
			m_Label_EquipLvValue_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty_G2_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty_G2_R------ is null. ");
			m_Label_AllProperty_G2_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_GrowChange_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_GrowChange_R------ is null. ");
			m_Label_GrowChange_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_GrowChangeValue_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_GrowChangeValue_R------ is null. ");
			m_Label_GrowChangeValue_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllPropertyValue_G2_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllPropertyValue_G2_R------ is null. ");
			m_Label_AllPropertyValue_G2_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipMax == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipMax------ is null. ");
			m_Label_EquipMax = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Tip_G2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Tip_G2------ is null. ");
			m_Label_Tip_G2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Money_G2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Money_G2------ is null. ");
			m_Label_Money_G2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_BornSkillText_G3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_BornSkillText_G3------ is null. ");
			m_Label_BornSkillText_G3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		// The four confirm-box labels are repaired independently of the m_Panel_ImbueConfirmBox
		// group that contains them.
		if (m_Label_DelImbueText_G3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_DelImbueText_G3------ is null. ");
			m_Label_DelImbueText_G3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_DelImbue_G3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_DelImbue_G3------ is null. ");
			m_Label_DelImbue_G3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AddImbueText_G3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AddImbueText_G3------ is null. ");
			m_Label_AddImbueText_G3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AddImbue_G3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AddImbue_G3------ is null. ");
			m_Label_AddImbue_G3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty1_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty1_L------ is null. ");
			m_Label_AllProperty1_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_BornSkillText_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_BornSkillText_L------ is null. ");
			m_Label_BornSkillText_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness1_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness1_G4------ is null. ");
			m_Label_Completeness1_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness2_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness2_G4------ is null. ");
			m_Label_Completeness2_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness3_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness3_G4------ is null. ");
			m_Label_Completeness3_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness4_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness4_G4------ is null. ");
			m_Label_Completeness4_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty2_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty2_L------ is null. ");
			m_Label_AllProperty2_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty3_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty3_L------ is null. ");
			m_Label_AllProperty3_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_AllProperty4_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_AllProperty4_L------ is null. ");
			m_Label_AllProperty4_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLevel_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLevel_L------ is null. ");
			m_Label_EquipLevel_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_BornSkillText_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_BornSkillText_R_G4------ is null. ");
			m_Label_BornSkillText_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness1_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness1_R_G4------ is null. ");
			m_Label_Completeness1_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness2_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness2_R_G4------ is null. ");
			m_Label_Completeness2_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness3_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness3_R_G4------ is null. ");
			m_Label_Completeness3_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Completeness4_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness4_R_G4------ is null. ");
			m_Label_Completeness4_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_EquipLevel_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_EquipLevel_R------ is null. ");
			m_Label_EquipLevel_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_ImbueSkillText_L == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_ImbueSkillText_L------ is null. ");
			m_Label_ImbueSkillText_L = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_ImbueSkillText_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_ImbueSkillText_R------ is null. ");
			m_Label_ImbueSkillText_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		// The MainMenu labels are repaired before their parent checkboxes, following Init's order
		// of labels first and checkboxes last.
		if (m_Label_Deft1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Deft1------ is null. ");
			m_Label_Deft1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Intensify1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Intensify1------ is null. ");
			m_Label_Intensify1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Imbue1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Imbue1------ is null. ");
			m_Label_Imbue1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_Break1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Break1------ is null. ");
			m_Label_Break1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_State == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_State------ is null. ");
			m_Label_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		if (m_Label_NoEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_NoEquip------ is null. ");
			m_Label_NoEquip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel; 
		}
		// Progress blocks pass "XUIProgress". All four sets, Function1 left and right and
		// Function4 left and right, share this one fallback type.
		if (m_Completeness1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness1------ is null. ");
			m_Completeness1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness2------ is null. ");
			m_Completeness2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness3------ is null. ");
			m_Completeness3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness4------ is null. ");
			m_Completeness4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness1_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness1_R------ is null. ");
			m_Completeness1_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness2_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness2_R------ is null. ");
			m_Completeness2_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness3_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness3_R------ is null. ");
			m_Completeness3_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness4_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness4_R------ is null. ");
			m_Completeness4_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness1_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness1_G4------ is null. ");
			m_Completeness1_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness2_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness2_G4------ is null. ");
			m_Completeness2_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness3_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness3_G4------ is null. ");
			m_Completeness3_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness4_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness4_G4------ is null. ");
			m_Completeness4_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness1_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness1_R_G4------ is null. ");
			m_Completeness1_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness2_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness2_R_G4------ is null. ");
			m_Completeness2_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness3_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness3_R_G4------ is null. ");
			m_Completeness3_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		if (m_Completeness4_R_G4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Completeness4_R_G4------ is null. ");
			m_Completeness4_R_G4 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress; 
		}
		// The dynamic labels pass "XUIDynamicLabel", not "XUILabel". The fallback type follows the
		// declared interface, while the field names read like those of the plain labels beside
		// them.
		if (m_Label_Completeness1_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness1_R------ is null. ");
			m_Label_Completeness1_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel; 
		}
		if (m_Label_Completeness2_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness2_R------ is null. ");
			m_Label_Completeness2_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel; 
		}
		if (m_Label_Completeness3_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness3_R------ is null. ");
			m_Label_Completeness3_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel; 
		}
		if (m_Label_Completeness4_R == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Label_Completeness4_R------ is null. ");
			m_Label_Completeness4_R = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel; 
		}
		// Checkbox blocks pass "XUICheckBox", with a capital B in both the string and the
		// interface.
		if (m_Checkbox_Draw == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Checkbox_Draw------ is null. ");
			m_Checkbox_Draw = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox; 
		}
		if (m_Checkbox_Deft1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Checkbox_Deft1------ is null. ");
			m_Checkbox_Deft1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox; 
		}
		if (m_Checkbox_Intensify1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Checkbox_Intensify1------ is null. ");
			m_Checkbox_Intensify1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox; 
		}
		if (m_Checkbox_Imbue1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Checkbox_Imbue1------ is null. ");
			m_Checkbox_Imbue1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox; 
		}
		// Checkbox_Break1 is the last field handled. No summary is logged when the pass ends, so
		// the console warnings are the only record of which fields were replaced.
		if (m_Checkbox_Break1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgHolyMain : Checkbox_Break1------ is null. ");
			m_Checkbox_Break1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox; 
		}
	}

}
