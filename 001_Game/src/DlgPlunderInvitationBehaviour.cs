/*
 * Finds each control of a plunder-invitation panel by its path string and keeps it in a public
 * field. Init must run before any field is read. It calls base.Init, then looks up every path
 * once. The lookup uses an `as` cast, so a missing node and a node with the wrong component type
 * both give null, and each failure is logged. If the UIManager singleton's ProtectionEnabled flag
 * is set, Init then calls HandleNullException, which refills every field that is still null from
 * UIManager.GetComponent. Otherwise missing fields stay null.
 */
using Game.UI.UICommon;
/// <summary>
/// Each public field starts null. In this class it is written only by Init and, if still null, by
/// HandleNullException.
/// </summary>
public class DlgPlunderInvitationBehaviour : XUIPanel
{
/// <summary>
/// Button_Defensive, Button_Rule and Button_Unite sit under Group_Show, and the other buttons are
/// looked up at the panel root. Moving a node in the UI file therefore changes which path string in
/// Init must be edited.
/// </summary>
public IXUIButton m_Button_Close;
public IXUIButton m_Button_Defensive;
public IXUIButton m_Button_Rule;
public IXUIButton m_Button_Unite;
public IXUIButton m_Button_Treasure01;
public IXUIButton m_Button_GoOn;
public IXUIButton m_Button_Right;
public IXUIButton m_Button_Left;
public IXUIButton m_Button_Treasure02;
public IXUIButton m_Button_Treasure03;
/// <summary>
/// Each Label_InvitationNN lies two levels under its matching Button_TreasureNN and
/// Group_InvitationNN, and Label_Num is a child of Button_GoOn. Renaming any of those parents
/// breaks the label lookup as well as the parent's own.
/// </summary>
public IXUILabel m_Label_PlunderTreasure;
public IXUILabel m_Label_TreasureAward;
public IXUILabel m_Label_TreasureTime;
public IXUILabel m_Label_Invitation01;
public IXUILabel m_Label_Num;
public IXUILabel m_Label_Invitation02;
public IXUILabel m_Label_Invitation03;
/// <summary>
/// The six sprites under Group_Type are looked up separately from m_Group_Type, so a sprite can be
/// found while the group is missing, or the other way round.
/// </summary>
public IXUISprite m_Sprite_Defensive;
public IXUISprite m_Sprite_Award;
public IXUISprite m_Sprite_Award01;
public IXUISprite m_Sprite_money;
public IXUISprite m_Sprite_Gold;
public IXUISprite m_Sprite_Gem;
public IXUISprite m_Sprite_Def;
public IXUISprite m_Sprite_Plunder;
public IXUISprite m_Sprite_Explore;
/// <summary>
/// Each Group_InvitationNN is also a prefix of a label path above. If a group is missing, its label
/// lookup fails too, and both are logged.
/// </summary>
public IXUIGroup m_Group_Type;
public IXUIGroup m_Group_Invitation01;
public IXUIGroup m_Group_Invitation02;
public IXUIGroup m_Group_Invitation03;
/// <summary>
/// Each treasure picture is found through a Group_Scale node under its Button_TreasureNN. The three
/// paths have the same shape and differ only in the two-digit index.
/// </summary>
public IXUIPicture m_Texture_Treasure01;
public IXUIPicture m_Texture_Treasure02;
public IXUIPicture m_Texture_Treasure03;
    /// <summary>
    /// Binds the fields in the order they are declared, with one FindUIObject call per field and a
    /// path relative to this panel. There is no early exit, so one missing control never stops the
    /// rest from being bound.
    /// </summary>
    public override void Init()
    {
        // Stays first, so every FindUIObject call below comes after the base initialisation.
        base.Init();
 
		// The `as` cast gives null both when no node exists at the path and when the node's
		// component is not an IXUIButton, so the log message cannot tell these two cases apart.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
		    // Debug.Log writes at normal level, not as a warning. It prints only the bare control
		    // name, not the full path that was searched.
		    UnityEngine.Debug.Log("Button_Close is null!");
		}

