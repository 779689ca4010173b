/*
 * Binds a three-view companion dialog to its on-screen controls. After the base panel is set up,
 * Init looks up every button, group, sprite, picture, label, list and checkbox by a
 * slash-separated path below the panel and stores it in a public field for the dialog's logic to
 * read. Each result is cast with as to the expected control interface, so an object that is
 * missing and one of the wrong kind both leave the field null and log a line. When the UI manager
 * singleton reports protection enabled, Init then calls HandleNullException, which fills every
 * field still null with an object from the same singleton and logs a warning. The fields are the
 * only state, and the placeholder pass has to follow the lookups because the lookups assign
 * unconditionally.
 */
using UnityEngine;

/// <summary>
/// The fields follow the scene hierarchy. Function1 holds the overview: a model sprite and texture,
/// and the stats labels under XXX_Frame. Function2 holds the upgrade view: power, star count, the
/// star and material lists and a task list. Function3 holds the two servant subgroups
/// Group_RightMainS1 and Group_RightMainS2. Group_RightMain1 and Subtab sit at the panel root.
/// Every log message names a control by the last segment of its path, so each message points
/// straight at the path to check in the scene.
/// </summary>
public class DlgDevilManFunctionBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// The buttons are spread over all three views. m_Button_Close and m_Button_Dev_N are found
	/// outside any Function group, at the panel root and under Group_RightMain1.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_DevilMan;
	public Game.UI.UICommon.IXUIButton m_Button_Dev;
	public Game.UI.UICommon.IXUIButton m_Button_Summon;
	/// <summary>
	/// This is typed as a button even though it holds an icon. Its child picture m_Text_Icon_S is
	/// found by extending this button's path, so renaming Servant_Icon in the scene breaks both
	/// lookups.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Servant_Icon;
	public Game.UI.UICommon.IXUIButton m_Button_GoBattle;
	public Game.UI.UICommon.IXUIButton m_Button_GoLevel;
	/// <summary>
	/// This is the Group_RightMainS2 counterpart of m_Servant_Icon. Its picture m_Text_Icon_S2 is
	/// likewise found through this button's path.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Servant_Icon_S2;
	public Game.UI.UICommon.IXUIButton m_Button_State;
	/// <summary>
	/// This object is separate from m_Button_Dev. It lives under the root-level Group_RightMain1,
	/// while m_Button_Dev lives under Function2/Group_RightMain2.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Dev_N;
	/// <summary>
	/// These are container fields. A child's path begins with its group's path; for example,
	/// "Function3/Group_RightMainS1" contains Button_Summon, Servant_Icon, Texture_Pet1 and the S1
	/// labels. Each path is resolved from the panel on its own, not through these fields, so the
	/// order of parent and child lookups in Init does not matter.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Function1;
	public Game.UI.UICommon.IXUIGroup m_Function2;
	public Game.UI.UICommon.IXUIGroup m_Group_RightMain2;
	public Game.UI.UICommon.IXUIGroup m_Function3;
	public Game.UI.UICommon.IXUIGroup m_Group_RightMainS1;
	public Game.UI.UICommon.IXUIGroup m_Group_RightMainS2;
	public Game.UI.UICommon.IXUIGroup m_Group_RightMain1;
	/// <summary>
	/// The sprite sits below Function1/Model/Sprite_BG. Neither Model nor Sprite_BG has a field
	/// here; they only appear as path segments.
	/// </summary>
	public Game.UI.UICommon.IXUISprite m_Sprite_BG_S;
	/// <summary>
	/// These are picture controls. Texture_Me is in the Function1 model area, Texture_Pet1 and
	/// Texture_Pet2 are in the model areas of the two Function3 subgroups, and the two Text_Icon
	/// pictures are children of the servant icon buttons.
	/// </summary>
	public Game.UI.UICommon.IXUIPicture m_Texture_Me;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_S;
	public Game.UI.UICommon.IXUIPicture m_Texture_Pet1;
	public Game.UI.UICommon.IXUIPicture m_Texture_Pet2;
	public Game.UI.UICommon.IXUIPicture m_Text_Icon_S2;
	/// <summary>
	/// These are the overview labels, from Label_Attack through Label_SunderArmor. All of them sit
	/// under "Function1/XXX_Frame", so moving or renaming that frame breaks all eleven lookups at
	/// once.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Attack;
	public Game.UI.UICommon.IXUILabel m_Label_Attack1;
	public Game.UI.UICommon.IXUILabel m_Label_DevilMan_Vip;
	public Game.UI.UICommon.IXUILabel m_Label_DevilMan_Time;
	public Game.UI.UICommon.IXUILabel m_Label_Title;
	public Game.UI.UICommon.IXUILabel m_Label_Avoid;
	public Game.UI.UICommon.IXUILabel m_Label_Defence;
	public Game.UI.UICommon.IXUILabel m_Label_Hit;
	public Game.UI.UICommon.IXUILabel m_Label_HP;
	public Game.UI.UICommon.IXUILabel m_Label_Power;
	public Game.UI.UICommon.IXUILabel m_Label_SunderArmor;
	/// <summary>
	/// These labels sit under the Power and Star objects inside Function2/Group_RightMain2. Those
	/// intermediate objects have no fields.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Fighting;
	public Game.UI.UICommon.IXUILabel m_StarNum;
	/// <summary>
	/// The labels ending in _G all sit under "Function2/Group_RightMain2/XXX_Frame", a different
	/// XXX_Frame from the one in Function1. Only the full path tells the two frames apart.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_ButtonTip_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoB_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoC_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoF_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoA_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoE_G;
	public Game.UI.UICommon.IXUILabel m_Label_InfoD_G;
	public Game.UI.UICommon.IXUILabel m_Label_MoneyDes_G;
	public Game.UI.UICommon.IXUILabel m_Label_Next_G;
	public Game.UI.UICommon.IXUILabel m_Label_StuffNumber_G;
	/// <summary>
	/// This label is a child of the Button_Summon object, and m_Label_GoBattle is likewise a child
	/// of Button_GoBattle. Both are found by extending the button's path.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Summon;
	/// <summary>
	/// These labels sit under Group_Label in Group_RightMainS1. The S2 labels below use
	/// Group_LabelS2 in Group_RightMainS2.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_ButtonTipS;
	public Game.UI.UICommon.IXUILabel m_Label_InfoS;
	public Game.UI.UICommon.IXUILabel m_Label_NameS;
	public Game.UI.UICommon.IXUILabel m_Label_GoBattle;
	public Game.UI.UICommon.IXUILabel m_Label_LevelS2;
	public Game.UI.UICommon.IXUILabel m_Label_InfoS2;
	public Game.UI.UICommon.IXUILabel m_Label_NameS2;
	public Game.UI.UICommon.IXUILabel m_Label_AttributeValueS2;
	/// <summary>
	/// This is the only label found under the root-level Group_RightMain1.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Content;
	/// <summary>
	/// These three labels are children of the Subtab checkboxes, one label per checkbox, and are
	/// found through each checkbox's path.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_Pandect;
	public Game.UI.UICommon.IXUILabel m_Label_Strengthen;
	public Game.UI.UICommon.IXUILabel m_Label_Servant;
	/// <summary>
	/// m_Task_Drag and m_Servant_Drag sit in left-side groups (Group_LeftMain and Group_LeftMainS)
	/// that have no fields. m_List_Star and m_Material_List sit in Function2/Group_RightMain2.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_Task_Drag;
	public Game.UI.UICommon.IXUIList m_List_Star;
	public Game.UI.UICommon.IXUIList m_Material_List;
	public Game.UI.UICommon.IXUIList m_Servant_Drag;
	/// <summary>
	/// There is one checkbox per view under the root-level Subtab object, which itself has no
	/// field.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Pandect;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Strengthen;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Servant;
	
	/// <summary>
	/// The order of steps is fixed: base setup first, then the lookups, then the optional
	/// placeholder pass. Every lookup follows one pattern: FindUIObject with a path, an as cast to
	/// the field's interface, and a Debug.Log when the result is null. Because as yields null
	/// instead of throwing, a wrong control type is reported the same way as a missing object. For
	/// example, if Button_Close carries no button, m_Button_Close becomes null and "Button_Close is
	/// null!" is logged.
	/// </summary>
	public override void Init()
	{
		// The base panel's Init runs before any FindUIObject call, so every lookup below runs
		// after the base setup.
		base.Init();
		// Paths are relative to the panel and use '/' between levels. Button_Close is a direct
		// child of the panel.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		// A null only produces a plain log message, and execution continues. One broken path
		// therefore gives one message and does not stop the remaining lookups.
		if (m_Button_Close == null )
		{
			Debug.Log("Button_Close is null!");
		}
		// This is the first control of the Function1 view. Its path has just one level below the
		// group.
		m_Button_DevilMan = FindUIObject("Function1/Button_DevilMan") as Game.UI.UICommon.IXUIButton;
		if (m_Button_DevilMan == null )
		{
			Debug.Log("Button_DevilMan is null!");
		}
		// The upgrade button is two levels deep, under Function2 and then Group_RightMain2.
		m_Button_Dev = FindUIObject("Function2/Group_RightMain2/Button_Dev") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Dev == null )
		{
			Debug.Log("Button_Dev is null!");
		}
		// The Function3 lookups begin here. Group_RightMainS1 holds the summon button, the servant
		// icon, the pet model and the S1 labels.
		m_Button_Summon = FindUIObject("Function3/Group_RightMainS1/Button_Summon") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Summon == null )
		{
			Debug.Log("Button_Summon is null!");
		}
		m_Servant_Icon = FindUIObject("Function3/Group_RightMainS1/Servant_Icon") as Game.UI.UICommon.IXUIButton;
		if (m_Servant_Icon == null )
		{
			Debug.Log("Servant_Icon is null!");
		}
		// Group_RightMainS2 holds the deploy-side controls: the GoBattle, GoLevel and State
		// buttons, the second servant icon, the second pet model and the S2 labels.
		m_Button_GoBattle = FindUIObject("Function3/Group_RightMainS2/Button_GoBattle") as Game.UI.UICommon.IXUIButton;
		if (m_Button_GoBattle == null )
		{
			Debug.Log("Button_GoBattle is null!");
		}
		m_Button_GoLevel = FindUIObject("Function3/Group_RightMainS2/Button_GoLevel") as Game.UI.UICommon.IXUIButton;
		if (m_Button_GoLevel == null )
		{
			Debug.Log("Button_GoLevel is null!");
		}
		m_Servant_Icon_S2 = FindUIObject("Function3/Group_RightMainS2/Servant_Icon_S2") as Game.UI.UICommon.IXUIButton;
		if (m_Servant_Icon_S2 == null )
		{
			Debug.Log("Servant_Icon_S2 is null!");
		}
		m_Button_State = FindUIObject("Function3/Group_RightMainS2/Button_State") as Game.UI.UICommon.IXUIButton;
		if (m_Button_State == null )
		{
			Debug.Log("Button_State is null!");
		}
		// This path starts at the root-level Group_RightMain1, not at a Function group, so the
		// button is found independently of the three views.
		m_Button_Dev_N = FindUIObject("Group_RightMain1/Button_Dev_N") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Dev_N == null )
		{
			Debug.Log("Button_Dev_N is null!");
		}
		// The groups are looked up after some of their children. Since each path is resolved on
		// its own, this order has no effect on the results.
		m_Function1 = FindUIObject("Function1") as Game.UI.UICommon.IXUIGroup;
		if (m_Function1 == null )
		{
			Debug.Log("Function1 is null!");
		}
		m_Function2 = FindUIObject("Function2") as Game.UI.UICommon.IXUIGroup;
		if (m_Function2 == null )
		{
			Debug.Log("Function2 is null!");
		}
		// Group_RightMain2 is stored both as a field and as a prefix of many later paths. Renaming
		// it in the scene breaks this lookup and every Function2 right-side control at once.
		m_Group_RightMain2 = FindUIObject("Function2/Group_RightMain2") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_RightMain2 == null )
		{
			Debug.Log("Group_RightMain2 is null!");
		}
		m_Function3 = FindUIObject("Function3") as Game.UI.UICommon.IXUIGroup;
		if (m_Function3 == null )
		{
			Debug.Log("Function3 is null!");
		}
		m_Group_RightMainS1 = FindUIObject("Function3/Group_RightMainS1") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_RightMainS1 == null )
		{
			Debug.Log("Group_RightMainS1 is null!");
		}
		m_Group_RightMainS2 = FindUIObject("Function3/Group_RightMainS2") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_RightMainS2 == null )
		{
			Debug.Log("Group_RightMainS2 is null!");
		}
		// Group_RightMain1 is a root-level group, unlike the similarly named Group_RightMain2
		// inside Function2.
		m_Group_RightMain1 = FindUIObject("Group_RightMain1") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_RightMain1 == null )
		{
			Debug.Log("Group_RightMain1 is null!");
		}
		// At four levels, this is the deepest path in the file. Every intermediate name must match
		// the scene exactly.
		m_Sprite_BG_S = FindUIObject("Function1/Model/Sprite_BG/Sprite_BG_S") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_BG_S == null )
		{
			Debug.Log("Sprite_BG_S is null!");
		}
		m_Texture_Me = FindUIObject("Function1/Model/Texture_Me") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Me == null )
		{
			Debug.Log("Texture_Me is null!");
		}
		// The path runs through the Servant_Icon button, so this picture is found as a child of
		// that button object.
		m_Text_Icon_S = FindUIObject("Function3/Group_RightMainS1/Servant_Icon/Text_Icon_S") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_S == null )
		{
			Debug.Log("Text_Icon_S is null!");
		}
		m_Texture_Pet1 = FindUIObject("Function3/Group_RightMainS1/Model/Texture_Pet1") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Pet1 == null )
		{
			Debug.Log("Texture_Pet1 is null!");
		}
		// The second pet picture uses ModelS2, not Model, as its parent segment.
		m_Texture_Pet2 = FindUIObject("Function3/Group_RightMainS2/ModelS2/Texture_Pet2") as Game.UI.UICommon.IXUIPicture;
		if (m_Texture_Pet2 == null )
		{
			Debug.Log("Texture_Pet2 is null!");
		}
		m_Text_Icon_S2 = FindUIObject("Function3/Group_RightMainS2/Servant_Icon_S2/Text_Icon_S2") as Game.UI.UICommon.IXUIPicture;
		if (m_Text_Icon_S2 == null )
		{
			Debug.Log("Text_Icon_S2 is null!");
		}
		// The Function1 stats labels start here. All share the "Function1/XXX_Frame" prefix.
		m_Label_Attack = FindUIObject("Function1/XXX_Frame/Label_Attack") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Attack == null )
		{
			Debug.Log("Label_Attack is null!");
		}
		m_Label_Attack1 = FindUIObject("Function1/XXX_Frame/Label_Attack1") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Attack1 == null )
		{
			Debug.Log("Label_Attack1 is null!");
		}
		m_Label_DevilMan_Vip = FindUIObject("Function1/XXX_Frame/Label_DevilMan_Vip") as Game.UI.UICommon.IXUILabel;
		if (m_Label_DevilMan_Vip == null )
		{
			Debug.Log("Label_DevilMan_Vip is null!");
		}
		m_Label_DevilMan_Time = FindUIObject("Function1/XXX_Frame/Label_DevilMan_Time") as Game.UI.UICommon.IXUILabel;
		if (m_Label_DevilMan_Time == null )
		{
			Debug.Log("Label_DevilMan_Time is null!");
		}
		m_Label_Title = FindUIObject("Function1/XXX_Frame/Label_Title") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Title == null )
		{
			Debug.Log("Label_Title is null!");
		}
		m_Label_Avoid = FindUIObject("Function1/XXX_Frame/Label_Avoid") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Avoid == null )
		{
			Debug.Log("Label_Avoid is null!");
		}
		m_Label_Defence = FindUIObject("Function1/XXX_Frame/Label_Defence") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Defence == null )
		{
			Debug.Log("Label_Defence is null!");
		}
		m_Label_Hit = FindUIObject("Function1/XXX_Frame/Label_Hit") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Hit == null )
		{
			Debug.Log("Label_Hit is null!");
		}
		m_Label_HP = FindUIObject("Function1/XXX_Frame/Label_HP") as Game.UI.UICommon.IXUILabel;
		if (m_Label_HP == null )
		{
			Debug.Log("Label_HP is null!");
		}
		m_Label_Power = FindUIObject("Function1/XXX_Frame/Label_Power") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Power == null )
		{
			Debug.Log("Label_Power is null!");
		}
		m_Label_SunderArmor = FindUIObject("Function1/XXX_Frame/Label_SunderArmor") as Game.UI.UICommon.IXUILabel;
		if (m_Label_SunderArmor == null )
		{
			Debug.Log("Label_SunderArmor is null!");
		}
		// The power and star-count labels are reached through the Power and Star objects.
		m_Fighting = FindUIObject("Function2/Group_RightMain2/Power/Fighting") as Game.UI.UICommon.IXUILabel;
		if (m_Fighting == null )
		{
			Debug.Log("Fighting is null!");
		}
		m_StarNum = FindUIObject("Function2/Group_RightMain2/Star/StarNum") as Game.UI.UICommon.IXUILabel;
		if (m_StarNum == null )
		{
			Debug.Log("StarNum is null!");
		}
		// The upgrade-view info labels start here, all under the Function2 XXX_Frame. Their lookup
		// order (B, C, F, A, E, D) matches the field declarations and carries no meaning.
		m_Label_ButtonTip_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_ButtonTip_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_ButtonTip_G == null )
		{
			Debug.Log("Label_ButtonTip_G is null!");
		}
		m_Label_InfoB_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoB_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoB_G == null )
		{
			Debug.Log("Label_InfoB_G is null!");
		}
		m_Label_InfoC_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoC_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoC_G == null )
		{
			Debug.Log("Label_InfoC_G is null!");
		}
		m_Label_InfoF_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoF_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoF_G == null )
		{
			Debug.Log("Label_InfoF_G is null!");
		}
		m_Label_InfoA_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoA_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoA_G == null )
		{
			Debug.Log("Label_InfoA_G is null!");
		}
		m_Label_InfoE_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoE_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoE_G == null )
		{
			Debug.Log("Label_InfoE_G is null!");
		}
		m_Label_InfoD_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_InfoD_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoD_G == null )
		{
			Debug.Log("Label_InfoD_G is null!");
		}
		m_Label_MoneyDes_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_MoneyDes_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_MoneyDes_G == null )
		{
			Debug.Log("Label_MoneyDes_G is null!");
		}
		m_Label_Next_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_Next_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Next_G == null )
		{
			Debug.Log("Label_Next_G is null!");
		}
		m_Label_StuffNumber_G = FindUIObject("Function2/Group_RightMain2/XXX_Frame/Label_StuffNumber_G") as Game.UI.UICommon.IXUILabel;
		if (m_Label_StuffNumber_G == null )
		{
			Debug.Log("Label_StuffNumber_G is null!");
		}
		// The Function3 labels start here. This one is nested inside the summon button.
		m_Label_Summon = FindUIObject("Function3/Group_RightMainS1/Button_Summon/Label_Summon") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Summon == null )
		{
			Debug.Log("Label_Summon is null!");
		}
		m_Label_ButtonTipS = FindUIObject("Function3/Group_RightMainS1/Group_Label/Label_ButtonTipS") as Game.UI.UICommon.IXUILabel;
		if (m_Label_ButtonTipS == null )
		{
			Debug.Log("Label_ButtonTipS is null!");
		}
		m_Label_InfoS = FindUIObject("Function3/Group_RightMainS1/Group_Label/Label_InfoS") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoS == null )
		{
			Debug.Log("Label_InfoS is null!");
		}
		m_Label_NameS = FindUIObject("Function3/Group_RightMainS1/Group_Label/Label_NameS") as Game.UI.UICommon.IXUILabel;
		if (m_Label_NameS == null )
		{
			Debug.Log("Label_NameS is null!");
		}
		m_Label_GoBattle = FindUIObject("Function3/Group_RightMainS2/Button_GoBattle/Label_GoBattle") as Game.UI.UICommon.IXUILabel;
		if (m_Label_GoBattle == null )
		{
			Debug.Log("Label_GoBattle is null!");
		}
		// The S2 labels use the Group_LabelS2 container in place of Group_Label.
		m_Label_LevelS2 = FindUIObject("Function3/Group_RightMainS2/Group_LabelS2/Label_LevelS2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_LevelS2 == null )
		{
			Debug.Log("Label_LevelS2 is null!");
		}
		m_Label_InfoS2 = FindUIObject("Function3/Group_RightMainS2/Group_LabelS2/Label_InfoS2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_InfoS2 == null )
		{
			Debug.Log("Label_InfoS2 is null!");
		}
		m_Label_NameS2 = FindUIObject("Function3/Group_RightMainS2/Group_LabelS2/Label_NameS2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_NameS2 == null )
		{
			Debug.Log("Label_NameS2 is null!");
		}
		m_Label_AttributeValueS2 = FindUIObject("Function3/Group_RightMainS2/Group_LabelS2/Label_AttributeValueS2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_AttributeValueS2 == null )
		{
			Debug.Log("Label_AttributeValueS2 is null!");
		}
		// This is the only label under the root-level Group_RightMain1.
		m_Label_Content = FindUIObject("Group_RightMain1/Label_Content") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Content == null )
		{
			Debug.Log("Label_Content is null!");
		}
		// The tab labels are reached through their checkbox paths under Subtab.
		m_Label_Pandect = FindUIObject("Subtab/Checkbox_Pandect/Label_Pandect") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Pandect == null )
		{
			Debug.Log("Label_Pandect is null!");
		}
		m_Label_Strengthen = FindUIObject("Subtab/Checkbox_Strengthen/Label_Strengthen") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Strengthen == null )
		{
			Debug.Log("Label_Strengthen is null!");
		}
		m_Label_Servant = FindUIObject("Subtab/Checkbox_Servant/Label_Servant") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Servant == null )
		{
			Debug.Log("Label_Servant is null!");
		}
		// The lists start here. The task list is in Function2's left-side Group_LeftMain.
		m_Task_Drag = FindUIObject("Function2/Group_LeftMain/Task_Drag") as Game.UI.UICommon.IXUIList;
		if (m_Task_Drag == null )
		{
			Debug.Log("Task_Drag is null!");
		}
		m_List_Star = FindUIObject("Function2/Group_RightMain2/List_Star") as Game.UI.UICommon.IXUIList;
		if (m_List_Star == null )
		{
			Debug.Log("List_Star is null!");
		}
		m_Material_List = FindUIObject("Function2/Group_RightMain2/Material_List") as Game.UI.UICommon.IXUIList;
		if (m_Material_List == null )
		{
			Debug.Log("Material_List is null!");
		}
		// The servant list is in Function3's left-side Group_LeftMainS, which is spelled
		// differently from Function2's Group_LeftMain.
		m_Servant_Drag = FindUIObject("Function3/Group_LeftMainS/Servant_Drag") as Game.UI.UICommon.IXUIList;
		if (m_Servant_Drag == null )
		{
			Debug.Log("Servant_Drag is null!");
		}
		// The checkboxes are looked up last. Their labels were already found above through these
		// same paths.
		m_Checkbox_Pandect = FindUIObject("Subtab/Checkbox_Pandect") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_Pandect == null )
		{
			Debug.Log("Checkbox_Pandect is null!");
		}
		m_Checkbox_Strengthen = FindUIObject("Subtab/Checkbox_Strengthen") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_Strengthen == null )
		{
			Debug.Log("Checkbox_Strengthen is null!");
		}
		m_Checkbox_Servant = FindUIObject("Subtab/Checkbox_Servant") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_Servant == null )
		{
			Debug.Log("Checkbox_Servant is null!");
		}
		// The check runs once, after every lookup. The lookups assign unconditionally, so a
		// placeholder set before them would be overwritten, possibly with null again. With
		// protection off, fields that failed stay null. For example, if Label_Title is missing,
		// Init logs "Label_Title is null!"; with protection on, HandleNullException then logs its
		// warning and assigns the singleton's "XUILabel" object.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) 
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// The method walks every field in declaration order. For each field that is null, it logs a
	/// warning naming the dialog and the control, asks the UI manager singleton for a component by
	/// type name, and casts the result to the field's interface. Fields the lookups filled are
	/// never touched, so a second call after a complete pass changes nothing. The method is public,
	/// so it can also run outside Init.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null )
		{
			// This uses LogWarning, unlike the plain Log in Init. With protection on, each missing
			// control therefore appears twice: once as the plain message from Init and once as
			// this warning.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_Close------ is null. ");
			// The type-name string has to match the field's interface. The result is cast with as,
			// so a name whose object is not an IXUIButton leaves the field null even after this
			// pass, with only the warning logged.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_DevilMan == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_DevilMan------ is null. ");
			m_Button_DevilMan = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Dev == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_Dev------ is null. ");
			m_Button_Dev = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Summon == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_Summon------ is null. ");
			m_Button_Summon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Servant_Icon == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Servant_Icon------ is null. ");
			m_Servant_Icon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_GoBattle == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_GoBattle------ is null. ");
			m_Button_GoBattle = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_GoLevel == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_GoLevel------ is null. ");
			m_Button_GoLevel = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Servant_Icon_S2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Servant_Icon_S2------ is null. ");
			m_Servant_Icon_S2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_State == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_State------ is null. ");
			m_Button_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		// Button_Dev_N is the last button. From here the pattern repeats with a different type
		// name per control kind.
		if (m_Button_Dev_N == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Button_Dev_N------ is null. ");
			m_Button_Dev_N = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Function1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Function1------ is null. ");
			// Groups request "XUIGroup" and cast to IXUIGroup.
			m_Function1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Function2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Function2------ is null. ");
			m_Function2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Group_RightMain2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Group_RightMain2------ is null. ");
			m_Group_RightMain2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Function3 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Function3------ is null. ");
			m_Function3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Group_RightMainS1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Group_RightMainS1------ is null. ");
			m_Group_RightMainS1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Group_RightMainS2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Group_RightMainS2------ is null. ");
			m_Group_RightMainS2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Group_RightMain1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Group_RightMain1------ is null. ");
			m_Group_RightMain1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Sprite_BG_S == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Sprite_BG_S------ is null. ");
			// The sprite requests "XUISprite". It is the only sprite field, so this string appears
			// once.
			m_Sprite_BG_S = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Texture_Me == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Texture_Me------ is null. ");
			// The five pictures request "XUIPicture" and cast to IXUIPicture.
			m_Texture_Me = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_S == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Text_Icon_S------ is null. ");
			m_Text_Icon_S = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Pet1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Texture_Pet1------ is null. ");
			m_Texture_Pet1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Texture_Pet2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Texture_Pet2------ is null. ");
			m_Texture_Pet2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Text_Icon_S2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Text_Icon_S2------ is null. ");
			m_Text_Icon_S2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if (m_Label_Attack == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Attack------ is null. ");
			// Every label from here to Label_Servant requests "XUILabel" and casts to IXUILabel.
			m_Label_Attack = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Attack1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Attack1------ is null. ");
			m_Label_Attack1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_DevilMan_Vip == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_DevilMan_Vip------ is null. ");
			m_Label_DevilMan_Vip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_DevilMan_Time == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_DevilMan_Time------ is null. ");
			m_Label_DevilMan_Time = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Title == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Title------ is null. ");
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Avoid == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Avoid------ is null. ");
			m_Label_Avoid = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Defence == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Defence------ is null. ");
			m_Label_Defence = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Hit == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Hit------ is null. ");
			m_Label_Hit = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_HP == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_HP------ is null. ");
			m_Label_HP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Power == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Power------ is null. ");
			m_Label_Power = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_SunderArmor == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_SunderArmor------ is null. ");
			m_Label_SunderArmor = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		// The power label follows the same rule: its fallback is whatever "XUILabel" yields, not a
		// control in the Function2 hierarchy.
		if (m_Fighting == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Fighting------ is null. ");
			m_Fighting = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_StarNum == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : StarNum------ is null. ");
			m_StarNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_ButtonTip_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_ButtonTip_G------ is null. ");
			m_Label_ButtonTip_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoB_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoB_G------ is null. ");
			m_Label_InfoB_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoC_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoC_G------ is null. ");
			m_Label_InfoC_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoF_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoF_G------ is null. ");
			m_Label_InfoF_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoA_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoA_G------ is null. ");
			m_Label_InfoA_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoE_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoE_G------ is null. ");
			m_Label_InfoE_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoD_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoD_G------ is null. ");
			m_Label_InfoD_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_MoneyDes_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_MoneyDes_G------ is null. ");
			m_Label_MoneyDes_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Next_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Next_G------ is null. ");
			m_Label_Next_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_StuffNumber_G == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_StuffNumber_G------ is null. ");
			m_Label_StuffNumber_G = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		// A Label_Summon fallback is not attached to m_Button_Summon. Whatever the singleton
		// returns is assigned to this field alone.
		if (m_Label_Summon == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Summon------ is null. ");
			m_Label_Summon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_ButtonTipS == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_ButtonTipS------ is null. ");
			m_Label_ButtonTipS = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoS == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoS------ is null. ");
			m_Label_InfoS = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NameS == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_NameS------ is null. ");
			m_Label_NameS = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_GoBattle == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_GoBattle------ is null. ");
			m_Label_GoBattle = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_LevelS2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_LevelS2------ is null. ");
			m_Label_LevelS2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_InfoS2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_InfoS2------ is null. ");
			m_Label_InfoS2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NameS2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_NameS2------ is null. ");
			m_Label_NameS2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_AttributeValueS2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_AttributeValueS2------ is null. ");
			m_Label_AttributeValueS2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Content == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Content------ is null. ");
			m_Label_Content = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		// The tab labels fall back independently of their checkboxes, so a label can get a
		// placeholder while its checkbox was found, or the reverse.
		if (m_Label_Pandect == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Pandect------ is null. ");
			m_Label_Pandect = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Strengthen == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Strengthen------ is null. ");
			m_Label_Strengthen = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Servant == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Label_Servant------ is null. ");
			m_Label_Servant = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Task_Drag == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Task_Drag------ is null. ");
			// The four lists request "XUIList" and cast to IXUIList.
			m_Task_Drag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_List_Star == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : List_Star------ is null. ");
			m_List_Star = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Material_List == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Material_List------ is null. ");
			m_Material_List = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Servant_Drag == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Servant_Drag------ is null. ");
			m_Servant_Drag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Checkbox_Pandect == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Checkbox_Pandect------ is null. ");
			// The checkboxes request "XUICheckBox" and cast to IXUICheckBox.
			m_Checkbox_Pandect = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_Checkbox_Strengthen == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Checkbox_Strengthen------ is null. ");
			m_Checkbox_Strengthen = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		// This is the last field in declaration order. After this check, every field is either the
		// scene control, the singleton's placeholder, or still null if the placeholder did not
		// cast.
		if (m_Checkbox_Servant == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilManFunction : Checkbox_Servant------ is null. ");
			m_Checkbox_Servant = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
	}
}
