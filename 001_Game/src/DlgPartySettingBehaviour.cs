/*
 * Binds the party setup panel's widgets to typed fields: the close button, the chapter, room and
 * difficulty selector buttons with their caption labels, and the create button. Init looks each
 * one up by a path below the panel root and logs any that are not found. Only when the UIManager
 * has ProtectionEnabled does HandleNullException then fill the still-null fields with components
 * fetched from the manager by type name. All fields stay null until Init runs.
 */
using UnityEngine;

// BE CAREFUL! THIS IS AUTO-GENERATED CODE! DO *NOT* MODIFY!

public class DlgPartySettingBehaviour : Game.UI.UICommon.XUIPanel
	{
		public Game.UI.UICommon.IXUIButton m_Button_Close;
		/// <summary>
		/// The three selector buttons share the parent Group_Clause/ButtonFree, and each caption
		/// label is a child of its own button, so the label paths extend the button paths.
		/// </summary>
		public Game.UI.UICommon.IXUIButton m_Button_Chapter;
		public Game.UI.UICommon.IXUIButton m_Button_Room;
		public Game.UI.UICommon.IXUIButton m_Button_Difficulty;
		/// <summary>
		/// Create sits apart from the selectors, under Group_Button.
		/// </summary>
		public Game.UI.UICommon.IXUIButton m_Button_Create;
		public Game.UI.UICommon.IXUILabel m_Label_Chapter;
		public Game.UI.UICommon.IXUILabel m_Label_Room;
		public Game.UI.UICommon.IXUILabel m_Label_Difficulty;


	public override void Init()
	{
		base.Init();
		
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.Log("Button_Close is null!");
		}
		// A missing node and a node whose widget does not implement IXUIButton both yield null
		// through the as cast, and only a log line records it.
		m_Button_Chapter = FindUIObject("Group_Clause/ButtonFree/Button_Chapter") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Chapter)
		{
			UnityEngine.Debug.Log("Button_Chapter is null!");
		}
		m_Button_Room = FindUIObject("Group_Clause/ButtonFree/Button_Room") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Room)
		{
			UnityEngine.Debug.Log("Button_Room is null!");
		}
		m_Button_Difficulty = FindUIObject("Group_Clause/ButtonFree/Button_Difficulty") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Difficulty)
		{
			UnityEngine.Debug.Log("Button_Difficulty is null!");
		}
		m_Button_Create = FindUIObject("Group_Button/Button_Create") as Game.UI.UICommon.IXUIButton;
		if (null == m_Button_Create)
		{
			UnityEngine.Debug.Log("Button_Create is null!");
		}
		// Label paths run through their button's path, so renaming Button_Chapter in the UI
		// resource breaks both this lookup and the one for m_Button_Chapter.
		m_Label_Chapter = FindUIObject("Group_Clause/ButtonFree/Button_Chapter/Label_Chapter") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Chapter)
		{
			UnityEngine.Debug.Log("Label_Chapter is null!");
		}
		m_Label_Room = FindUIObject("Group_Clause/ButtonFree/Button_Room/Label_Room") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Room)
		{
			UnityEngine.Debug.Log("Label_Room is null!");
		}
		m_Label_Difficulty = FindUIObject("Group_Clause/ButtonFree/Button_Difficulty/Label_Difficulty") as Game.UI.UICommon.IXUILabel;
		if (null == m_Label_Difficulty)
		{
			UnityEngine.Debug.Log("Label_Difficulty is null!");
		}

		// Without protection, any unresolved field stays null and a member call on it throws.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled){
			HandleNullException();
		}
	}
	
	
	/// <summary>
	/// Gives every still-null field a component fetched from the UIManager singleton by type name,
	/// XUIButton for buttons and XUILabel for labels, after logging a warning that names
	/// DlgPartySetting and the missing node. Fields that were resolved are not touched, and a field
	/// stays null if the returned object does not implement its interface.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Button_Close" + "------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Button_Chapter)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Button_Chapter" + "------ is null. ");
			m_Button_Chapter = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Button_Room)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Button_Room" + "------ is null. ");
			m_Button_Room = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Button_Difficulty)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Button_Difficulty" + "------ is null. ");
			m_Button_Difficulty = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Button_Create)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Button_Create" + "------ is null. ");
			m_Button_Create = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			
		}
		if (null == m_Label_Chapter)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Label_Chapter" + "------ is null. ");
			m_Label_Chapter = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_Room)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Label_Room" + "------ is null. ");
			m_Label_Room = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
		if (null == m_Label_Difficulty)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting : " + "Label_Difficulty" + "------ is null. ");
			m_Label_Difficulty = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			
		}
	}
}