		// Paths are slash-separated from this panel: Group_Show/Button_Defensive means the
		// Button_Defensive child of a Group_Show child.
		m_Button_Defensive = FindUIObject("Group_Show/Button_Defensive") as IXUIButton;
		if (m_Button_Defensive == null)
		{
		    UnityEngine.Debug.Log("Button_Defensive is null!");
		}

		m_Button_Rule = FindUIObject("Group_Show/Button_Rule") as IXUIButton;
		if (m_Button_Rule == null)
		{
		    UnityEngine.Debug.Log("Button_Rule is null!");
		}

		m_Button_Unite = FindUIObject("Group_Show/Button_Unite") as IXUIButton;
		if (m_Button_Unite == null)
		{
		    UnityEngine.Debug.Log("Button_Unite is null!");
		}

		m_Button_Treasure01 = FindUIObject("Button_Treasure01") as IXUIButton;
		if (m_Button_Treasure01 == null)
		{
		    UnityEngine.Debug.Log("Button_Treasure01 is null!");
		}

		m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
		if (m_Button_GoOn == null)
		{
		    UnityEngine.Debug.Log("Button_GoOn is null!");
		}

		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if (m_Button_Right == null)
		{
		    UnityEngine.Debug.Log("Button_Right is null!");
		}

		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if (m_Button_Left == null)
		{
		    UnityEngine.Debug.Log("Button_Left is null!");
		}

		m_Button_Treasure02 = FindUIObject("Button_Treasure02") as IXUIButton;
		if (m_Button_Treasure02 == null)
		{
		    UnityEngine.Debug.Log("Button_Treasure02 is null!");
		}

		m_Button_Treasure03 = FindUIObject("Button_Treasure03") as IXUIButton;
		if (m_Button_Treasure03 == null)
		{
		    UnityEngine.Debug.Log("Button_Treasure03 is null!");
		}

		m_Label_PlunderTreasure = FindUIObject("Group_Frame/Label_PlunderTreasure") as IXUILabel;
		if (m_Label_PlunderTreasure == null)
		{
		    UnityEngine.Debug.Log("Label_PlunderTreasure is null!");
		}

		m_Label_TreasureAward = FindUIObject("Group_Show/Label_TreasureAward") as IXUILabel;
		if (m_Label_TreasureAward == null)
		{
		    UnityEngine.Debug.Log("Label_TreasureAward is null!");
		}

		m_Label_TreasureTime = FindUIObject("Group_Show/Label_TreasureTime") as IXUILabel;
		if (m_Label_TreasureTime == null)
		{
		    UnityEngine.Debug.Log("Label_TreasureTime is null!");
		}

		// This path nests the label under Button_Treasure01 and Group_Invitation01. Those same two
		// parents are also looked up for m_Button_Treasure01 and m_Group_Invitation01, each as a
		// separate search.
		m_Label_Invitation01 = FindUIObject("Button_Treasure01/Group_Invitation01/Label_Invitation01") as IXUILabel;
		if (m_Label_Invitation01 == null)
		{
		    UnityEngine.Debug.Log("Label_Invitation01 is null!");
		}

		m_Label_Num = FindUIObject("Button_GoOn/Label_Num") as IXUILabel;
		if (m_Label_Num == null)
		{
		    UnityEngine.Debug.Log("Label_Num is null!");
		}

		m_Label_Invitation02 = FindUIObject("Button_Treasure02/Group_Invitation02/Label_Invitation02") as IXUILabel;
		if (m_Label_Invitation02 == null)
		{
		    UnityEngine.Debug.Log("Label_Invitation02 is null!");
		}

		m_Label_Invitation03 = FindUIObject("Button_Treasure03/Group_Invitation03/Label_Invitation03") as IXUILabel;
		if (m_Label_Invitation03 == null)
		{
		    UnityEngine.Debug.Log("Label_Invitation03 is null!");
		}

		// This is the deepest sprite path, three levels through Group_Show and Button_Defensive,
		// so it depends on both parent nodes keeping their names.
		m_Sprite_Defensive = FindUIObject("Group_Show/Button_Defensive/Sprite_Defensive") as IXUISprite;
		if (m_Sprite_Defensive == null)
		{
		    UnityEngine.Debug.Log("Sprite_Defensive is null!");
		}

