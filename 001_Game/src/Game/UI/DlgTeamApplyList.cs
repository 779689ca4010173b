/*
 * Shows either the team applications or, for a player who is not captain, the team invitations
 * held by TeamService, rebuilt as a list each time RefreshApplyList runs. Each row stores its
 * TeamApplication or TeamInvitation in Data, and the row and "see" click handlers branch on that
 * type. Clicking a row sends a positive reply to TeamService and arms m_bWindowsClosed, so a later
 * refresh that finds the list empty hides the dialog. Hiding it in any way calls
 * TeamService.OnWindowsClosed.
 */
using System;
using System.Linq;
using App.Configuration;
using App.Gameplay;
using Gameplay;
using Localization;
using f;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;


namespace Game.UI
{
public class DlgTeamApplyList : DlgBase<DlgTeamApplyList, DlgTeamApplyListBehaviour>
{
	public override string fileName
	{
		get
		{
			return StringTable.DlgTeamApplyListPrefab();
		}
	}

	public override int layer
	{
		get { return -2; }
	}

	protected override void OnOpen()
	{
		Refresh();
	}

	/// <summary>
	/// Every hide goes through here, including the close button and the automatic hide on an empty
	/// list, so TeamService is told each time.
	/// </summary>
	public override void SetVisible(bool bVisible)
	{
		base.SetVisible(bVisible);

		if (!bVisible)
		{
			TeamService.GetInstance().OnWindowsClosed();
		}
	}

	/// <summary>
	/// Clears the list first, so every call rebuilds all rows from TeamService's current lists.
	/// </summary>
	protected override void RefreshApplyList()
	{
		behaviour.m_List_ApplyList.Clear();

		if(TeamService.GetInstance().IsSelfCaptain())
		{
			
			if(TeamService.GetInstance().GetApplyList().Count <= 0)
            {
				// Before any row has been clicked the flag is false, so an empty list only returns
				// and leaves the dialog open with no rows.
				if (m_bWindowsClosed)
				{
					SetVisible(false);
				}
				
				return;
			}

			// Walks the list from the end: with three entries the rows are added for indices 2, 1,
			// 0, so the last entry comes first.
			for(int i = TeamService.GetInstance().GetApplyList().Count - 1; i >= 0; i--)
			{
				TeamApplication ac = TeamService.GetInstance().GetApplyList()[i];
				Game.UI.UICommon.IXUIListItem cell = behaviour.m_List_ApplyList.AddListItem();
				if (cell != null && ac != null)				
				{
					cell.SetText((uint)eApplyList.Name, ac.name.ToString());
					cell.SetText((uint)eApplyList.ID, ac.roleIdText);
					cell.SetIconTexture(AttributeFormatter.ProfessionIcons[ac.ApplyRoleClass]);
					// The handlers below read the entry back from Data and choose their action by
					// its type.
					cell.Data = ac;
					Game.UI.UICommon.IXUIButton see = (cell.GetUIObject(StringTable.SeeButtonName()) as Game.UI.UICommon.IXUIButton);
					if (see != null)
					{
						see.RegisterClickEventHandler((Game.UI.UICommon.IXUIButton btn) =>
						{
							return this.see_OnClickHandle(btn);
						});
					}

				}
			}
			behaviour.m_Label_Title.SetText(TextLocalizer.GetInstance().GetText(StringTable.ApplyListTitle()));
		}
		else
		{
			behaviour.m_Label_Title.SetText(TextLocalizer.GetInstance().GetText(StringTable.InviteListTitle()));

			if(TeamService.GetInstance().GetInviteList().Count <= 0)
			{
				if (m_bWindowsClosed)
				{
					SetVisible(false);
				}
				
				return;
			}
			
			for( int i = TeamService.GetInstance().GetInviteList().Count -1 ; i >=0 ; i -- )
			{
				TeamInvitation ac = TeamService.GetInstance().GetInviteList()[i];
				Game.UI.UICommon.IXUIListItem cell = behaviour.m_List_ApplyList.AddListItem();
				if (cell != null && ac != null)				
				{			
					// Falls back to the first teammate and replaces it with the one whose roleId
					// equals captainRoleId; with teammates A (roleId 7) and B (roleId 9) and
					// captainRoleId 9, the row shows B.
					FriendEntry teammate = ac.teammate[0];

					foreach(var team in ac.teammate)
					{
						if(ac.captainRoleId == team.roleId)
						{
							teammate = team;
							break;
						}
					}
					if (teammate != null)
					{
						cell.SetText((uint)eApplyList.Name, teammate.name.ToString());
						cell.SetText((uint)eApplyList.ID, teammate.roleId);
						cell.SetIconTexture(AttributeFormatter.ProfessionIcons[teammate.proType]);
						cell.Data = ac;
						Game.UI.UICommon.IXUIButton see = (cell.GetUIObject(StringTable.SeeButtonName()) as Game.UI.UICommon.IXUIButton);
						if (see != null)
						{
							see.RegisterClickEventHandler((Game.UI.UICommon.IXUIButton btn) =>
							{
								return this.see_OnClickHandle(btn);
							});
						}
					}
					
				}
			}
		}
	}

	public override void RegisterEvent()
	{
		behaviour.m_Button_Close.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnClick_Button_Close));
		behaviour.m_List_ApplyList.RegisterListOnClickEventHandler(new Game.UI.UICommon.ListOnClickEventHandler(this.OnClick_List_ApplyList));
	}
	
	private bool OnClick_Button_Close(IXUIButton sender)
	{

		SetVisible(false);
		return true;
	}
	/// <summary>
	/// Accepts the clicked entry: applications by the applicant's roleId, invitations by captainId.
	/// </summary>
	private bool OnClick_List_ApplyList(IXUIListItem sender)
	{
		if (sender == null) return true;

			
		// Set before the reply is sent, so the refresh that follows can hide the dialog once
		// nothing is left.
		m_bWindowsClosed = true;

		if (sender.Data is TeamApplication)
		{
			TeamApplication ac = sender.Data as TeamApplication;
			
			TeamService.GetInstance().RetTeamWarReqAck(ac.roleId, true);
		}
		else if(sender.Data is TeamInvitation)
		{
			TeamInvitation ac = sender.Data as TeamInvitation;
	
			TeamService.GetInstance().RetJoinTeamReqAck(ac.captainId, true);
		}
		
		return true;
	}

	private bool see_OnClickHandle(IXUIButton btn)
	{
		if (btn == null) return true;

		// The "see" button sits inside a list item, whose Data identifies the player to show.
		Game.UI.UICommon.IXUIListItem item = btn.parent as Game.UI.UICommon.IXUIListItem;

		if (item == null) return true;

		if (item.Data is TeamApplication)
		{
			TeamApplication ac = item.Data as TeamApplication;
			DlgSeePlayer.singleton.SetRoleID(ac.roleId);
		}
		else if (item.Data is TeamInvitation)
		{
			TeamInvitation ac = item.Data as TeamInvitation;
			DlgSeePlayer.singleton.SetRoleID(ac.captainId);
		}
		
		return true;
	}

	/// <summary>
	/// Stays false until a row is clicked.
	/// </summary>
	bool m_bWindowsClosed = false;
}
}
