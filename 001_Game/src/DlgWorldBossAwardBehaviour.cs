/*
 * Binds the world-boss reward panel's widgets to typed fields so the dialog logic can set text and
 * handle clicks without looking them up again. Init resolves each field by a slash-separated path
 * below the panel root and logs every field that is not found. Only when the UIManager singleton
 * has ProtectionEnabled does it then call HandleNullException, which fills each still-null field
 * with a component fetched from that manager by type name. Every field is null until Init has run.
 */
using UnityEngine;

// BE CAREFUL! THIS IS AUTO-GENERATED CODE! DO *NOT* MODIFY!

public class DlgWorldBossAwardBehaviour : Game.UI.UICommon.XUIPanel
	{
		/// <summary>
		/// Close and GoOn both sit at the panel root, and the GoOn caption label m_Label_GoOn is a
		/// child of the GoOn button.
		/// </summary>
		public Game.UI.UICommon.IXUIButton m_Button_Close;
		public Game.UI.UICommon.IXUIButton m_Button_GoOn;
		public Game.UI.UICommon.IXUILabel m_Label_GoOn;
		/// <summary>
		/// The two TowerAwardInfo labels live under Group_Award_G/Message2, the same node
		/// m_Message2 points to, so they and m_SlicedSprite_BG sit inside that group's hierarchy.
		/// </summary>
		public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo;
		public Game.UI.UICommon.IXUILabel m_Label_TowerAwardInfo2;
		/// <summary>
		/// Player-name, ranking and title labels are all children of Group_Label. Lookup uses only
		/// the path string, so renaming a node in the UI resource means changing the matching
		/// string here; the field name plays no part.
		/// </summary>
		public Game.UI.UICommon.IXUILabel m_Label_CallPlayer;
		public Game.UI.UICommon.IXUILabel m_Label_CallPlayer1;
		public Game.UI.UICommon.IXUILabel m_Label_HighDmagePlayer;
		public Game.UI.UICommon.IXUILabel m_Label_Ranking;
		public Game.UI.UICommon.IXUILabel m_Label_Ranking1;
		public Game.UI.UICommon.IXUILabel m_Label_TitleX;
		public Game.UI.UICommon.IXUILabel m_Label_CountDown;
		/// <summary>
		/// Exp, Money and Gold are typed IXUIDynamicLabel rather than IXUILabel, and each sits
		/// under its own Exp, Money or Gold node.
		/// </summary>
		public Game.UI.UICommon.IXUIDynamicLabel m_Label_Exp;
		public Game.UI.UICommon.IXUIDynamicLabel m_Label_Money;
		public Game.UI.UICommon.IXUIDynamicLabel m_Label_Gold;
		/// <summary>
		/// m_Message2 is the parent node of both TowerAwardInfo labels and of the background
		/// sprite, while m_light sits at the root.
		/// </summary>
		public Game.UI.UICommon.IXUIGroup m_Message2;
		public Game.UI.UICommon.IXUIGroup m_light;
		public Game.UI.UICommon.IXUISprite m_SlicedSprite_BG;


	public override void Init()
	{
		// Runs before the lookups so that whatever XUIPanel sets up is in place when FindUIObject
		// searches.
		base.Init();
		
		// Each lookup casts with as, so a missing node and a node carrying a different widget type
		// both leave the field null. The Debug.Log line is the only sign of this, and Init carries
		// on to the next field.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		m_Button_GoOn = FindUIObject("Button_GoOn") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_GoOn)
		{
			UnityEngine.Debug.Log("Button_GoOn is null!");
		}
		// This path is nested under Button_GoOn, so moving the caption out of the button in the UI
		// resource makes this lookup fail even while Button_GoOn still resolves.
		m_Label_GoOn = FindUIObject("Button_GoOn/Label_GoOn") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_GoOn)
		{
			UnityEngine.Debug.Log("Label_GoOn is null!");
		}
		m_Label_TowerAwardInfo = FindUIObject("Group_Award_G/Message2/Label_TowerAwardInfo") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_TowerAwardInfo)
		{
			UnityEngine.Debug.Log("Label_TowerAwardInfo is null!");
		}
		m_Label_TowerAwardInfo2 = FindUIObject("Group_Award_G/Message2/Label_TowerAwardInfo2") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_TowerAwardInfo2)
		{
			UnityEngine.Debug.Log("Label_TowerAwardInfo2 is null!");
		}
		m_Label_CallPlayer = FindUIObject("Group_Label/Label_CallPlayer") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_CallPlayer)
		{
			UnityEngine.Debug.Log("Label_CallPlayer is null!");
		}
		m_Label_CallPlayer1 = FindUIObject("Group_Label/Label_CallPlayer1") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_CallPlayer1)
		{
			UnityEngine.Debug.Log("Label_CallPlayer1 is null!");
		}
		m_Label_HighDmagePlayer = FindUIObject("Group_Label/Label_HighDmagePlayer") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_HighDmagePlayer)
		{
			UnityEngine.Debug.Log("Label_HighDmagePlayer is null!");
		}
		m_Label_Ranking = FindUIObject("Group_Label/Label_Ranking") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Ranking)
		{
			UnityEngine.Debug.Log("Label_Ranking is null!");
		}
		m_Label_Ranking1 = FindUIObject("Group_Label/Label_Ranking1") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Ranking1)
		{
			UnityEngine.Debug.Log("Label_Ranking1 is null!");
		}
		m_Label_TitleX = FindUIObject("Group_Label/Label_TitleX") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_TitleX)
		{
			UnityEngine.Debug.Log("Label_TitleX is null!");
		}
		m_Label_CountDown = FindUIObject("Label_CountDown") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_CountDown)
		{
			UnityEngine.Debug.Log("Label_CountDown is null!");
		}
		m_Label_Exp = FindUIObject("Exp/Label_Exp") as Game.UI.UICommon.IXUIDynamicLabel;
		if (null == m_Label_Exp)
		{
			UnityEngine.Debug.Log("Label_Exp is null!");
		}
		m_Label_Money = FindUIObject("Money/Label_Money") as Game.UI.UICommon.IXUIDynamicLabel;
		if (null == m_Label_Money)
		{
			UnityEngine.Debug.Log("Label_Money is null!");
		}
		m_Label_Gold = FindUIObject("Gold/Label_Gold") as Game.UI.UICommon.IXUIDynamicLabel;
		if (null == m_Label_Gold)
		{
			UnityEngine.Debug.Log("Label_Gold is null!");
		}
		m_Message2 = FindUIObject("Group_Award_G/Message2") as Game.UI.UICommon.IXUIGroup;
		if (null == m_Message2)
		{
			UnityEngine.Debug.Log("Message2 is null!");
		}
		m_light = FindUIObject("light") as Game.UI.UICommon.IXUIGroup;
		if (null == m_light)
		{
			UnityEngine.Debug.Log("light is null!");
		}
		m_SlicedSprite_BG = FindUIObject("Group_Award_G/Message2/Group_Scale/SlicedSprite_BG") as Game.UI.UICommon.IXUISprite;
		if (null == m_SlicedSprite_BG)
		{
			UnityEngine.Debug.Log("SlicedSprite_BG is null!");
		}

		// Without protection, fields that were not found stay null, and any member call on them
		// later throws a NullReferenceException.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled){
			HandleNullException();
		}
	}
	
	
	/// <summary>
	/// Replaces every field that Init left null with a component that the UIManager singleton
	/// returns for the type name matching the field (XUIButton, XUILabel, XUIDynamicLabel, XUIGroup
	/// or XUISprite). Before each replacement it logs a warning that names the panel
	/// DlgWorldBossAward and the missing node. Fields that were found are not touched, so calling
	/// it again only affects fields that are still null. Because the result is cast with as, a
	/// field stays null if the returned object does not implement its interface.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Button_Close" + "------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Button_GoOn)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Button_GoOn" + "------ is null. ");
			m_Button_GoOn = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Label_GoOn)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_GoOn" + "------ is null. ");
			m_Label_GoOn = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_TowerAwardInfo)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_TowerAwardInfo" + "------ is null. ");
			m_Label_TowerAwardInfo = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_TowerAwardInfo2)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_TowerAwardInfo2" + "------ is null. ");
			m_Label_TowerAwardInfo2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_CallPlayer)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_CallPlayer" + "------ is null. ");
			m_Label_CallPlayer = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_CallPlayer1)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_CallPlayer1" + "------ is null. ");
			m_Label_CallPlayer1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_HighDmagePlayer)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_HighDmagePlayer" + "------ is null. ");
			m_Label_HighDmagePlayer = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_Ranking)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_Ranking" + "------ is null. ");
			m_Label_Ranking = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_Ranking1)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_Ranking1" + "------ is null. ");
			m_Label_Ranking1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_TitleX)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_TitleX" + "------ is null. ");
			m_Label_TitleX = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_CountDown)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_CountDown" + "------ is null. ");
			m_Label_CountDown = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_Exp)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_Exp" + "------ is null. ");
			// The dynamic labels request XUIDynamicLabel rather than XUILabel, matching their own
			// field type.
			m_Label_Exp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as Game.UI.UICommon.IXUIDynamicLabel;
			
		}
		if (null == m_Label_Money)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_Money" + "------ is null. ");
			m_Label_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as Game.UI.UICommon.IXUIDynamicLabel;
			
		}
		if (null == m_Label_Gold)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Label_Gold" + "------ is null. ");
			m_Label_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as Game.UI.UICommon.IXUIDynamicLabel;
			
		}
		if (null == m_Message2)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "Message2" + "------ is null. ");
			m_Message2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
			
		}
		if (null == m_light)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "light" + "------ is null. ");
			m_light = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
			
		}
		if (null == m_SlicedSprite_BG)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossAward : " + "SlicedSprite_BG" + "------ is null. ");
			m_SlicedSprite_BG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
			
		}
	}
}