		m_Sprite_Award = FindUIObject("Group_Show/Sprite_Award") as IXUISprite;
		if (m_Sprite_Award == null)
		{
		    UnityEngine.Debug.Log("Sprite_Award is null!");
		}

		m_Sprite_Award01 = FindUIObject("Group_Show/Sprite_Award01") as IXUISprite;
		if (m_Sprite_Award01 == null)
		{
		    UnityEngine.Debug.Log("Sprite_Award01 is null!");
		}

		m_Sprite_money = FindUIObject("Group_Type/Sprite_money") as IXUISprite;
		if (m_Sprite_money == null)
		{
		    UnityEngine.Debug.Log("Sprite_money is null!");
		}

		m_Sprite_Gold = FindUIObject("Group_Type/Sprite_Gold") as IXUISprite;
		if (m_Sprite_Gold == null)
		{
		    UnityEngine.Debug.Log("Sprite_Gold is null!");
		}

		m_Sprite_Gem = FindUIObject("Group_Type/Sprite_Gem") as IXUISprite;
		if (m_Sprite_Gem == null)
		{
		    UnityEngine.Debug.Log("Sprite_Gem is null!");
		}

		m_Sprite_Def = FindUIObject("Group_Type/Sprite_Def") as IXUISprite;
		if (m_Sprite_Def == null)
		{
		    UnityEngine.Debug.Log("Sprite_Def is null!");
		}

		m_Sprite_Plunder = FindUIObject("Group_Type/Sprite_Plunder") as IXUISprite;
		if (m_Sprite_Plunder == null)
		{
		    UnityEngine.Debug.Log("Sprite_Plunder is null!");
		}

		m_Sprite_Explore = FindUIObject("Group_Type/Sprite_Explore") as IXUISprite;
		if (m_Sprite_Explore == null)
		{
		    UnityEngine.Debug.Log("Sprite_Explore is null!");
		}

		// Group_Type is looked up after its six child sprites. The order has no effect, because
		// each call takes a complete path and does not use an earlier result.
		m_Group_Type = FindUIObject("Group_Type") as IXUIGroup;
		if (m_Group_Type == null)
		{
		    UnityEngine.Debug.Log("Group_Type is null!");
		}

		m_Group_Invitation01 = FindUIObject("Button_Treasure01/Group_Invitation01") as IXUIGroup;
		if (m_Group_Invitation01 == null)
		{
		    UnityEngine.Debug.Log("Group_Invitation01 is null!");
		}

		m_Group_Invitation02 = FindUIObject("Button_Treasure02/Group_Invitation02") as IXUIGroup;
		if (m_Group_Invitation02 == null)
		{
		    UnityEngine.Debug.Log("Group_Invitation02 is null!");
		}

		m_Group_Invitation03 = FindUIObject("Button_Treasure03/Group_Invitation03") as IXUIGroup;
		if (m_Group_Invitation03 == null)
		{
		    UnityEngine.Debug.Log("Group_Invitation03 is null!");
		}

		// Group_Scale appears under all three treasure buttons, so only the button prefix tells
		// the three pictures apart.
		m_Texture_Treasure01 = FindUIObject("Button_Treasure01/Group_Scale/Texture_Treasure01") as IXUIPicture;
		if (m_Texture_Treasure01 == null)
		{
		    UnityEngine.Debug.Log("Texture_Treasure01 is null!");
		}

		m_Texture_Treasure02 = FindUIObject("Button_Treasure02/Group_Scale/Texture_Treasure02") as IXUIPicture;
		if (m_Texture_Treasure02 == null)
		{
		    UnityEngine.Debug.Log("Texture_Treasure02 is null!");
		}

		m_Texture_Treasure03 = FindUIObject("Button_Treasure03/Group_Scale/Texture_Treasure03") as IXUIPicture;
		if (m_Texture_Treasure03 == null)
		{
		    UnityEngine.Debug.Log("Texture_Treasure03 is null!");
		}
		
