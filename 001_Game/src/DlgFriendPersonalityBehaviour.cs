/*
 * Binds the friend-personality panel's widgets by looking up each child by its hierarchy path and
 * logging any that are missing. Init must run before the fields are used: it fills all seven
 * fields, then calls HandleNullException only when the UI manager's protection flag is on. Paths
 * nest, so List_Tag is looked up under Group_Panel3/Group_Clause.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

public class DlgFriendPersonalityBehaviour : XUIPanel
{
	public IXUIGroup m_Group_Panel3 = null;
	public IXUIGroup m_Group_Clause = null;
	public IXUIButton m_Button_Close3 = null;
	public IXUIButton m_Button_Left = null;
	public IXUIButton m_Button_Right = null;
	public IXUIList m_List_Tag = null;
	public IXUILabel m_Label_Num = null;

	/// <summary>
	/// Each lookup is a cast with "as", so an object of the wrong widget type is logged the same
	/// way as a missing one.
	/// </summary>
	public override void Init(){
		base.Init();
		 m_Group_Panel3 = FindUIObject("Group_Panel3") as IXUIGroup;
		if(m_Group_Panel3 == null)
		{
			UnityEngine.Debug.Log("Group_Panel3 is null!");
		}
 		 m_Group_Clause = FindUIObject("Group_Panel3/Group_Clause") as IXUIGroup;
		if(m_Group_Clause == null)
		{
			UnityEngine.Debug.Log("Group_Clause is null!");
		}
 		 m_Button_Close3 = FindUIObject("Group_Panel3/Button_Close3") as IXUIButton;
		if(m_Button_Close3 == null)
		{
			UnityEngine.Debug.Log("Button_Close3 is null!");
		}
 		 m_Button_Left = FindUIObject("Group_Panel3/Button_Left") as IXUIButton;
		if(m_Button_Left == null)
		{
			UnityEngine.Debug.Log("Button_Left is null!");
		}
 		 m_Button_Right = FindUIObject("Group_Panel3/Button_Right") as IXUIButton;
		if(m_Button_Right == null)
		{
			UnityEngine.Debug.Log("Button_Right is null!");
		}
 		 m_List_Tag = FindUIObject("Group_Panel3/Group_Clause/List_Tag") as IXUIList;
		if(m_List_Tag == null)
		{
			UnityEngine.Debug.Log("List_Tag is null!");
		}
 		 m_Label_Num = FindUIObject("Group_Panel3/Label_Num") as IXUILabel;
		if(m_Label_Num == null)
		{
			UnityEngine.Debug.Log("Label_Num is null!");
		}

		// With protection off, missing fields stay null, and any later call through them will
		// throw.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
			HandleNullException();
		}

	}
	/// <summary>
	/// Replaces only fields that are still null and leaves found widgets untouched. The replacement
	/// comes from UIManager.GetComponent by type name, so every missing field of the same kind gets
	/// whatever that call returns. It can still be null if the returned object does not implement
	/// the interface.
	/// </summary>
	public void HandleNullException()
	{
			if(m_Group_Panel3 == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Group_Panel3------ is null. ");
				// The warning is logged before the field is replaced, so the log records which
				// path failed even though the field is no longer null afterwards.
				m_Group_Panel3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
			}
			if(m_Group_Clause == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Group_Clause------ is null. ");
				m_Group_Clause = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
			}
			if(m_Button_Close3 == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Button_Close3------ is null. ");
				m_Button_Close3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
			}
			if(m_Button_Left == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Button_Left------ is null. ");
				m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
			}
			if(m_Button_Right == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Button_Right------ is null. ");
				m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
			}
			if(m_List_Tag == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : List_Tag------ is null. ");
				m_List_Tag = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
			}
			if(m_Label_Num == null)
			{
				UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPersonality : Label_Num------ is null. ");
				m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
			}
	}
}
