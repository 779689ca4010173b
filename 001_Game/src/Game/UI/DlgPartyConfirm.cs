/*
 * Shows the oldest pending party invitation from Team.Instnace.m_InvateTeamInfo and lets the
 * player join, refuse or dismiss it. OnShow reads the head entry of that queue for the inviter's
 * level, name and target stage. Each button handler works on that same head entry and then removes
 * it, so the next invitation moves to index 0. Join and refuse send a protocol message naming the
 * team, while close drops the invitation without telling the server.
 */
#region Imports

using System;
using Engine;
using Game.Logic;
using client.protocol;
using Game.UI;
using UnityEngine;
using Game.Data;
using Game.UI.UICommon;
using Game;

#endregion

namespace Game.UI
{
    /// <summary>
    /// 组队界面
    /// </summary>
    public class DlgPartyConfirm : DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>
    {      
        public override string fileName
        {
            get { return "DlgPartyConfirm.UI"; }
        }

        public override void Init()
        {
        }
        
        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_CreateJoin.RegisterClickEventHandler(OnClickJoinTeam);
			uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickRefuse);
        }
        
		protected override void OnShow()
		{
            // An empty queue returns at once and leaves the labels as they were last set.
            if (Team.Instnace.m_InvateTeamInfo.Count <= 0)
                return;

            Team.StrInvateJoinTeam teaminfo = Team.Instnace.m_InvateTeamInfo[0];
			uiBehaviour.m_Label_LevelName.SetText(string.Format("LV {0}     {1}",teaminfo.level,teaminfo.strname));
            uiBehaviour.m_Label_Room.SetVisible(true);
            uiBehaviour.m_Label_Difficulty.SetVisible(true);

            // StageIndex 0 marks an invitation with no chosen stage, so room and difficulty both
            // show the same localized text.
            if (teaminfo.StageIndex == 0)
            {
                uiBehaviour.m_Label_Room.SetText(LocalString.Instance.Get("LocalName_TeamSearch_Free"));
                uiBehaviour.m_Label_Difficulty.SetText(LocalString.Instance.Get("LocalName_TeamSearch_Free"));
                return;
            }

            // Chapter, stage and difficulty indexes together select one row; when no row matches,
            // both labels are hidden rather than left showing older text.
            DataTeamselecttarget targetData = TeamSelectTargetManager.Instance.GetTeamSelectTarget(
                teaminfo.ChapterIndex, teaminfo.StageIndex, teaminfo.DiffIndex);
            if (targetData == null)
            {
                uiBehaviour.m_Label_Room.SetVisible(false);
                uiBehaviour.m_Label_Difficulty.SetVisible(false);
                return;
            }

            uiBehaviour.m_Label_Room.SetText(targetData.StageName);
            uiBehaviour.m_Label_Difficulty.SetText(targetData.DiffName);
		}

		public bool OnClickJoinTeam(IXUIButton iXUIButton)
		{
            if (Team.Instnace.m_InvateTeamInfo.Count <= 0)
                return true;

            Team.StrInvateJoinTeam teaminfo = Team.Instnace.m_InvateTeamInfo[0];
            PtcC2GReq_ApplyAddTeam m_ptc = new PtcC2GReq_ApplyAddTeam();
            m_ptc.m_wTeamID = teaminfo.TeamID;
            Client.Instance.Network.Send(m_ptc);
			// The invited team's chapter, stage and difficulty are copied into DlgPartySetting, so
			// that dialog holds the target of the team just applied to.
			DlgPartySetting.singleton.m_iChapterIndex = teaminfo.ChapterIndex;
			DlgPartySetting.singleton.m_iStageIndex = teaminfo.StageIndex;
			DlgPartySetting.singleton.m_iDiffIndex = teaminfo.DiffIndex;

            // Removal comes after the send and the copy, because both read teaminfo taken from
            // index 0.
            Team.Instnace.m_InvateTeamInfo.RemoveAt(0);

            // 检查小红点
            if(Team.Instnace.m_InvateTeamInfo.Count == 0)
                NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyTeamInvite);

			return true;
		}

		public bool OnClickRefuse(IXUIButton iXUIButton)
		{
			// The dialog hides even when the queue is empty, so refusing always closes it.
			this.SetVisible(false);
            if (Team.Instnace.m_InvateTeamInfo.Count <= 0)
                return true;

            PtcC2GReq_RefuseTeamInvite m_ptc = new PtcC2GReq_RefuseTeamInvite();
            m_ptc.m_dwteamID = Team.Instnace.m_InvateTeamInfo[0].TeamID;
			Client.Instance.Network.Send(m_ptc);

            Team.Instnace.m_InvateTeamInfo.RemoveAt(0);

            // 检查小红点
            if (Team.Instnace.m_InvateTeamInfo.Count == 0)
                NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyTeamInvite);

			return true;
		}

		public bool OnClickClose(IXUIButton iXUIButton)
		{
			this.SetVisible(false);
            if (Team.Instnace.m_InvateTeamInfo.Count <= 0)
                return true;

            // Unlike refuse, nothing is sent here; the invitation is only dropped from the local
            // queue.
            Team.Instnace.m_InvateTeamInfo.RemoveAt(0);

            // 检查小红点
            if (Team.Instnace.m_InvateTeamInfo.Count == 0)
                NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyTeamInvite);

			return true;
		}        
    }
}