        // This runs after all lookups, so HandleNullException sees the final null state of every
        // field. With ProtectionEnabled false, a missing control stays null and only the Debug.Log
        // above records it. With it true, each missing control is logged twice: once by the lookup
        // and once as a warning.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }

    }

    /// <summary>
    /// Refills every field that is still null by calling UIManager.GetComponent with the type name
    /// matching the field's interface. Fields already found by Init are left untouched. Because it
    /// only tests for null, a second call changes only fields that are still null.
    /// </summary>
    public void HandleNullException()
    {
		        if (m_Button_Close == null)
		{
		    // The warning names the dialog and the control, so a path mismatch can be found in the
		    // log. It is written before the replacement is attempted.
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Close------ is null. ");
		    // GetComponent takes a type name string, and its result goes through an `as` cast. If
		    // that result is not an IXUIButton, the field stays null and no further message is
		    // written.
		    m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Defensive == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Defensive------ is null. ");
		    m_Button_Defensive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Rule == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Rule------ is null. ");
		    m_Button_Rule = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Unite == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Unite------ is null. ");
		    m_Button_Unite = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Treasure01 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Treasure01------ is null. ");
		    m_Button_Treasure01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_GoOn == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_GoOn------ is null. ");
		    m_Button_GoOn = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Right == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Right------ is null. ");
		    m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Left == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Left------ is null. ");
		    m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Treasure02 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Treasure02------ is null. ");
		    m_Button_Treasure02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		if (m_Button_Treasure03 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Button_Treasure03------ is null. ");
		    m_Button_Treasure03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}

		// Labels request the XUILabel type name. Each string must match its field's interface; a
		// mismatched name would fail the `as` cast and leave the field null.
		if (m_Label_PlunderTreasure == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_PlunderTreasure------ is null. ");
		    m_Label_PlunderTreasure = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_TreasureAward == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_TreasureAward------ is null. ");
		    m_Label_TreasureAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_TreasureTime == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_TreasureTime------ is null. ");
		    m_Label_TreasureTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_Invitation01 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_Invitation01------ is null. ");
		    m_Label_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_Num == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_Num------ is null. ");
		    m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_Invitation02 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_Invitation02------ is null. ");
		    m_Label_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_Invitation03 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Label_Invitation03------ is null. ");
		    m_Label_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

		// Sprites follow the same pattern, with XUISprite as the requested type name.
		if (m_Sprite_Defensive == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Defensive------ is null. ");
		    m_Sprite_Defensive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Award == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Award------ is null. ");
		    m_Sprite_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Award01 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Award01------ is null. ");
		    m_Sprite_Award01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_money == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_money------ is null. ");
		    m_Sprite_money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Gold == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Gold------ is null. ");
		    m_Sprite_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Gem == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Gem------ is null. ");
		    m_Sprite_Gem = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Def == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Def------ is null. ");
		    m_Sprite_Def = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Plunder == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Plunder------ is null. ");
		    m_Sprite_Plunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Explore == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Sprite_Explore------ is null. ");
		    m_Sprite_Explore = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}

		// Groups request XUIGroup. Every branch here is independent, so any mix of missing
		// controls is handled in one call.
		if (m_Group_Type == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Group_Type------ is null. ");
		    m_Group_Type = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}

		if (m_Group_Invitation01 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Group_Invitation01------ is null. ");
		    m_Group_Invitation01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}

		if (m_Group_Invitation02 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Group_Invitation02------ is null. ");
		    m_Group_Invitation02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}

		if (m_Group_Invitation03 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Group_Invitation03------ is null. ");
		    m_Group_Invitation03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}

		// Pictures request XUIPicture, not a texture type, even though the fields and nodes are
		// named Texture_TreasureNN.
		if (m_Texture_Treasure01 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Texture_Treasure01------ is null. ");
		    m_Texture_Treasure01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}

		if (m_Texture_Treasure02 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Texture_Treasure02------ is null. ");
		    m_Texture_Treasure02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}

		if (m_Texture_Treasure03 == null)
		{
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderInvitation : Texture_Treasure03------ is null. ");
		    m_Texture_Treasure03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		    }
}
