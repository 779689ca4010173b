/*
 * Binds the arena reward panel's return button, page arrows, reward group, page label and reward
 * list to fields by looking each one up by its path in the loaded panel. Init does all the lookups
 * first and logs each control it cannot find. Only afterwards, and only when the UI manager's
 * protection flag is set, HandleNullException fills the fields that are still null, so the order
 * of the two steps matters.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgRealArenaAwardBehaviour : XUIPanel
{
	public IXUIButton m_Button_Return;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Left;
	public IXUIGroup m_Group_ArenaAward;
	public IXUILabel m_Label_Page;
	public IXUIList m_List_Award;

	/// <summary>
	/// Runs base.Init before resolving any control. A lookup that finds nothing, or finds an object
	/// of another type, leaves the field null because of the as-cast; this only writes a log line
	/// and does not stop the rest of Init.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Return = FindUIObject("Button_Return") as IXUIButton;
		if (m_Button_Return == null)
		{
			Debug.Log(@"Button_Return is null!");
		}

		m_Button_Right = FindUIObject("Group_ArenaAward/Button_Right") as IXUIButton;
		if (m_Button_Right == null)
		{
			Debug.Log(@"Button_Right is null!");
		}

		m_Button_Left = FindUIObject("Group_ArenaAward/Button_Left") as IXUIButton;
		if (m_Button_Left == null)
		{
			Debug.Log(@"Button_Left is null!");
		}

		m_Group_ArenaAward = FindUIObject("Group_ArenaAward") as IXUIGroup;
		if (m_Group_ArenaAward == null)
		{
			Debug.Log(@"Group_ArenaAward is null!");
		}

		m_Label_Page = FindUIObject("Group_ArenaAward/Group_Label/Label_Page") as IXUILabel;
		if (m_Label_Page == null)
		{
			Debug.Log(@"Label_Page is null!");
		}

		m_List_Award = FindUIObject("Group_ArenaAward/List_Award") as IXUIList;
		if (m_List_Award == null)
		{
			Debug.Log(@"List_Award is null!");
		}

		// With protection off, any control that was not found stays null after Init.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each null field gets a component fetched from the UI manager by type name and cast to the
	/// field's interface, with a warning that names the panel and the control. Fields that Init
	/// resolved are left untouched. A field stays null only if that fetch or cast also fails.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Return == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : Button_Return------ is null. ");
			m_Button_Return = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUIButton") as IXUIButton;
		}

		if (m_Button_Right == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUIButton") as IXUIButton;
		}

		if (m_Button_Left == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUIButton") as IXUIButton;
		}

		if (m_Group_ArenaAward == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : Group_ArenaAward------ is null. ");
			m_Group_ArenaAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUIGroup") as IXUIGroup;
		}

		if (m_Label_Page == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : Label_Page------ is null. ");
			m_Label_Page = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUILabel") as IXUILabel;
		}

		if (m_List_Award == null)
		{
			Debug.LogWarning(@"UI Resources and Code don't match! ------DlgRealArenaAward : List_Award------ is null. ");
			m_List_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent(@"XUIList") as IXUIList;
		}
	}
}
