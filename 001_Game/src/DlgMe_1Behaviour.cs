/*
 * Binds the top-left corner panel's widgets to its public fields. Init resolves each field by its
 * path under Anchor_TopLeft, casts the result to the field's widget interface and logs the name of
 * any field left null. After all lookups, if the UI manager singleton reports ProtectionEnabled,
 * HandleNullException goes over the same fields. It fills each one still null with a component the
 * manager returns for a type name, and logs a mismatch warning. The fields are the only state:
 * other code reads them after Init, and with protection off a missing widget stays null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

/// <summary>
/// Fields are declared grouped by interface type, and Init and HandleNullException visit them in
/// this same order, so a new field belongs in all three places.
/// </summary>
public class DlgMe_1Behaviour : XUIPanel
{

	/// <summary>
	/// Root group of the corner. Every path in Init starts with its name, but each lookup passes
	/// its own full path and never reads this field, so no child's lookup depends on this one
	/// succeeding.
	/// </summary>
	public IXUIGroup m_Anchor_TopLeft;
	public IXUIGroup m_Group_Guide;
	public IXUIGroup m_Group_Left;
	public IXUIGroup m_Group_EXP;
	public IXUIGroup m_Group_TeamList;
	public IXUIGroup m_Group_TaskRoute;
	/// <summary>
	/// TaskEffect sits under Button_Task in the hierarchy, not directly under Group_TaskRoute.
	/// </summary>
	public IXUIGroup m_TaskEffect;
	public IXUIButton m_Button_VIP;
	public IXUIButton m_Button_Flash;
	/// <summary>
	/// Typed as a button, so whatever sits at Anchor_TopLeft/Group_Guide/Sprite_2 must implement
	/// IXUIButton or the cast leaves this field null.
	/// </summary>
	public IXUIButton m_Sprite_2;
	/// <summary>
	/// Button_Mail sits under Group_Mail, which has no field of its own; its icon is m_Sprite_Mail.
	/// </summary>
	public IXUIButton m_Button_Mail;
	/// <summary>
	/// Also typed as a button, so the object at Group_WaitTeam must implement IXUIButton for this
	/// field to be set.
	/// </summary>
	public IXUIButton m_Group_WaitTeam;
	public IXUIButton m_Function;
	public IXUIButton m_Button_TeamList;
	public IXUIButton m_Button_Task;
	public IXUIButton m_Button_HunTsman;
	public IXUILabel m_Label_VIP;
	public IXUILabel m_Label_Flash;
	public IXUILabel m_Label_Guide;
	public IXUILabel m_Label_FightingTeam;
	public IXUILabel m_Label_NameTeam;
	public IXUILabel m_Label_LvTeam;
	public IXUILabel m_Label_Lv;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Name_Task;
	public IXUILabel m_Label_Name2_Task;
	public IXUILabel m_Label_Fighting;
	/// <summary>
	/// The sprite at Anchor_TopLeft/Button_Flash/Sprite, next to m_Label_Flash under the same
	/// button.
	/// </summary>
	public IXUISprite m_Sprite;
	public IXUISprite m_Sprite_Mail;
	public IXUISprite m_Sprite_header;
	/// <summary>
	/// This sprite and m_Sprite_HunTsman are both children of Button_HunTsman.
	/// </summary>
	public IXUISprite m_Sprite_XHunTsman;
	public IXUISprite m_Sprite_HunTsman;
	public IXUIPicture m_Text_Icon;
	/// <summary>
	/// Texture_Head sits under Group_Scale, which no field holds.
	/// </summary>
	public IXUIPicture m_Texture_Head;
	/// <summary>
	/// The EXP bar sits under Group_EXP, while the HP bar below sits under Group_TeamList beside
	/// the team labels.
	/// </summary>
	public IXUIProgress m_ProgressBar_EXP;
	public IXUIProgress m_ProgressBar_HP;


	/// <summary>
	/// Runs base.Init first, then one lookup per field in declaration order. A null result is only
	/// logged and the next lookup still runs, so every field is attempted before the protection
	/// check at the end.
	/// </summary>
	public override void Init()
	{
		base.Init();

		// The as cast yields null both when the lookup returns nothing and when it returns an
		// object that does not implement IXUIGroup, so the log line below cannot tell these two
		// cases apart.
		this.m_Anchor_TopLeft = FindUIObject("Anchor_TopLeft") as IXUIGroup;
		if (null == this.m_Anchor_TopLeft) 
		{
			// Logged at info level with only the widget name; the panel name appears only in the
			// warning from HandleNullException.
			Debug.Log("Anchor_TopLeft is null!");
		}
		this.m_Group_Guide = FindUIObject("Anchor_TopLeft/Group_Guide") as IXUIGroup;
		if (null == this.m_Group_Guide) 
		{
			Debug.Log("Group_Guide is null!");
		}
		this.m_Group_Left = FindUIObject("Anchor_TopLeft/Group_Left") as IXUIGroup;
		if (null == this.m_Group_Left) 
		{
			Debug.Log("Group_Left is null!");
		}
		this.m_Group_EXP = FindUIObject("Anchor_TopLeft/Group_Left/Group_EXP") as IXUIGroup;
		if (null == this.m_Group_EXP) 
		{
			Debug.Log("Group_EXP is null!");
		}
		this.m_Group_TeamList = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList") as IXUIGroup;
		if (null == this.m_Group_TeamList) 
		{
			Debug.Log("Group_TeamList is null!");
		}
		this.m_Group_TaskRoute = FindUIObject("Anchor_TopLeft/Group_TaskRoute") as IXUIGroup;
		if (null == this.m_Group_TaskRoute) 
		{
			Debug.Log("Group_TaskRoute is null!");
		}
		// Looked up before Button_Task, its parent; the order has no effect because each call
		// passes its full path.
		this.m_TaskEffect = FindUIObject("Anchor_TopLeft/Group_TaskRoute/Button_Task/TaskEffect") as IXUIGroup;
		if (null == this.m_TaskEffect) 
		{
			Debug.Log("TaskEffect is null!");
		}
		this.m_Button_VIP = FindUIObject("Anchor_TopLeft/Button_VIP") as IXUIButton;
		if (null == this.m_Button_VIP) 
		{
			Debug.Log("Button_VIP is null!");
		}
		this.m_Button_Flash = FindUIObject("Anchor_TopLeft/Button_Flash") as IXUIButton;
		if (null == this.m_Button_Flash) 
		{
			Debug.Log("Button_Flash is null!");
		}
		// Cast to IXUIButton, so a plain sprite at this path gives null here and a log line even
		// though the path exists.
		this.m_Sprite_2 = FindUIObject("Anchor_TopLeft/Group_Guide/Sprite_2") as IXUIButton;
		if (null == this.m_Sprite_2) 
		{
			Debug.Log("Sprite_2 is null!");
		}
		this.m_Button_Mail = FindUIObject("Anchor_TopLeft/Group_Mail/Button_Mail") as IXUIButton;
		if (null == this.m_Button_Mail) 
		{
			Debug.Log("Button_Mail is null!");
		}
		// Same as Sprite_2: the cast follows the field's button type, not the group name in the
		// path.
		this.m_Group_WaitTeam = FindUIObject("Anchor_TopLeft/Group_Left/Group_WaitTeam") as IXUIButton;
		if (null == this.m_Group_WaitTeam) 
		{
			Debug.Log("Group_WaitTeam is null!");
		}
		this.m_Function = FindUIObject("Anchor_TopLeft/Group_Left/Group_Function/Function") as IXUIButton;
		if (null == this.m_Function) 
		{
			Debug.Log("Function is null!");
		}
		this.m_Button_TeamList = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/Button_TeamList") as IXUIButton;
		if (null == this.m_Button_TeamList) 
		{
			Debug.Log("Button_TeamList is null!");
		}
		this.m_Button_Task = FindUIObject("Anchor_TopLeft/Group_TaskRoute/Button_Task") as IXUIButton;
		if (null == this.m_Button_Task) 
		{
			Debug.Log("Button_Task is null!");
		}
		this.m_Button_HunTsman = FindUIObject("Anchor_TopLeft/Button_HunTsman") as IXUIButton;
		if (null == this.m_Button_HunTsman) 
		{
			Debug.Log("Button_HunTsman is null!");
		}
		this.m_Label_VIP = FindUIObject("Anchor_TopLeft/Button_VIP/Label_VIP") as IXUILabel;
		if (null == this.m_Label_VIP) 
		{
			Debug.Log("Label_VIP is null!");
		}
		this.m_Label_Flash = FindUIObject("Anchor_TopLeft/Button_Flash/Label_Flash") as IXUILabel;
		if (null == this.m_Label_Flash) 
		{
			Debug.Log("Label_Flash is null!");
		}
		this.m_Label_Guide = FindUIObject("Anchor_TopLeft/Group_Guide/Label_Guide") as IXUILabel;
		if (null == this.m_Label_Guide) 
		{
			Debug.Log("Label_Guide is null!");
		}
		this.m_Label_FightingTeam = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/Label_FightingTeam") as IXUILabel;
		if (null == this.m_Label_FightingTeam) 
		{
			Debug.Log("Label_FightingTeam is null!");
		}
		this.m_Label_NameTeam = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/Label_NameTeam") as IXUILabel;
		if (null == this.m_Label_NameTeam) 
		{
			Debug.Log("Label_NameTeam is null!");
		}
		this.m_Label_LvTeam = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/Label_LvTeam") as IXUILabel;
		if (null == this.m_Label_LvTeam) 
		{
			Debug.Log("Label_LvTeam is null!");
		}
		this.m_Label_Lv = FindUIObject("Anchor_TopLeft/Group_Left/Label_Lv") as IXUILabel;
		if (null == this.m_Label_Lv) 
		{
			Debug.Log("Label_Lv is null!");
		}
		this.m_Label_Name = FindUIObject("Anchor_TopLeft/Group_Left/Label_Name") as IXUILabel;
		if (null == this.m_Label_Name) 
		{
			Debug.Log("Label_Name is null!");
		}
		this.m_Label_Name_Task = FindUIObject("Anchor_TopLeft/Group_TaskRoute/Button_Task/Label_Name_Task") as IXUILabel;
		if (null == this.m_Label_Name_Task) 
		{
			Debug.Log("Label_Name_Task is null!");
		}
		this.m_Label_Name2_Task = FindUIObject("Anchor_TopLeft/Group_TaskRoute/Button_Task/Label_Name2_Task") as IXUILabel;
		if (null == this.m_Label_Name2_Task) 
		{
			Debug.Log("Label_Name2_Task is null!");
		}
		this.m_Label_Fighting = FindUIObject("Anchor_TopLeft/Label_Fighting") as IXUILabel;
		if (null == this.m_Label_Fighting) 
		{
			Debug.Log("Label_Fighting is null!");
		}
		this.m_Sprite = FindUIObject("Anchor_TopLeft/Button_Flash/Sprite") as IXUISprite;
		if (null == this.m_Sprite) 
		{
			Debug.Log("Sprite is null!");
		}
		this.m_Sprite_Mail = FindUIObject("Anchor_TopLeft/Group_Mail/Button_Mail/Sprite_Mail") as IXUISprite;
		if (null == this.m_Sprite_Mail) 
		{
			Debug.Log("Sprite_Mail is null!");
		}
		this.m_Sprite_header = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/Sprite_header") as IXUISprite;
		if (null == this.m_Sprite_header) 
		{
			Debug.Log("Sprite_header is null!");
		}
		this.m_Sprite_XHunTsman = FindUIObject("Anchor_TopLeft/Button_HunTsman/Sprite_XHunTsman") as IXUISprite;
		if (null == this.m_Sprite_XHunTsman) 
		{
			Debug.Log("Sprite_XHunTsman is null!");
		}
		this.m_Sprite_HunTsman = FindUIObject("Anchor_TopLeft/Button_HunTsman/Sprite_HunTsman") as IXUISprite;
		if (null == this.m_Sprite_HunTsman) 
		{
			Debug.Log("Sprite_HunTsman is null!");
		}
		this.m_Text_Icon = FindUIObject("Anchor_TopLeft/Group_Guide/Text_Icon") as IXUIPicture;
		if (null == this.m_Text_Icon) 
		{
			Debug.Log("Text_Icon is null!");
		}
		this.m_Texture_Head = FindUIObject("Anchor_TopLeft/Group_Scale/Texture_Head") as IXUIPicture;
		if (null == this.m_Texture_Head) 
		{
			Debug.Log("Texture_Head is null!");
		}
		this.m_ProgressBar_EXP = FindUIObject("Anchor_TopLeft/Group_Left/Group_EXP/ProgressBar_EXP") as IXUIProgress;
		if (null == this.m_ProgressBar_EXP) 
		{
			Debug.Log("ProgressBar_EXP is null!");
		}
		// Last lookup; a new widget's lookup goes here before the protection check, so the check
		// sees it.
		this.m_ProgressBar_HP = FindUIObject("Anchor_TopLeft/Group_Left/Group_TeamList/ProgressBar_HP") as IXUIProgress;
		if (null == this.m_ProgressBar_HP) 
		{
			Debug.Log("ProgressBar_HP is null!");
		}
		// Placed after every lookup so the handler sees the final set of nulls. With protection
		// off the fields stay null, and any code using them must check for null itself.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Each block acts only when its field is still null, so fields found by Init are untouched and
	/// a second call changes nothing already filled. Example: if Group_Guide was not found, Init
	/// logs "Group_Guide is null!" and, with protection on, this method logs a warning naming
	/// DlgMe_1 and Group_Guide, then assigns the manager's XUIGroup component cast to IXUIGroup.
	/// </summary>
	public void HandleNullException()
	{
		if (null == this.m_Anchor_TopLeft) 
		{
			// The warning carries the panel name DlgMe_1, which tells it apart from other panels'
			// warnings about widgets with the same name.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Anchor_TopLeft------ is null. ");
			// The type-name string is the field's interface name without its leading I. The result
			// is cast again, so if the component returned is not an IXUIGroup the field stays null
			// after the warning.
			this.m_Anchor_TopLeft = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Group_Guide) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_Guide------ is null. ");
			this.m_Group_Guide = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Group_Left) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_Left------ is null. ");
			this.m_Group_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Group_EXP) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_EXP------ is null. ");
			this.m_Group_EXP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Group_TeamList) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_TeamList------ is null. ");
			this.m_Group_TeamList = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Group_TaskRoute) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_TaskRoute------ is null. ");
			this.m_Group_TaskRoute = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_TaskEffect) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : TaskEffect------ is null. ");
			this.m_TaskEffect = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == this.m_Button_VIP) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_VIP------ is null. ");
			// Every button field passes "XUIButton", including Sprite_2 and Group_WaitTeam,
			// because the string follows the field's declared type, not the widget's name.
			this.m_Button_VIP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_Flash) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_Flash------ is null. ");
			this.m_Button_Flash = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Sprite_2) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite_2------ is null. ");
			this.m_Sprite_2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_Mail) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_Mail------ is null. ");
			this.m_Button_Mail = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Group_WaitTeam) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Group_WaitTeam------ is null. ");
			this.m_Group_WaitTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Function) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Function------ is null. ");
			this.m_Function = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_TeamList) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_TeamList------ is null. ");
			this.m_Button_TeamList = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_Task) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_Task------ is null. ");
			this.m_Button_Task = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_HunTsman) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Button_HunTsman------ is null. ");
			this.m_Button_HunTsman = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Label_VIP) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_VIP------ is null. ");
			// Label fields use "XUILabel"; the same recast applies, so a non-label result leaves
			// the field null.
			this.m_Label_VIP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Flash) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Flash------ is null. ");
			this.m_Label_Flash = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Guide) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Guide------ is null. ");
			this.m_Label_Guide = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_FightingTeam) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_FightingTeam------ is null. ");
			this.m_Label_FightingTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_NameTeam) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_NameTeam------ is null. ");
			this.m_Label_NameTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_LvTeam) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_LvTeam------ is null. ");
			this.m_Label_LvTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Lv) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Lv------ is null. ");
			this.m_Label_Lv = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Name) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Name------ is null. ");
			this.m_Label_Name = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Name_Task) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Name_Task------ is null. ");
			this.m_Label_Name_Task = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Name2_Task) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Name2_Task------ is null. ");
			this.m_Label_Name2_Task = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Fighting) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Label_Fighting------ is null. ");
			this.m_Label_Fighting = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Sprite) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite------ is null. ");
			// Sprite fields use "XUISprite".
			this.m_Sprite = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == this.m_Sprite_Mail) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite_Mail------ is null. ");
			this.m_Sprite_Mail = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == this.m_Sprite_header) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite_header------ is null. ");
			this.m_Sprite_header = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == this.m_Sprite_XHunTsman) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite_XHunTsman------ is null. ");
			this.m_Sprite_XHunTsman = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == this.m_Sprite_HunTsman) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Sprite_HunTsman------ is null. ");
			this.m_Sprite_HunTsman = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == this.m_Text_Icon) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Text_Icon------ is null. ");
			// Picture fields, Text_Icon and Texture_Head, use "XUIPicture".
			this.m_Text_Icon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if (null == this.m_Texture_Head) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : Texture_Head------ is null. ");
			this.m_Texture_Head = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if (null == this.m_ProgressBar_EXP) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : ProgressBar_EXP------ is null. ");
			// Progress bars use "XUIProgress" for both EXP and HP.
			this.m_ProgressBar_EXP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (null == this.m_ProgressBar_HP) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMe_1 : ProgressBar_HP------ is null. ");
			// Last block. A new field needs a matching block here, with the type string of its
			// interface, or it stays null even with protection on.
			this.m_ProgressBar_HP = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
	}
}
