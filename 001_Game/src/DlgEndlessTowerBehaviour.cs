/*
 * Looks up each widget of the endless-tower dialog by its path in the panel hierarchy and stores
 * it in a public field through an as cast. Init runs every lookup first and writes a Debug.Log
 * line for each one that comes back null. Then, only when UIManager.singleton.ProtectionEnabled is
 * true, it calls HandleNullException. That method gives every field that is still null whatever
 * UIManager.singleton.GetComponent returns for the widget's type name, and logs a warning. The
 * fields are the state shared with the rest of the dialog: a field is non-null only if its lookup
 * succeeded or protection replaced it.
 */
using Game;
using Game.Common;
using Game.Data;
using Game.UI.UICommon;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Holds one reference per widget of the dialog. Nothing in this class assigns the fields except
/// Init and HandleNullException, so Init must run before any field is read.
/// </summary>
public class DlgEndlessTowerBehaviour : XUIPanel {
	/// <summary>
	/// Buttons sit at the top of the panel's hierarchy. Four of them also parent a label of the
	/// same suffix, for example Button_Rank parents Label_Rank, so renaming a button node breaks
	/// both lookups.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Rank;
	public IXUIButton m_Button_OneKeyRush;
	public IXUIButton m_Button_Rush;
	public IXUIButton m_Button_State;
	public IXUIButton m_Button_Ap2;
	/// <summary>
	/// Labels are grouped by parent: button captions, then the Group_MiddleLabel texts, the floor
	/// captions, and finally the Currency texts.
	/// </summary>
	public IXUILabel m_Label_Rank;
	public IXUILabel m_Label_OneKeyRush;
	public IXUILabel m_Label_Rush;
	public IXUILabel m_Label_State;
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Info2;
	public IXUILabel m_Label_NowPower;
	public IXUILabel m_Label_RecommendPower;
	public IXUILabel m_Label_SurplusTimes;
	public IXUILabel m_Label_SurplusTimes1;
	public IXUILabel m_Label_Floor1;
	public IXUILabel m_Label_Floor2;
	public IXUILabel m_Label_Floor3;
	public IXUILabel m_Label_Floor4;
	public IXUILabel m_Label_Floor5;
	public IXUILabel m_Label_WeekIntegral;
	public IXUILabel m_Label_WeekIntegral1;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_Money;
	/// <summary>
	/// The suffix 1 to 5 ties four fields to one floor. FloorN is the check box and the parent of
	/// Label_FloorN, and its Group_ScaleN child holds Sprite_FloorLockN and Text_IconN.
	/// </summary>
	public IXUICheckBox m_Floor1;
	public IXUICheckBox m_Floor2;
	public IXUICheckBox m_Floor3;
	public IXUICheckBox m_Floor4;
	public IXUICheckBox m_Floor5;
	public IXUISprite m_Sprite_FloorLock1;
	public IXUISprite m_Sprite_FloorLock2;
	public IXUISprite m_Sprite_FloorLock3;
	public IXUISprite m_Sprite_FloorLock4;
	public IXUISprite m_Sprite_FloorLock5;
	public IXUIPicture m_Text_Icon1;
	public IXUIPicture m_Text_Icon2;
	public IXUIPicture m_Text_Icon3;
	public IXUIPicture m_Text_Icon4;
	public IXUIPicture m_Text_Icon5;
	/// <summary>
	/// Sits directly under Group_Floor rather than under any FloorN, so it has no floor index of
	/// its own.
	/// </summary>
	public IXUIPicture m_Text_Icon_Player;
	/// <summary>
	/// Runs base.Init before any lookup, so whatever the base panel prepares is in place before
	/// FindUIObject is called. A failed lookup never stops Init; every widget is tried in turn.
	/// </summary>
	public override void Init() {
		base.Init();
		// Each lookup follows one pattern: FindUIObject with a slash-separated path, then an as
		// cast. The cast gives null both when nothing is found and when the object found does not
		// implement the field's interface. Either case only logs and continues.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if(m_Button_Close == null) {
			Debug.Log("Button_Close is null!");
		}
		m_Button_Rank = FindUIObject("Button_Rank") as IXUIButton;
		if(m_Button_Rank == null) {
			Debug.Log("Button_Rank is null!");
		}
		m_Button_OneKeyRush = FindUIObject("Button_OneKeyRush") as IXUIButton;
		if(m_Button_OneKeyRush == null) {
			Debug.Log("Button_OneKeyRush is null!");
		}
		m_Button_Rush = FindUIObject("Button_Rush") as IXUIButton;
		if(m_Button_Rush == null) {
			Debug.Log("Button_Rush is null!");
		}
		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if(m_Button_State == null) {
			Debug.Log("Button_State is null!");
		}
		m_Button_Ap2 = FindUIObject("Button_Ap2") as IXUIButton;
		if(m_Button_Ap2 == null) {
			Debug.Log("Button_Ap2 is null!");
		}
		// The path includes the parent button, so it must match the prefab's nesting. Example:
		// Label_Rank is found only at Button_Rank/Label_Rank, not at the panel root.
		m_Label_Rank = FindUIObject("Button_Rank/Label_Rank") as IXUILabel;
		if(m_Label_Rank == null) {
			Debug.Log("Label_Rank is null!");
		}
		m_Label_OneKeyRush = FindUIObject("Button_OneKeyRush/Label_OneKeyRush") as IXUILabel;
		if(m_Label_OneKeyRush == null) {
			Debug.Log("Label_OneKeyRush is null!");
		}
		m_Label_Rush = FindUIObject("Button_Rush/Label_Rush") as IXUILabel;
		if(m_Label_Rush == null) {
			Debug.Log("Label_Rush is null!");
		}
		m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
		if(m_Label_State == null) {
			Debug.Log("Label_State is null!");
		}
		// Six labels share the prefix Group_Content/Group_MiddleLabel. Moving or renaming that
		// group in the prefab turns all six lookups null at once.
		m_Label_Info1 = FindUIObject("Group_Content/Group_MiddleLabel/Label_Info1") as IXUILabel;
		if(m_Label_Info1 == null) {
			Debug.Log("Label_Info1 is null!");
		}
		m_Label_Info2 = FindUIObject("Group_Content/Group_MiddleLabel/Label_Info2") as IXUILabel;
		if(m_Label_Info2 == null) {
			Debug.Log("Label_Info2 is null!");
		}
		m_Label_NowPower = FindUIObject("Group_Content/Group_MiddleLabel/Label_NowPower") as IXUILabel;
		if(m_Label_NowPower == null) {
			Debug.Log("Label_NowPower is null!");
		}
		m_Label_RecommendPower = FindUIObject("Group_Content/Group_MiddleLabel/Label_RecommendPower") as IXUILabel;
		if(m_Label_RecommendPower == null) {
			Debug.Log("Label_RecommendPower is null!");
		}
		// SurplusTimes and SurplusTimes1 are separate nodes with separate fields. The log names
		// which of the two was missing.
		m_Label_SurplusTimes = FindUIObject("Group_Content/Group_MiddleLabel/Label_SurplusTimes") as IXUILabel;
		if(m_Label_SurplusTimes == null) {
			Debug.Log("Label_SurplusTimes is null!");
		}
		m_Label_SurplusTimes1 = FindUIObject("Group_Content/Group_MiddleLabel/Label_SurplusTimes1") as IXUILabel;
		if(m_Label_SurplusTimes1 == null) {
			Debug.Log("Label_SurplusTimes1 is null!");
		}
		// The floor labels are nested under FloorN. Renaming a floor node breaks this lookup
		// together with the check box, lock and icon lookups for the same floor.
		m_Label_Floor1 = FindUIObject("Group_Content/Group_Floor/Floor1/Label_Floor1") as IXUILabel;
		if(m_Label_Floor1 == null) {
			Debug.Log("Label_Floor1 is null!");
		}
		m_Label_Floor2 = FindUIObject("Group_Content/Group_Floor/Floor2/Label_Floor2") as IXUILabel;
		if(m_Label_Floor2 == null) {
			Debug.Log("Label_Floor2 is null!");
		}
		m_Label_Floor3 = FindUIObject("Group_Content/Group_Floor/Floor3/Label_Floor3") as IXUILabel;
		if(m_Label_Floor3 == null) {
			Debug.Log("Label_Floor3 is null!");
		}
		m_Label_Floor4 = FindUIObject("Group_Content/Group_Floor/Floor4/Label_Floor4") as IXUILabel;
		if(m_Label_Floor4 == null) {
			Debug.Log("Label_Floor4 is null!");
		}
		m_Label_Floor5 = FindUIObject("Group_Content/Group_Floor/Floor5/Label_Floor5") as IXUILabel;
		if(m_Label_Floor5 == null) {
			Debug.Log("Label_Floor5 is null!");
		}
		// The currency paths start at Currency rather than Group_Content, so they do not depend on
		// the content group's layout.
		m_Label_WeekIntegral = FindUIObject("Currency/Group_Integral/Label_WeekIntegral") as IXUILabel;
		if(m_Label_WeekIntegral == null) {
			Debug.Log("Label_WeekIntegral is null!");
		}
		m_Label_WeekIntegral1 = FindUIObject("Currency/Group_Integral/Label_WeekIntegral1") as IXUILabel;
		if(m_Label_WeekIntegral1 == null) {
			Debug.Log("Label_WeekIntegral1 is null!");
		}
		m_Label_Gold = FindUIObject("Currency/Gold/Label_Gold") as IXUILabel;
		if(m_Label_Gold == null) {
			Debug.Log("Label_Gold is null!");
		}
		m_Label_Money = FindUIObject("Currency/Money/Label_Money") as IXUILabel;
		if(m_Label_Money == null) {
			Debug.Log("Label_Money is null!");
		}
		// Uses the parent path of the Label_Floor1 lookup above. The same node must carry a
		// component that passes the IXUICheckBox cast, or the field stays null even though the
		// label was found under it.
		m_Floor1 = FindUIObject("Group_Content/Group_Floor/Floor1") as IXUICheckBox;
		if(m_Floor1 == null) {
			Debug.Log("Floor1 is null!");
		}
		m_Floor2 = FindUIObject("Group_Content/Group_Floor/Floor2") as IXUICheckBox;
		if(m_Floor2 == null) {
			Debug.Log("Floor2 is null!");
		}
		m_Floor3 = FindUIObject("Group_Content/Group_Floor/Floor3") as IXUICheckBox;
		if(m_Floor3 == null) {
			Debug.Log("Floor3 is null!");
		}
		m_Floor4 = FindUIObject("Group_Content/Group_Floor/Floor4") as IXUICheckBox;
		if(m_Floor4 == null) {
			Debug.Log("Floor4 is null!");
		}
		m_Floor5 = FindUIObject("Group_Content/Group_Floor/Floor5") as IXUICheckBox;
		if(m_Floor5 == null) {
			Debug.Log("Floor5 is null!");
		}
		// Lock sprites sit one level deeper than the floor labels, under Group_ScaleN. Example:
		// floor 3's lock is at Floor3/Group_Scale3/Sprite_FloorLock3.
		m_Sprite_FloorLock1 = FindUIObject("Group_Content/Group_Floor/Floor1/Group_Scale1/Sprite_FloorLock1") as IXUISprite;
		if(m_Sprite_FloorLock1 == null) {
			Debug.Log("Sprite_FloorLock1 is null!");
		}
		m_Sprite_FloorLock2 = FindUIObject("Group_Content/Group_Floor/Floor2/Group_Scale2/Sprite_FloorLock2") as IXUISprite;
		if(m_Sprite_FloorLock2 == null) {
			Debug.Log("Sprite_FloorLock2 is null!");
		}
		m_Sprite_FloorLock3 = FindUIObject("Group_Content/Group_Floor/Floor3/Group_Scale3/Sprite_FloorLock3") as IXUISprite;
		if(m_Sprite_FloorLock3 == null) {
			Debug.Log("Sprite_FloorLock3 is null!");
		}
		m_Sprite_FloorLock4 = FindUIObject("Group_Content/Group_Floor/Floor4/Group_Scale4/Sprite_FloorLock4") as IXUISprite;
		if(m_Sprite_FloorLock4 == null) {
			Debug.Log("Sprite_FloorLock4 is null!");
		}
		m_Sprite_FloorLock5 = FindUIObject("Group_Content/Group_Floor/Floor5/Group_Scale5/Sprite_FloorLock5") as IXUISprite;
		if(m_Sprite_FloorLock5 == null) {
			Debug.Log("Sprite_FloorLock5 is null!");
		}
		// The icons share the Group_ScaleN parent with the lock sprite of the same floor, so both
		// lookups for a floor fail together if that group is renamed.
		m_Text_Icon1 = FindUIObject("Group_Content/Group_Floor/Floor1/Group_Scale1/Text_Icon1") as IXUIPicture;
		if(m_Text_Icon1 == null) {
			Debug.Log("Text_Icon1 is null!");
		}
		m_Text_Icon2 = FindUIObject("Group_Content/Group_Floor/Floor2/Group_Scale2/Text_Icon2") as IXUIPicture;
		if(m_Text_Icon2 == null) {
			Debug.Log("Text_Icon2 is null!");
		}
		m_Text_Icon3 = FindUIObject("Group_Content/Group_Floor/Floor3/Group_Scale3/Text_Icon3") as IXUIPicture;
		if(m_Text_Icon3 == null) {
			Debug.Log("Text_Icon3 is null!");
		}
		m_Text_Icon4 = FindUIObject("Group_Content/Group_Floor/Floor4/Group_Scale4/Text_Icon4") as IXUIPicture;
		if(m_Text_Icon4 == null) {
			Debug.Log("Text_Icon4 is null!");
		}
		m_Text_Icon5 = FindUIObject("Group_Content/Group_Floor/Floor5/Group_Scale5/Text_Icon5") as IXUIPicture;
		if(m_Text_Icon5 == null) {
			Debug.Log("Text_Icon5 is null!");
		}
		// The last lookup; the protection step runs only after it, so it sees every miss of this
		// pass.
		m_Text_Icon_Player = FindUIObject("Group_Content/Group_Floor/Text_Icon_Player") as IXUIPicture;
		if(m_Text_Icon_Player == null) {
			Debug.Log("Text_Icon_Player is null!");
		}
		// Checked once, after all lookups. When it is false, the null fields stay null, and any
		// later code that reads them must handle null itself.
		if (UIManager.singleton.ProtectionEnabled) 
		{
			HandleNullException();		
		}
	}
	/// <summary>
	/// Walks every field in declaration order and fills only those still null, so widgets found by
	/// Init are never overwritten. Because of that, a second call only touches fields that are
	/// still null. Each replacement is logged at warning level, with the dialog name and widget
	/// name between dashes, so it stands apart from Init's plain log lines.
	/// </summary>
	public void HandleNullException()
	{
		// Same pattern for every field: test, warn, replace. If GetComponent returns nothing, or
		// an object that fails the as cast, the field stays null and no further message is written
		// for it.
		if(m_Button_Close == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_Close------ is null. ");
			// The string passed to GetComponent must pair with the field's interface: XUIButton
			// for IXUIButton, XUILabel for IXUILabel, XUICheckBox for IXUICheckBox, XUISprite for
			// IXUISprite, XUIPicture for IXUIPicture. A mismatched pair would make the cast give
			// null every time.
			m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Rank == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_Rank------ is null. ");
			m_Button_Rank = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_OneKeyRush == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_OneKeyRush------ is null. ");
			m_Button_OneKeyRush = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Rush == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_Rush------ is null. ");
			m_Button_Rush = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_State == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_State------ is null. ");
			m_Button_State = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Button_Ap2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Button_Ap2------ is null. ");
			m_Button_Ap2 = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		// The label replacements start here. All nineteen labels use the same XUILabel lookup
		// whatever group they belong to, so the replacement carries no trace of the node's path.
		if(m_Label_Rank == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Rank------ is null. ");
			m_Label_Rank = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_OneKeyRush == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_OneKeyRush------ is null. ");
			m_Label_OneKeyRush = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Rush == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Rush------ is null. ");
			m_Label_Rush = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_State == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_State------ is null. ");
			m_Label_State = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Info1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Info1------ is null. ");
			m_Label_Info1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Info2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Info2------ is null. ");
			m_Label_Info2 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_NowPower == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_NowPower------ is null. ");
			m_Label_NowPower = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_RecommendPower == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_RecommendPower------ is null. ");
			m_Label_RecommendPower = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		// Both attempt labels are handled separately. One may be replaced while the other keeps
		// the widget Init found.
		if(m_Label_SurplusTimes == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_SurplusTimes------ is null. ");
			m_Label_SurplusTimes = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_SurplusTimes1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_SurplusTimes1------ is null. ");
			m_Label_SurplusTimes1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Floor1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Floor1------ is null. ");
			m_Label_Floor1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Floor2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Floor2------ is null. ");
			m_Label_Floor2 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Floor3 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Floor3------ is null. ");
			m_Label_Floor3 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Floor4 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Floor4------ is null. ");
			m_Label_Floor4 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Floor5 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Floor5------ is null. ");
			m_Label_Floor5 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		// The currency labels get the same kind of replacement as the content labels, although
		// their nodes live under Currency.
		if(m_Label_WeekIntegral == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_WeekIntegral------ is null. ");
			m_Label_WeekIntegral = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_WeekIntegral1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_WeekIntegral1------ is null. ");
			m_Label_WeekIntegral1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Gold == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Gold------ is null. ");
			m_Label_Gold = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Money == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Label_Money------ is null. ");
			m_Label_Money = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		// A floor check box is replaced on its own, so a floor can end up with a replacement check
		// box while its label, lock sprite and icon are the real widgets found by Init.
		if(m_Floor1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Floor1------ is null. ");
			m_Floor1 = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if(m_Floor2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Floor2------ is null. ");
			m_Floor2 = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if(m_Floor3 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Floor3------ is null. ");
			m_Floor3 = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if(m_Floor4 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Floor4------ is null. ");
			m_Floor4 = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if(m_Floor5 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Floor5------ is null. ");
			m_Floor5 = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		// The lock sprites use the XUISprite lookup. Their replacement does not depend on whether
		// the floor's check box or Group_ScaleN node was found.
		if(m_Sprite_FloorLock1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Sprite_FloorLock1------ is null. ");
			m_Sprite_FloorLock1 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_FloorLock2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Sprite_FloorLock2------ is null. ");
			m_Sprite_FloorLock2 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_FloorLock3 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Sprite_FloorLock3------ is null. ");
			m_Sprite_FloorLock3 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_FloorLock4 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Sprite_FloorLock4------ is null. ");
			m_Sprite_FloorLock4 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_FloorLock5 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Sprite_FloorLock5------ is null. ");
			m_Sprite_FloorLock5 = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		// The icons use the XUIPicture lookup, the same type as Text_Icon_Player below.
		if(m_Text_Icon1 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon1------ is null. ");
			m_Text_Icon1 = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if(m_Text_Icon2 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon2------ is null. ");
			m_Text_Icon2 = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if(m_Text_Icon3 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon3------ is null. ");
			m_Text_Icon3 = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if(m_Text_Icon4 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon4------ is null. ");
			m_Text_Icon4 = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if(m_Text_Icon5 == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon5------ is null. ");
			m_Text_Icon5 = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		// The last field checked. After this, every field is either the widget Init found, the
		// value from GetComponent, or null if that lookup also failed the cast.
		if(m_Text_Icon_Player == null) {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTower : Text_Icon_Player------ is null. ");
			m_Text_Icon_Player = UIManager.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
	}
}
