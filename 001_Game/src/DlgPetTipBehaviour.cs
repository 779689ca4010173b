/*
 * Looks up every control of the pet tip panel by a slash-separated path under the panel and keeps
 * each one in a public field that other panel code reads. Init does all 40 lookups in one pass and
 * logs each one that comes back null. Only after the last lookup does it read the UI manager's
 * ProtectionEnabled flag. When that flag is set, HandleNullException walks the same fields in the
 * same order and fills each one that is still null from the UI manager's GetComponent, keyed by a
 * type name string. With the flag off, missing controls stay null, so code that reads these fields
 * must check for null itself.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;

/// <summary>
/// Derives from XUIPanel and overrides Init, which assigns every field below, so none of them holds
/// a looked-up control before Init has run.
/// </summary>
public class DlgPetTipBehaviour : XUIPanel
{
    /// <summary>
    /// Init assigns each field unconditionally with the result of its lookup, so any value set
    /// before Init runs, whether by the inspector or by other code, is replaced, possibly with
    /// null.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Right;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Upgrade;
    public IXUIButton m_Button_Recycle;
    public IXUIButton m_Button_Skill;
    public IXUIButton m_Button_Quality;
    public IXUIButton m_Button_Star;
    public IXUIButton m_Button_Details;
    /// <summary>
    /// Eighteen labels; most of their paths run through a button or group node that is also looked
    /// up here, for example Label_Upgrade under Group_Upgrade/Button_Upgrade.
    /// </summary>
    public IXUILabel m_Label_Power;
    public IXUILabel m_Label_Upgrade;
    public IXUILabel m_Label_Money;
    public IXUILabel m_Label_UpgradeItem;
    public IXUILabel m_Label_ItemNum;
    public IXUILabel m_Label_Recycle;
    public IXUILabel m_Label_SkillLevel;
    /// <summary>
    /// Four attribute labels with fixed numbered names; there is no collection of them, so code
    /// that fills them must address each field by name.
    /// </summary>
    public IXUILabel m_Label_Attribute_01;
    public IXUILabel m_Label_Attribute_02;
    public IXUILabel m_Label_Attribute_03;
    public IXUILabel m_Label_Attribute_04;
    public IXUILabel m_Label_Quality;
    public IXUILabel m_Label_PetLevel01;
    public IXUILabel m_Label_SoulNum;
    public IXUILabel m_Label_Star;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Aptitude;
    public IXUILabel m_Label_Details;
    /// <summary>
    /// Seven sprites. Five are the numbered star sprites, and the other two sit under different
    /// groups (UpgradeItem and Group_Scale).
    /// </summary>
    public IXUISprite m_Sprite_UpgradeItem;
    public IXUISprite m_Sprite_BG;
    /// <summary>
    /// The star sprites are five separate fields all found directly under Group_Pet; a star count
    /// has to be shown by setting each field on its own, because there is no array to index.
    /// </summary>
    public IXUISprite m_Sprite_Star01;
    public IXUISprite m_Sprite_Star02;
    public IXUISprite m_Sprite_Star03;
    public IXUISprite m_Sprite_Star04;
    public IXUISprite m_Sprite_Star05;
    /// <summary>
    /// All three of these are cast to IXUIPicture; the Text_ prefix on two node names does not
    /// change the interface they are cast to or the type name used for them in HandleNullException.
    /// </summary>
    public IXUIPicture m_Text_UpgradeItem;
    public IXUIPicture m_Text_SkillIcon;
    public IXUIPicture m_Texture_Me;
    /// <summary>
    /// Cast to IXUIGroup and found under Group_PetEquip/Button_Quality, next to Label_Quality.
    /// </summary>
    public IXUIGroup m_baoxiang;
    public IXUIList m_List_PetEquip;
    /// <summary>
    /// Label_SoulNum's path runs through this node, but the two are separate fields with separate
    /// null checks.
    /// </summary>
    public IXUIProgress m_ProgressBar_SoulNum;

	/// <summary>
	/// Must run before any other code reads the fields. Every lookup is attempted even after
	/// earlier ones fail, so a single run logs all missing nodes at once.
	/// </summary>
	public override void Init()
	{
		// Runs before any lookup, so whatever setup the base panel does is complete before
		// FindUIObject is first called.
		base.Init();
		
		// The as cast gives null both when no object is found at the path and when the object
		// found does not implement IXUIButton; both cases produce the same log line below.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if ( null == m_Button_Close )
		{
			// Debug.Log writes at normal level, not as a warning; the warning level is used only
			// in HandleNullException.
			Debug.Log("Button_Close is null!");
		}
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if ( null == m_Button_Right )
		{
			Debug.Log("Button_Right is null!");
		}
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if ( null == m_Button_Left )
		{
			Debug.Log("Button_Left is null!");
		}
		// Nine fields use paths that begin with Group_Upgrade: two buttons, five labels,
		// Sprite_UpgradeItem and Text_UpgradeItem. Renaming that node in the panel means changing
		// all nine strings.
		m_Button_Upgrade = FindUIObject("Group_Upgrade/Button_Upgrade") as IXUIButton;
		if ( null == m_Button_Upgrade )
		{
			Debug.Log("Button_Upgrade is null!");
		}
		m_Button_Recycle = FindUIObject("Group_Upgrade/Button_Recycle") as IXUIButton;
		if ( null == m_Button_Recycle )
		{
			Debug.Log("Button_Recycle is null!");
		}
		m_Button_Skill = FindUIObject("Group_PetSkill/Button_Skill") as IXUIButton;
		if ( null == m_Button_Skill )
		{
			Debug.Log("Button_Skill is null!");
		}
		m_Button_Quality = FindUIObject("Group_PetEquip/Button_Quality") as IXUIButton;
		if ( null == m_Button_Quality )
		{
			Debug.Log("Button_Quality is null!");
		}
		m_Button_Star = FindUIObject("Group_Pet/Button_Star") as IXUIButton;
		if ( null == m_Button_Star )
		{
			Debug.Log("Button_Star is null!");
		}
		m_Button_Details = FindUIObject("Group_Pet/Button_Details") as IXUIButton;
		if ( null == m_Button_Details )
		{
			Debug.Log("Button_Details is null!");
		}
		// The only path outside the Group_ nodes that has a parent segment; Button_Close,
		// Button_Right and Button_Left are found by bare name.
		m_Label_Power = FindUIObject("Power/Label_Power") as IXUILabel;
		if ( null == m_Label_Power )
		{
			Debug.Log("Label_Power is null!");
		}
		// The path nests under Button_Upgrade, and the log line carries only the last segment, so
		// the message does not show which part of the path failed.
		m_Label_Upgrade = FindUIObject("Group_Upgrade/Button_Upgrade/Label_Upgrade") as IXUILabel;
		if ( null == m_Label_Upgrade )
		{
			Debug.Log("Label_Upgrade is null!");
		}
		m_Label_Money = FindUIObject("Group_Upgrade/Label_Money") as IXUILabel;
		if ( null == m_Label_Money )
		{
			Debug.Log("Label_Money is null!");
		}
		m_Label_UpgradeItem = FindUIObject("Group_Upgrade/Label_UpgradeItem") as IXUILabel;
		if ( null == m_Label_UpgradeItem )
		{
			Debug.Log("Label_UpgradeItem is null!");
		}
		// The UpgradeItem node is shared by this label, Sprite_UpgradeItem and Text_UpgradeItem;
		// its path appears three times, further down as well.
		m_Label_ItemNum = FindUIObject("Group_Upgrade/UpgradeItem/Label_ItemNum") as IXUILabel;
		if ( null == m_Label_ItemNum )
		{
			Debug.Log("Label_ItemNum is null!");
		}
		m_Label_Recycle = FindUIObject("Group_Upgrade/Button_Recycle/Label_Recycle") as IXUILabel;
		if ( null == m_Label_Recycle )
		{
			Debug.Log("Label_Recycle is null!");
		}
		// Seven fields use Group_PetSkill paths: Button_Skill, the label and icon under it, and
		// the four attribute labels.
		m_Label_SkillLevel = FindUIObject("Group_PetSkill/Button_Skill/Label_SkillLevel") as IXUILabel;
		if ( null == m_Label_SkillLevel )
		{
			Debug.Log("Label_SkillLevel is null!");
		}
		// The four attribute lookups differ only in their numeric suffix, which must match both
		// the node name and the field.
		m_Label_Attribute_01 = FindUIObject("Group_PetSkill/Label_Attribute_01") as IXUILabel;
		if ( null == m_Label_Attribute_01 )
		{
			Debug.Log("Label_Attribute_01 is null!");
		}
		m_Label_Attribute_02 = FindUIObject("Group_PetSkill/Label_Attribute_02") as IXUILabel;
		if ( null == m_Label_Attribute_02 )
		{
			Debug.Log("Label_Attribute_02 is null!");
		}
		m_Label_Attribute_03 = FindUIObject("Group_PetSkill/Label_Attribute_03") as IXUILabel;
		if ( null == m_Label_Attribute_03 )
		{
			Debug.Log("Label_Attribute_03 is null!");
		}
		m_Label_Attribute_04 = FindUIObject("Group_PetSkill/Label_Attribute_04") as IXUILabel;
		if ( null == m_Label_Attribute_04 )
		{
			Debug.Log("Label_Attribute_04 is null!");
		}
		// Four fields use Group_PetEquip paths: Button_Quality, this label, baoxiang and
		// List_PetEquip.
		m_Label_Quality = FindUIObject("Group_PetEquip/Button_Quality/Label_Quality") as IXUILabel;
		if ( null == m_Label_Quality )
		{
			Debug.Log("Label_Quality is null!");
		}
		// Sixteen fields use Group_Pet paths, more than any other group. They include the five
		// stars, the progress bar and the four nodes under Group_Scale.
		m_Label_PetLevel01 = FindUIObject("Group_Pet/Label_PetLevel01") as IXUILabel;
		if ( null == m_Label_PetLevel01 )
		{
			Debug.Log("Label_PetLevel01 is null!");
		}
		m_Label_SoulNum = FindUIObject("Group_Pet/ProgressBar_SoulNum/Label_SoulNum") as IXUILabel;
		if ( null == m_Label_SoulNum )
		{
			Debug.Log("Label_SoulNum is null!");
		}
		m_Label_Star = FindUIObject("Group_Pet/Button_Star/Label_Star") as IXUILabel;
		if ( null == m_Label_Star )
		{
			Debug.Log("Label_Star is null!");
		}
		// Group_Scale is a level deeper inside Group_Pet and holds Label_Name, Label_Aptitude,
		// Sprite_BG and Texture_Me.
		m_Label_Name = FindUIObject("Group_Pet/Group_Scale/Label_Name") as IXUILabel;
		if ( null == m_Label_Name )
		{
			Debug.Log("Label_Name is null!");
		}
		m_Label_Aptitude = FindUIObject("Group_Pet/Group_Scale/Label_Aptitude") as IXUILabel;
		if ( null == m_Label_Aptitude )
		{
			Debug.Log("Label_Aptitude is null!");
		}
		m_Label_Details = FindUIObject("Group_Pet/Button_Details/Label_Details") as IXUILabel;
		if ( null == m_Label_Details )
		{
			Debug.Log("Label_Details is null!");
		}
		m_Sprite_UpgradeItem = FindUIObject("Group_Upgrade/UpgradeItem/Sprite_UpgradeItem") as IXUISprite;
		if ( null == m_Sprite_UpgradeItem )
		{
			Debug.Log("Sprite_UpgradeItem is null!");
		}
		m_Sprite_BG = FindUIObject("Group_Pet/Group_Scale/Sprite_BG") as IXUISprite;
		if ( null == m_Sprite_BG )
		{
			Debug.Log("Sprite_BG is null!");
		}
		// The star paths differ only in the two-digit suffix 01 to 05, matching the field names.
		m_Sprite_Star01 = FindUIObject("Group_Pet/Sprite_Star01") as IXUISprite;
		if ( null == m_Sprite_Star01 )
		{
			Debug.Log("Sprite_Star01 is null!");
		}
		m_Sprite_Star02 = FindUIObject("Group_Pet/Sprite_Star02") as IXUISprite;
		if ( null == m_Sprite_Star02 )
		{
			Debug.Log("Sprite_Star02 is null!");
		}
		m_Sprite_Star03 = FindUIObject("Group_Pet/Sprite_Star03") as IXUISprite;
		if ( null == m_Sprite_Star03 )
		{
			Debug.Log("Sprite_Star03 is null!");
		}
		m_Sprite_Star04 = FindUIObject("Group_Pet/Sprite_Star04") as IXUISprite;
		if ( null == m_Sprite_Star04 )
		{
			Debug.Log("Sprite_Star04 is null!");
		}
		m_Sprite_Star05 = FindUIObject("Group_Pet/Sprite_Star05") as IXUISprite;
		if ( null == m_Sprite_Star05 )
		{
			Debug.Log("Sprite_Star05 is null!");
		}
		m_Text_UpgradeItem = FindUIObject("Group_Upgrade/UpgradeItem/Text_UpgradeItem") as IXUIPicture;
		if ( null == m_Text_UpgradeItem )
		{
			Debug.Log("Text_UpgradeItem is null!");
		}
		m_Text_SkillIcon = FindUIObject("Group_PetSkill/Button_Skill/Text_SkillIcon") as IXUIPicture;
		if ( null == m_Text_SkillIcon )
		{
			Debug.Log("Text_SkillIcon is null!");
		}
		m_Texture_Me = FindUIObject("Group_Pet/Group_Scale/Texture_Me") as IXUIPicture;
		if ( null == m_Texture_Me )
		{
			Debug.Log("Texture_Me is null!");
		}
		// The node name is used as is for both the path and the log text.
		m_baoxiang = FindUIObject("Group_PetEquip/Button_Quality/baoxiang") as IXUIGroup;
		if ( null == m_baoxiang )
		{
			Debug.Log("baoxiang is null!");
		}
		m_List_PetEquip = FindUIObject("Group_PetEquip/List_PetEquip") as IXUIList;
		if ( null == m_List_PetEquip )
		{
			Debug.Log("List_PetEquip is null!");
		}
		// The last lookup, so the protection check below sees the final result of every field.
		m_ProgressBar_SoulNum = FindUIObject("Group_Pet/ProgressBar_SoulNum") as IXUIProgress;
		if ( null == m_ProgressBar_SoulNum )
		{
			Debug.Log("ProgressBar_SoulNum is null!");
		}
		// Read once, at the end of Init; if the flag is turned on later, still-null fields are
		// filled only if HandleNullException is called directly.
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
		    HandleNullException();
		}
	}
	
	/// <summary>
	/// Public and touches only fields that are still null, so a repeat call leaves controls found
	/// by Init or filled by an earlier call unchanged. For example, with Group_Upgrade's nine nodes
	/// missing, the first call logs nine warnings and a second call logs none, as long as
	/// GetComponent gave objects of the right type.
	/// </summary>
	public void HandleNullException()
	{
		if ( null == m_Button_Close )
		{
			// The warning names the panel and the node, which the plain log in Init does not, so
			// both messages are needed to tell which panel a missing node belongs to.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Close------ is null. ");
			// The type name string must correspond to the interface in the cast. If GetComponent
			// returns something that does not implement IXUIButton, the as cast gives null and the
			// field stays null with no further message.
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Right )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Right------ is null. ");
			m_Button_Right = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Left )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Left------ is null. ");
			m_Button_Left = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Upgrade )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Upgrade------ is null. ");
			m_Button_Upgrade = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Recycle )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Recycle------ is null. ");
			m_Button_Recycle = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Skill )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Skill------ is null. ");
			m_Button_Skill = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Quality )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Quality------ is null. ");
			m_Button_Quality = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Star )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Star------ is null. ");
			m_Button_Star = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		if ( null == m_Button_Details )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Button_Details------ is null. ");
			m_Button_Details = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;	
		}
		// Labels are filled with the type name XUILabel, cast to IXUILabel; the same pairing
		// repeats for all eighteen labels.
		if ( null == m_Label_Power )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Power------ is null. ");
			m_Label_Power = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Upgrade )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Upgrade------ is null. ");
			m_Label_Upgrade = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Money )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Money------ is null. ");
			m_Label_Money = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_UpgradeItem )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_UpgradeItem------ is null. ");
			m_Label_UpgradeItem = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_ItemNum )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_ItemNum------ is null. ");
			m_Label_ItemNum = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Recycle )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Recycle------ is null. ");
			m_Label_Recycle = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_SkillLevel )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_SkillLevel------ is null. ");
			m_Label_SkillLevel = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		// The four attribute labels are each filled on their own, so each can end up with a
		// separate object from GetComponent.
		if ( null == m_Label_Attribute_01 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Attribute_01------ is null. ");
			m_Label_Attribute_01 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Attribute_02 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Attribute_02------ is null. ");
			m_Label_Attribute_02 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Attribute_03 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Attribute_03------ is null. ");
			m_Label_Attribute_03 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Attribute_04 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Attribute_04------ is null. ");
			m_Label_Attribute_04 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Quality )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Quality------ is null. ");
			m_Label_Quality = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_PetLevel01 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_PetLevel01------ is null. ");
			m_Label_PetLevel01 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_SoulNum )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_SoulNum------ is null. ");
			m_Label_SoulNum = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Star )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Star------ is null. ");
			m_Label_Star = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Name )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Name------ is null. ");
			m_Label_Name = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Aptitude )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Aptitude------ is null. ");
			m_Label_Aptitude = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		if ( null == m_Label_Details )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Label_Details------ is null. ");
			m_Label_Details = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;	
		}
		// Sprites use the type name XUISprite, cast to IXUISprite; this covers the five star
		// sprites below as well.
		if ( null == m_Sprite_UpgradeItem )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_UpgradeItem------ is null. ");
			m_Sprite_UpgradeItem = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_BG )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_BG------ is null. ");
			m_Sprite_BG = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_Star01 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_Star01------ is null. ");
			m_Sprite_Star01 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_Star02 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_Star02------ is null. ");
			m_Sprite_Star02 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_Star03 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_Star03------ is null. ");
			m_Sprite_Star03 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_Star04 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_Star04------ is null. ");
			m_Sprite_Star04 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		if ( null == m_Sprite_Star05 )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Sprite_Star05------ is null. ");
			m_Sprite_Star05 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;	
		}
		// Text_UpgradeItem uses XUIPicture, cast to IXUIPicture, like the other two picture
		// fields, in line with its declared type rather than its Text_ prefix.
		if ( null == m_Text_UpgradeItem )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Text_UpgradeItem------ is null. ");
			m_Text_UpgradeItem = Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;	
		}
		if ( null == m_Text_SkillIcon )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Text_SkillIcon------ is null. ");
			m_Text_SkillIcon = Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;	
		}
		if ( null == m_Texture_Me )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : Texture_Me------ is null. ");
			m_Texture_Me = Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;	
		}
		// The only IXUIGroup field, filled with the type name XUIGroup.
		if ( null == m_baoxiang )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : baoxiang------ is null. ");
			m_baoxiang = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;	
		}
		// The only list field, filled with the type name XUIList; code that fills the equipment
		// list works with whatever object GetComponent returns.
		if ( null == m_List_PetEquip )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : List_PetEquip------ is null. ");
			m_List_PetEquip = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;	
		}
		// Checked last, mirroring Init's order. If both this bar and Label_SoulNum were missing,
		// each receives its own GetComponent result, so the label is not tied to the bar.
		if ( null == m_ProgressBar_SoulNum )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetTip : ProgressBar_SoulNum------ is null. ");
			m_ProgressBar_SoulNum = Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;	
		}
	}
}
