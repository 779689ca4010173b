/*
 * Binds the notice panel's widgets, all nested under Anchor_TopLeft/Group_Flash, and logs each one
 * that is missing. When the UI manager's protection flag is on, HandleNullException replaces the
 * remaining nulls with components from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgInformBehaviour : XUIPanel
{
	public IXUIGroup m_Group_Flash;
	public IXUIGroup m_Group_Inform;
	public IXUIList m_List_Inform;
	public IXUISprite m_Sprite_Inform;

	public override void Init()
	{
		base.Init();
		m_Group_Flash = FindUIObject("Anchor_TopLeft/Group_Flash") as IXUIGroup;
		if(null == m_Group_Flash)
		{
			Debug.Log("Group_Flash is null!");
		}
		// Group_Inform and Sprite_Inform are children of Group_Flash, and List_Inform is a child
		// of Group_Inform, so renaming or moving a parent in the layout breaks every deeper path.
		m_Group_Inform = FindUIObject("Anchor_TopLeft/Group_Flash/Group_Inform") as IXUIGroup;
		if(null == m_Group_Inform)
		{
			Debug.Log("Group_Inform is null!");
		}
		m_List_Inform = FindUIObject("Anchor_TopLeft/Group_Flash/Group_Inform/List_Inform") as IXUIList;
		if(null == m_List_Inform)
		{
			Debug.Log("List_Inform is null!");
		}
		m_Sprite_Inform = FindUIObject("Anchor_TopLeft/Group_Flash/Sprite_Inform") as IXUISprite;
		if(null == m_Sprite_Inform)
		{
			Debug.Log("Sprite_Inform is null!");
		}

		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


	/// <summary>
	/// Replaces only the null fields, each with a component of the matching kind: XUIGroup for the
	/// two groups, XUIList for the list and XUISprite for the sprite.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Group_Flash)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgInform : Group_Flash------ is null. ");
			m_Group_Flash = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Group_Inform)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgInform : Group_Inform------ is null. ");
			m_Group_Inform = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_List_Inform)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgInform : List_Inform------ is null. ");
			m_List_Inform = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIList") as IXUIList;
		}
		if(null == m_Sprite_Inform)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgInform : Sprite_Inform------ is null. ");
			m_Sprite_Inform = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUISprite") as IXUISprite;
		}
        return;
	}
}
