/*
 * Binds the arena ranking panel's close button, the player's own ranking label and the ranking
 * list by path, logging any that are absent. When UI protection is on, HandleNullException fills
 * the ones still missing.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgArenaRankingBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_RankingMe1;
	public IXUIList m_List_Ranking;

	public override void Init()
	{
		base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if(null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}
        m_Label_RankingMe1 = FindUIObject("Group_Label/Label_RankingMe1") as IXUILabel;
		if(null == m_Label_RankingMe1)
		{
			Debug.Log("Label_RankingMe1 is null!");
		}
        m_List_Ranking = FindUIObject("List_Ranking") as IXUIList;
		if(null == m_List_Ranking)
		{
			Debug.Log("List_Ranking is null!");
		}

		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


	/// <summary>
	/// Logs a warning naming each field that is still null and gives it a component of its own kind
	/// from the UI manager, with XUIList used for the list. Fields already bound are left as they
	/// are.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaRanking : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIButton") as IXUIButton;
		}
		if(null == m_Label_RankingMe1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaRanking : Label_RankingMe1------ is null. ");
			m_Label_RankingMe1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUILabel") as IXUILabel;
		}
		if(null == m_List_Ranking)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaRanking : List_Ranking------ is null. ");
			m_List_Ranking = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIList") as IXUIList;
		}
        return;
	}
}
