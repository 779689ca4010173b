/*
 * Binds the endless-tower reward panel's widgets to typed fields. Init runs the base setup, then
 * looks up each widget by a slash-separated path through FindUIObject and casts it to its UI
 * interface, logging each lookup that yields null. After every lookup has been tried, and only
 * when UIManager.singleton.ProtectionEnabled is set, HandleNullException walks the same fields and
 * fills each one still null with a component fetched from UIManager.singleton by kind name. Other
 * code reads the public fields afterwards. With protection off, a missing widget stays null and
 * every reader must check for it.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using SkillAssit;
using Game.Common;
using Game.GlobalGame;
using GCGame.Table;

/// <summary> class DlgEndlessTowerAwardBehaviour</summary>
public class DlgEndlessTowerAwardBehaviour : Game.UI.UICommon.XUIPanel
{   
    /// <summary>
    /// Section roots. Function1 holds the labels, the chest sprite and the flash group. Function2
    /// holds the two DareFail labels. Message3 and Message3_2 are parallel boxes whose labels
    /// differ only by the _G suffix and whose backgrounds are BG1 and BG2.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Function1;
    public Game.UI.UICommon.IXUIGroup m_Group_New;
    public Game.UI.UICommon.IXUIGroup m_shanguang;
    public Game.UI.UICommon.IXUIGroup m_Function2;
    public Game.UI.UICommon.IXUIGroup m_Message3;
    public Game.UI.UICommon.IXUIGroup m_Message3_2;
    /// <summary>
    /// Most of these labels sit under Function1/Group_Label. That group has no field of its own, so
    /// only its children are bound.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Info;
    public Game.UI.UICommon.IXUILabel m_Label_BasePoint;
    public Game.UI.UICommon.IXUILabel m_Label_NoDamagePoint;
    public Game.UI.UICommon.IXUILabel m_Label_FloorNow;
    public Game.UI.UICommon.IXUILabel m_Label_VipPoint;
    public Game.UI.UICommon.IXUILabel m_Label_TimePoint;
    public Game.UI.UICommon.IXUILabel m_Label_LevelPoint;
    public Game.UI.UICommon.IXUILabel m_Label_ComboPoint;
    public Game.UI.UICommon.IXUILabel m_Label_Ranking;
    public Game.UI.UICommon.IXUILabel m_Label_Floor5Award;
    public Game.UI.UICommon.IXUILabel m_Label_DareFailAward;
    public Game.UI.UICommon.IXUILabel m_Label_DareFail1;
    public Game.UI.UICommon.IXUILabel m_Label_Challenge;
    public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo;
    public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo2;
    public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo_G;
    public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo2_G;
    /// <summary>
    /// The only dynamic label. Its field type, its cast and its fallback kind name all name the
    /// dynamic variant, so turning it into a plain label means changing all three.
    /// </summary>
    public Game.UI.UICommon.IXUIDynamicLabel m_Label_TitleX;
    public Game.UI.UICommon.IXUISprite m_Sprite_Floor5;
    public Game.UI.UICommon.IXUISprite m_SlicedSprite_BG1;
    public Game.UI.UICommon.IXUISprite m_Sprite_BackGround;
    public Game.UI.UICommon.IXUISprite m_SlicedSprite_BG2;
    /// <summary>
    /// Three action buttons live under Group_Button. Button_Close is a direct child of the panel
    /// root.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button1_Return;
    public Game.UI.UICommon.IXUIButton m_Button2_OneKeyRush;
    public Game.UI.UICommon.IXUIButton m_Button3_Challenge;
    public Game.UI.UICommon.IXUIButton m_Button_Close;

 	/// <summary>
 	/// Each lookup stands on its own: a failed one does not stop the rest. Because of the as cast,
 	/// a widget of the wrong kind becomes null just like a missing one. A log line here therefore
 	/// means that either the path or the widget's type no longer matches the layout.
 	/// </summary>
 	public override void Init()
 	{  		
		base.Init();
		// A null top-level group does not affect the lookups of its children below. Each child is
		// searched by its own full path rather than through this field, and is judged separately.
		m_Function1 = FindUIObject("Function1") as Game.UI.UICommon.IXUIGroup;
		if(m_Function1 == null) {
		    // This is logged with Debug.Log whatever the protection setting. With protection on,
		    // HandleNullException reports the same widget again as a warning, so one missing node
		    // gives two log lines.
		    UnityEngine.Debug.Log("Function1 is null!");
		}
		m_Group_New = FindUIObject("Function1/Group_New") as Game.UI.UICommon.IXUIGroup;
		if(m_Group_New == null) {
		    UnityEngine.Debug.Log("Group_New is null!");
		}
		// Reached through Group_baoxiang, an intermediate node that has no field of its own.
		m_shanguang = FindUIObject("Function1/Group_baoxiang/shanguang") as Game.UI.UICommon.IXUIGroup;
		if(m_shanguang == null) {
		    UnityEngine.Debug.Log("shanguang is null!");
		}
		m_Function2 = FindUIObject("Function2") as Game.UI.UICommon.IXUIGroup;
		if(m_Function2 == null) {
		    UnityEngine.Debug.Log("Function2 is null!");
		}
		m_Message3 = FindUIObject("Message3") as Game.UI.UICommon.IXUIGroup;
		if(m_Message3 == null) {
		    UnityEngine.Debug.Log("Message3 is null!");
		}
		m_Message3_2 = FindUIObject("Message3_2") as Game.UI.UICommon.IXUIGroup;
		if(m_Message3_2 == null) {
		    UnityEngine.Debug.Log("Message3_2 is null!");
		}
		// Path segments name each node from a top-level group down. For example, Label_Info is
		// reached through Function1, then Group_New. Renaming or moving any node on that chain
		// makes this lookup return null.
		m_Label_Info = FindUIObject("Function1/Group_New/Label_Info") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Info == null) {
		    UnityEngine.Debug.Log("Label_Info is null!");
		}
		// This and the following point, floor, ranking and award labels share the
		// Function1/Group_Label prefix. Label_TitleX shares it too. Renaming that one group leaves
		// all ten fields null at once.
		m_Label_BasePoint = FindUIObject("Function1/Group_Label/Label_BasePoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_BasePoint == null) {
		    UnityEngine.Debug.Log("Label_BasePoint is null!");
		}
		m_Label_NoDamagePoint = FindUIObject("Function1/Group_Label/Label_NoDamagePoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_NoDamagePoint == null) {
		    UnityEngine.Debug.Log("Label_NoDamagePoint is null!");
		}
		m_Label_FloorNow = FindUIObject("Function1/Group_Label/Label_FloorNow") as Game.UI.UICommon.IXUILabel;
		if(m_Label_FloorNow == null) {
		    UnityEngine.Debug.Log("Label_FloorNow is null!");
		}
		m_Label_VipPoint = FindUIObject("Function1/Group_Label/Label_VipPoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_VipPoint == null) {
		    UnityEngine.Debug.Log("Label_VipPoint is null!");
		}
		m_Label_TimePoint = FindUIObject("Function1/Group_Label/Label_TimePoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_TimePoint == null) {
		    UnityEngine.Debug.Log("Label_TimePoint is null!");
		}
		m_Label_LevelPoint = FindUIObject("Function1/Group_Label/Label_LevelPoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_LevelPoint == null) {
		    UnityEngine.Debug.Log("Label_LevelPoint is null!");
		}
		m_Label_ComboPoint = FindUIObject("Function1/Group_Label/Label_ComboPoint") as Game.UI.UICommon.IXUILabel;
		if(m_Label_ComboPoint == null) {
		    UnityEngine.Debug.Log("Label_ComboPoint is null!");
		}
		m_Label_Ranking = FindUIObject("Function1/Group_Label/Label_Ranking") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Ranking == null) {
		    UnityEngine.Debug.Log("Label_Ranking is null!");
		}
		m_Label_Floor5Award = FindUIObject("Function1/Group_Label/Label_Floor5Award") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Floor5Award == null) {
		    UnityEngine.Debug.Log("Label_Floor5Award is null!");
		}
		// This Group_Label sits under Function2 and is a different node from the one under
		// Function1. The same name is used in both paths.
		m_Label_DareFailAward = FindUIObject("Function2/Group_Label/Label_DareFailAward") as Game.UI.UICommon.IXUILabel;
		if(m_Label_DareFailAward == null) {
		    UnityEngine.Debug.Log("Label_DareFailAward is null!");
		}
		m_Label_DareFail1 = FindUIObject("Function2/Group_Label/Label_DareFail1") as Game.UI.UICommon.IXUILabel;
		if(m_Label_DareFail1 == null) {
		    UnityEngine.Debug.Log("Label_DareFail1 is null!");
		}
		// Found through the button's own path. Moving or renaming Button3_Challenge therefore
		// breaks both this label and the button lookup further down.
		m_Label_Challenge = FindUIObject("Group_Button/Button3_Challenge/Label_Challenge") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Challenge == null) {
		    UnityEngine.Debug.Log("Label_Challenge is null!");
		}
		m_Label_TowerAwardInfo = FindUIObject("Message3/Label_TowerAwardInfo") as Game.UI.UICommon.IXUILabel;
		if(m_Label_TowerAwardInfo == null) {
		    UnityEngine.Debug.Log("Label_TowerAwardInfo is null!");
		}
		m_Label_TowerAwardInfo2 = FindUIObject("Message3/Label_TowerAwardInfo2") as Game.UI.UICommon.IXUILabel;
		if(m_Label_TowerAwardInfo2 == null) {
		    UnityEngine.Debug.Log("Label_TowerAwardInfo2 is null!");
		}
		// Mirrors the Message3 labels under Message3_2. Each box is looked up by its own paths, so
		// the two layouts must be kept in step by hand.
		m_Label_TowerAwardInfo_G = FindUIObject("Message3_2/Label_TowerAwardInfo_G") as Game.UI.UICommon.IXUILabel;
		if(m_Label_TowerAwardInfo_G == null) {
		    UnityEngine.Debug.Log("Label_TowerAwardInfo_G is null!");
		}
		m_Label_TowerAwardInfo2_G = FindUIObject("Message3_2/Label_TowerAwardInfo2_G") as Game.UI.UICommon.IXUILabel;
		if(m_Label_TowerAwardInfo2_G == null) {
		    UnityEngine.Debug.Log("Label_TowerAwardInfo2_G is null!");
		}
		m_Label_TitleX = FindUIObject("Function1/Group_Label/Label_TitleX") as Game.UI.UICommon.IXUIDynamicLabel;
		if(m_Label_TitleX == null) {
		    UnityEngine.Debug.Log("Label_TitleX is null!");
		}
		m_Sprite_Floor5 = FindUIObject("Function1/Group_baoxiang/Sprite_Floor5") as Game.UI.UICommon.IXUISprite;
		if(m_Sprite_Floor5 == null) {
		    UnityEngine.Debug.Log("Sprite_Floor5 is null!");
		}
		// Group_Scale3 and Group_Scale3_2 are only intermediate nodes. The sprites beneath them
		// are what get bound.
		m_SlicedSprite_BG1 = FindUIObject("Message3/Group_Scale3/SlicedSprite_BG1") as Game.UI.UICommon.IXUISprite;
		if(m_SlicedSprite_BG1 == null) {
		    UnityEngine.Debug.Log("SlicedSprite_BG1 is null!");
		}
		m_Sprite_BackGround = FindUIObject("Message3/Sprite_BackGround") as Game.UI.UICommon.IXUISprite;
		if(m_Sprite_BackGround == null) {
		    UnityEngine.Debug.Log("Sprite_BackGround is null!");
		}
		m_SlicedSprite_BG2 = FindUIObject("Message3_2/Group_Scale3_2/SlicedSprite_BG2") as Game.UI.UICommon.IXUISprite;
		if(m_SlicedSprite_BG2 == null) {
		    UnityEngine.Debug.Log("SlicedSprite_BG2 is null!");
		}
		m_Button1_Return = FindUIObject("Group_Button/Button1_Return") as Game.UI.UICommon.IXUIButton;
		if(m_Button1_Return == null) {
		    UnityEngine.Debug.Log("Button1_Return is null!");
		}
		m_Button2_OneKeyRush = FindUIObject("Group_Button/Button2_OneKeyRush") as Game.UI.UICommon.IXUIButton;
		if(m_Button2_OneKeyRush == null) {
		    UnityEngine.Debug.Log("Button2_OneKeyRush is null!");
		}
		m_Button3_Challenge = FindUIObject("Group_Button/Button3_Challenge") as Game.UI.UICommon.IXUIButton;
		if(m_Button3_Challenge == null) {
		    UnityEngine.Debug.Log("Button3_Challenge is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Close == null) {
		    UnityEngine.Debug.Log("Button_Close is null!");
		}
	    // Runs only after every lookup above has been tried, so the fallback pass sees the final
	    // set of nulls. With ProtectionEnabled false it is skipped, and missing widgets stay null
	    // for the panel's users.
	    if(UIManager.singleton.ProtectionEnabled) {
	        HandleNullException();
	    }
 	}

	/// <summary>
	/// Touches only fields that are still null and leaves widgets found by Init untouched. Calling
	/// it again changes nothing unless a field has been cleared in the meantime. Each kind name
	/// passed to GetComponent matches the interface its field is cast to. If the fetch returns
	/// nothing of that interface, the as cast gives null again and the field stays empty, with no
	/// second warning.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Function1) {
		    // The warning is written before the fallback fetch, so it appears even when the fetch
		    // succeeds. It names the panel and the node, which matches the node name in the path
		    // used in Init.
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Function1------ is null. ");
		    // Filled by a call on UIManager.singleton rather than by a widget found in this panel.
		    // Every missing group gets the result of an identical call.
		    m_Function1 = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_Group_New) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Group_New------ is null. ");
		    m_Group_New = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_shanguang) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : shanguang------ is null. ");
		    m_shanguang = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_Function2) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Function2------ is null. ");
		    m_Function2 = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_Message3) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Message3------ is null. ");
		    m_Message3 = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_Message3_2) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Message3_2------ is null. ");
		    m_Message3_2 = UIManager.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if(null == m_Label_Info) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_Info------ is null. ");
		    // Labels fall back to the XUILabel kind. Label_TitleX further down is the one label
		    // that uses the dynamic kind instead.
		    m_Label_Info = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_BasePoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_BasePoint------ is null. ");
		    m_Label_BasePoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_NoDamagePoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_NoDamagePoint------ is null. ");
		    m_Label_NoDamagePoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_FloorNow) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_FloorNow------ is null. ");
		    m_Label_FloorNow = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_VipPoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_VipPoint------ is null. ");
		    m_Label_VipPoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TimePoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TimePoint------ is null. ");
		    m_Label_TimePoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_LevelPoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_LevelPoint------ is null. ");
		    m_Label_LevelPoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_ComboPoint) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_ComboPoint------ is null. ");
		    m_Label_ComboPoint = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Ranking) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_Ranking------ is null. ");
		    m_Label_Ranking = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Floor5Award) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_Floor5Award------ is null. ");
		    m_Label_Floor5Award = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_DareFailAward) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_DareFailAward------ is null. ");
		    m_Label_DareFailAward = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_DareFail1) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_DareFail1------ is null. ");
		    m_Label_DareFail1 = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Challenge) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_Challenge------ is null. ");
		    m_Label_Challenge = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TowerAwardInfo) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TowerAwardInfo------ is null. ");
		    m_Label_TowerAwardInfo = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TowerAwardInfo2) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TowerAwardInfo2------ is null. ");
		    m_Label_TowerAwardInfo2 = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TowerAwardInfo_G) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TowerAwardInfo_G------ is null. ");
		    m_Label_TowerAwardInfo_G = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TowerAwardInfo2_G) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TowerAwardInfo2_G------ is null. ");
		    m_Label_TowerAwardInfo2_G = UIManager.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_TitleX) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Label_TitleX------ is null. ");
		    // The kind name must give a component that passes the IXUIDynamicLabel cast. Otherwise
		    // this field stays null after its warning.
		    m_Label_TitleX = UIManager.singleton.GetComponent("XUIDynamicLabel") as Game.UI.UICommon.IXUIDynamicLabel;
		}
		if(null == m_Sprite_Floor5) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Sprite_Floor5------ is null. ");
		    // Sprite fields all use the same XUISprite kind. Nothing here distinguishes sliced
		    // sprites from plain ones.
		    m_Sprite_Floor5 = UIManager.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if(null == m_SlicedSprite_BG1) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : SlicedSprite_BG1------ is null. ");
		    m_SlicedSprite_BG1 = UIManager.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if(null == m_Sprite_BackGround) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Sprite_BackGround------ is null. ");
		    m_Sprite_BackGround = UIManager.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if(null == m_SlicedSprite_BG2) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : SlicedSprite_BG2------ is null. ");
		    m_SlicedSprite_BG2 = UIManager.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if(null == m_Button1_Return) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Button1_Return------ is null. ");
		    // Buttons use the XUIButton kind. This includes Button_Close, which sits outside
		    // Group_Button in the layout but is handled the same way here.
		    m_Button1_Return = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Button2_OneKeyRush) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Button2_OneKeyRush------ is null. ");
		    m_Button2_OneKeyRush = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Button3_Challenge) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Button3_Challenge------ is null. ");
		    m_Button3_Challenge = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Button_Close) {
		    UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAward : Button_Close------ is null. ");
		    m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
	}
}
