/*
 * Looks up the panel's widgets by path when the panel is set up and keeps them in public fields
 * for other code to read. Init runs the base setup, then resolves each widget with FindUIObject
 * and an as-cast, logging each one that comes back null. After all lookups, if the UI manager's
 * ProtectionEnabled flag is set, HandleNullException fills each still-null field with a component
 * the UI manager supplies for that widget type. It logs a warning for each field it fills. With
 * protection off, a missing widget leaves its field null, so readers of the fields must check for
 * null themselves.
 */
using UnityEngine;
using Game.UI.UICommon;

/// <summary>
/// Holds one field per widget; every field stays null until Init has run, and HandleNullException
/// may replace the null ones afterwards.
/// </summary>
public class DlgGuildBattleAuditionMainBehaviour : Game.UI.UICommon.XUIPanel {

	/// <summary>
	/// Resolves every widget first and only then decides on placeholders, because
	/// HandleNullException checks fields that must all have been looked up already. If that check
	/// ran earlier, the later lookups would overwrite its placeholders, and a missing widget would
	/// end up null again.
	/// </summary>
	public override void Init()
	{
		// Runs before any FindUIObject call below; new lookups belong after it.
		base.Init();
			
		// The as-cast yields null both when nothing exists at the path and when the object found
		// isn't an IXUIButton, and both cases log the same line through Debug.Log rather than as a
		// warning.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Close == null)
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		m_Button_State = FindUIObject("Button_State") as Game.UI.UICommon.IXUIButton;
		if (m_Button_State == null)
		{
			UnityEngine.Debug.Log("Button_State is null!");
		}
		m_Button_Up = FindUIObject("Button_Up") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Up == null)
		{
			UnityEngine.Debug.Log("Button_Up is null!");
		}
		// A slash names a child under its parent, so this resolves Static_Up inside Button_Up, and
		// renaming or moving Button_Up breaks both lookups. The child is cast to IXUIButton like
		// its parent, so it is only found if it implements that interface.
		m_Static_Up = FindUIObject("Button_Up/Static_Up") as Game.UI.UICommon.IXUIButton;
		if (m_Static_Up == null)
		{
			UnityEngine.Debug.Log("Static_Up is null!");
		}
		m_Button_Down = FindUIObject("Button_Down") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Down == null)
		{
			UnityEngine.Debug.Log("Button_Down is null!");
		}
		m_Static_Down = FindUIObject("Button_Down/Static_Down") as Game.UI.UICommon.IXUIButton;
		if (m_Static_Down == null)
		{
			UnityEngine.Debug.Log("Static_Down is null!");
		}
		m_Button_Audition = FindUIObject("Button_Audition") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Audition == null)
		{
			UnityEngine.Debug.Log("Button_Audition is null!");
		}
		m_Static_Audition = FindUIObject("Button_Audition/Static_Audition") as Game.UI.UICommon.IXUIButton;
		if (m_Static_Audition == null)
		{
			UnityEngine.Debug.Log("Static_Audition is null!");
		}
		m_Button_Point = FindUIObject("Button_Point") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Point == null)
		{
			UnityEngine.Debug.Log("Button_Point is null!");
		}
		m_Static_Point = FindUIObject("Button_Point/Static_Point") as Game.UI.UICommon.IXUIButton;
		if (m_Static_Point == null)
		{
			UnityEngine.Debug.Log("Static_Point is null!");
		}
		// The three tier checkboxes all sit under the Subtab node and are looked up one by one, so
		// one missing tab doesn't stop the others from being found.
		m_Checkbox_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_GoldTeam == null)
		{
			UnityEngine.Debug.Log("Checkbox_GoldTeam is null!");
		}
		m_Checkbox_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_PlatinumTeam == null)
		{
			UnityEngine.Debug.Log("Checkbox_PlatinumTeam is null!");
		}
		m_Checkbox_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam") as Game.UI.UICommon.IXUICheckBox;
		if (m_Checkbox_CopperTeam == null)
		{
			UnityEngine.Debug.Log("Checkbox_CopperTeam is null!");
		}
		// Each tier label lives inside its own checkbox, so its path repeats the checkbox path,
		// and a label is only found if its checkbox is at the expected place too.
		m_Label_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam/Label_GoldTeam") as Game.UI.UICommon.IXUILabel;
		if (m_Label_GoldTeam == null)
		{
			UnityEngine.Debug.Log("Label_GoldTeam is null!");
		}
		m_Label_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam/Label_PlatinumTeam") as Game.UI.UICommon.IXUILabel;
		if (m_Label_PlatinumTeam == null)
		{
			UnityEngine.Debug.Log("Label_PlatinumTeam is null!");
		}
		m_Label_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam/Label_CopperTeam") as Game.UI.UICommon.IXUILabel;
		if (m_Label_CopperTeam == null)
		{
			UnityEngine.Debug.Log("Label_CopperTeam is null!");
		}
		m_Label_State = FindUIObject("Button_State/Label_State") as Game.UI.UICommon.IXUILabel;
		if (m_Label_State == null)
		{
			UnityEngine.Debug.Log("Label_State is null!");
		}
		m_Label_Page = FindUIObject("Label_Page") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Page == null)
		{
			UnityEngine.Debug.Log("Label_Page is null!");
		}
		m_Label_Name = FindUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Name == null)
		{
			UnityEngine.Debug.Log("Label_Name is null!");
		}
		// Three levels deep: the label sits inside Static_Audition, which sits inside
		// Button_Audition, so renaming either parent makes this lookup fail and log.
		m_Label_Audition = FindUIObject("Button_Audition/Static_Audition/Label_Audition") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Audition == null)
		{
			UnityEngine.Debug.Log("Label_Audition is null!");
		}
		m_Label_Text = FindUIObject("Group_Text/Label_Text") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Text == null)
		{
			UnityEngine.Debug.Log("Label_Text is null!");
		}
		// The object at Group_Ranking must implement IXUIList for the cast to succeed; an object
		// there of another widget type counts as missing.
		m_Group_Ranking = FindUIObject("Group_Ranking") as Game.UI.UICommon.IXUIList;
		if (m_Group_Ranking == null)
		{
			UnityEngine.Debug.Log("Group_Ranking is null!");
		}
		// Top-level path cast to IXUIGroup; as with every lookup above, a failure only logs and
		// Init goes on.
		m_baoxiang3 = FindUIObject("baoxiang3") as Game.UI.UICommon.IXUIGroup;
		if (m_baoxiang3 == null)
		{
			UnityEngine.Debug.Log("baoxiang3 is null!");
		}
		// Reads the UI manager's flag once per Init; with it off, any null field is still null
		// when Init returns.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only fields that are still null are touched, so a repeated call never replaces a widget that
	/// was found. Each null field gets a warning naming the panel and widget, then a component
	/// fetched from the UI manager by type name. Buttons get XUIButton, checkboxes XUICheckBox and
	/// labels XUILabel. The list gets XUIList and the group gets XUIGroup.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Button_Close == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_Close------ is null. ");
			// The fetched object also goes through an as-cast, so if it doesn't implement
			// IXUIButton the field is still null after this block.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Button_State == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_State------ is null. ");
			m_Button_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Button_Up == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_Up------ is null. ");
			m_Button_Up = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Static_Up == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Static_Up------ is null. ");
			m_Static_Up = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Button_Down == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_Down------ is null. ");
			m_Button_Down = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Static_Down == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Static_Down------ is null. ");
			m_Static_Down = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Button_Audition == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_Audition------ is null. ");
			m_Button_Audition = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Static_Audition == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Static_Audition------ is null. ");
			m_Static_Audition = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Button_Point == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Button_Point------ is null. ");
			m_Button_Point = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Static_Point == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Static_Point------ is null. ");
			m_Static_Point = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(m_Checkbox_GoldTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Checkbox_GoldTeam------ is null. ");
			// The type-name string must match the interface in the cast, here XUICheckBox for
			// IXUICheckBox, or the field stays null.
			m_Checkbox_GoldTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if(m_Checkbox_PlatinumTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Checkbox_PlatinumTeam------ is null. ");
			m_Checkbox_PlatinumTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if(m_Checkbox_CopperTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Checkbox_CopperTeam------ is null. ");
			m_Checkbox_CopperTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if(m_Label_GoldTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_GoldTeam------ is null. ");
			m_Label_GoldTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_PlatinumTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_PlatinumTeam------ is null. ");
			m_Label_PlatinumTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_CopperTeam == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_CopperTeam------ is null. ");
			m_Label_CopperTeam = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_State == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_State------ is null. ");
			m_Label_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_Page == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_Page------ is null. ");
			m_Label_Page = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_Name == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_Name------ is null. ");
			m_Label_Name = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_Audition == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_Audition------ is null. ");
			m_Label_Audition = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Label_Text == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Label_Text------ is null. ");
			m_Label_Text = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(m_Group_Ranking == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : Group_Ranking------ is null. ");
			// The ranking list uses the XUIList type name, matching the IXUIList cast.
			m_Group_Ranking = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if(m_baoxiang3 == null) 
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgGuildBattleAuditionMain : baoxiang3------ is null. ");
			// Last of the checks. A new widget field needs its own block here as well as a lookup
			// in Init, or protection won't cover it.
			m_baoxiang3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
	}

	/// <summary>
	/// Public so other code can read the widgets directly. Each field is null before Init, and
	/// stays null after it for any widget missing while protection was off.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_State;
	public Game.UI.UICommon.IXUIButton m_Button_Up;
	public Game.UI.UICommon.IXUIButton m_Static_Up;
	public Game.UI.UICommon.IXUIButton m_Button_Down;
	public Game.UI.UICommon.IXUIButton m_Static_Down;
	public Game.UI.UICommon.IXUIButton m_Button_Audition;
	public Game.UI.UICommon.IXUIButton m_Static_Audition;
	public Game.UI.UICommon.IXUIButton m_Button_Point;
	public Game.UI.UICommon.IXUIButton m_Static_Point;
	/// <summary>
	/// The three tier checkboxes, each paired with a label field below that is found inside it.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_GoldTeam;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_PlatinumTeam;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_CopperTeam;
	public Game.UI.UICommon.IXUILabel m_Label_GoldTeam;
	public Game.UI.UICommon.IXUILabel m_Label_PlatinumTeam;
	public Game.UI.UICommon.IXUILabel m_Label_CopperTeam;
	public Game.UI.UICommon.IXUILabel m_Label_State;
	public Game.UI.UICommon.IXUILabel m_Label_Page;
	public Game.UI.UICommon.IXUILabel m_Label_Name;
	public Game.UI.UICommon.IXUILabel m_Label_Audition;
	public Game.UI.UICommon.IXUILabel m_Label_Text;
	public Game.UI.UICommon.IXUIList m_Group_Ranking;
	public Game.UI.UICommon.IXUIGroup m_baoxiang3;
}
