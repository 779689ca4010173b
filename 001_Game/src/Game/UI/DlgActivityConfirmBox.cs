/*
 * Shows a confirmation dialog in one of two modes, chosen by which show method ran last: an
 * activity mode that reads the activity table and sends a dungeon entry request, or a reward mode
 * that only displays text and closes. ShowInfo or ShowActivityAward stores the data and mode flag,
 * and OnShow and the click handlers read them. Team state from Team.Instnace decides the team
 * button's caption, who may start, and which entry message is sent.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;
using Game.Logic;

namespace Game.UI
{
	public class DlgActivityConfirmBox : DlgBase<DlgActivityConfirmBox, DlgActivityConfirmBoxBehaviour>
	{
		public override string fileName { get { return "DlgActivityConfirmBox.UI"; } }
		/// <summary>
		/// Filled only by the team button when the player has no team, with the dungeon data whose
		/// chapter, SelectUIID and Mode were sent to the world team search.
		/// </summary>
		public DataEctype         m_DataEctype;
		public override void Init()
		{
		}
		public override void Reset()
		{
		}
		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Challenge.RegisterClickEventHandler(OnClickButtonChallenge);
			uiBehaviour.m_Button_Team.RegisterClickEventHandler(OnClickButtonTeam);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
			// The Solo button shares the Challenge handler, so in reward mode it acts as an OK
			// button that just closes the dialog.
			uiBehaviour.m_Button_Solo.RegisterClickEventHandler(OnClickButtonChallenge);
		}

		ClientActivityInfo      m_ActivityInfo;
		DataActivityreward      m_DataActivityreward;
		/// <summary>
		/// Chooses which of the two data fields is used; the field for the other mode keeps its
		/// stale value and is never read.
		/// </summary>
		bool                    m_bActivityAward;

		protected override void OnShow()
		{
			if(m_bActivityAward)
			{
				// Only the first space-separated word becomes the title; for example, "Daily
				// Chest" is shown as "Daily".
				string[] sArray = m_DataActivityreward.Name.Split(' ');
				uiBehaviour.m_Label_Title.SetText(sArray[0]);
				uiBehaviour.m_Label_Content.SetText(m_DataActivityreward.IntroText);
				uiBehaviour.m_Button_Solo.SetCaption(LocalString.Instance.Get("ActivityAward_Button_OK"));
				uiBehaviour.m_Label_Solo.SetText(LocalString.Instance.Get("ActivityAward_Button_OK"));
				uiBehaviour.m_Group_Button1.gameObject.SetActive(true);
				uiBehaviour.m_Group_Button2.gameObject.SetActive(false);
				return;
			}

			// Refreshes the team button caption on every show, since team changes made while the
			// dialog was hidden are ignored.
			NotifyTeamChanged();
			uiBehaviour.m_Label_Solo.SetText(LocalString.Instance.Get("Activity_Button_Challenge"));

			// If the lookup fails, the title, content and button groups keep whatever the previous
			// show left.
			DataActivitylist       tDataActivitylist = Activity.Instance.GetActivity((int)m_ActivityInfo.m_dwCatergory, (int)m_ActivityInfo.m_dwID);
			if(tDataActivitylist != null)
			{
				uiBehaviour.m_Label_Title.SetText(tDataActivitylist.Name);
				uiBehaviour.m_Label_Content.SetText(tDataActivitylist.IntroText);

				if(tDataActivitylist.CanTeam > 0)
				{
					uiBehaviour.m_Group_Button1.gameObject.SetActive(false);
					uiBehaviour.m_Group_Button2.gameObject.SetActive(true);
				}
				else
				{
					uiBehaviour.m_Group_Button1.gameObject.SetActive(true);
					uiBehaviour.m_Group_Button2.gameObject.SetActive(false);
				}
			}
		}

		public void ShowInfo(ClientActivityInfo activityInfo)
		{
			if(activityInfo == null)
			{
				return;
			}
			m_bActivityAward        = false;
			m_ActivityInfo          = activityInfo;
			this.SetVisible(true);
		}
		public void ShowActivityAward(DataActivityreward dataActivityreward)
		{
			if(dataActivityreward == null)
			{
				return;
			}
			m_bActivityAward  = true;
			m_DataActivityreward = dataActivityreward;
			this.SetVisible(true);
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			SetVisible(false);
			return true;
		}
		public bool OnClickButtonChallenge(IXUIButton iXUIButton)
		{
			if(m_bActivityAward)
			{
				SetVisible(false);
				return true;
			}
			
			// A player with no team passes this check; only a team member who is not the leader is
			// refused.
			if(Team.Instnace.InTeam && !Team.Instnace.IsRoleLeader)
			{
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Activity_NotTeamLeader"));
				return true;
			}

			// The timestamp is taken only after the leader check, so refused clicks do not restart
			// the window; with a last click at 10.2 s, a click at 10.5 s gives 0.3 < 0.5 and is
			// dropped.
			if(Time.time-m_fLastClickTime<0.5f)return true;
			m_fLastClickTime        = Time.time;

			DataActivitylist       tDataActivitylist = Activity.Instance.GetActivity((int)m_ActivityInfo.m_dwCatergory, (int)m_ActivityInfo.m_dwID);
			if(tDataActivitylist == null)
			{
				return true;
			}

			// Solo-only activities refuse entry while the player is in any team.
			if(tDataActivitylist.CanTeam==0 && Team.Instnace.InTeam)
			{
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Activity_InTeam_CantEnter"));
				return true;
			}

			DataEctype            tDataEctype = DataEctypeManager.Instance.GetDataByEctypeID(tDataActivitylist.EctypeID);
			if(tDataActivitylist != null && tDataEctype != null)
			{
				Ectype.Instance.SetEctypeID(tDataActivitylist.EctypeID);
				// A full team sends the team entry; a partial team or a player with no team gets
				// the single entry only when UseNewMode is set, otherwise the team entry.
				if(Team.Instnace.Full)
				{
					Ectype.Instance.m_bSingleEctype = false;
					PtcC2GReq_EnterEctype        reqPtc = new PtcC2GReq_EnterEctype();
					reqPtc.m_wEctypeID        = (ushort)(tDataActivitylist.EctypeID);
					Client.Instance.Network.Send(reqPtc);
				}
				else if(tDataEctype.UseNewMode)	// Solo
				{
					Ectype.Instance.m_bSingleEctype = true;
					PtcC2GReq_EnterSingleEctype   reqPtc = new PtcC2GReq_EnterSingleEctype();
					reqPtc.m_wEctypeID        = (ushort)(tDataActivitylist.EctypeID);
					Client.Instance.Network.Send(reqPtc);
				}
				else
				{
					Ectype.Instance.m_bSingleEctype = false;
					PtcC2GReq_EnterEctype        reqPtc = new PtcC2GReq_EnterEctype();
					reqPtc.m_wEctypeID        = (ushort)(tDataActivitylist.EctypeID);
					Client.Instance.Network.Send(reqPtc);
				}
			}
			return true;
		}
		public bool OnClickButtonTeam(IXUIButton iXUIButton)
		{
			if(Team.Instnace.InTeam)
			{
				DlgParty.singleton.SetVisible(false);
				DlgPartyInfo.singleton.SetVisible(true);
			}
			else
			{
				// With no team, a world team search is requested for this activity's dungeon.
				DataActivitylist       tDataActivitylist = Activity.Instance.GetActivity((int)m_ActivityInfo.m_dwCatergory, (int)m_ActivityInfo.m_dwID);
				if(tDataActivitylist != null)
				{
					DataEctype            tDataEctype = DataEctypeManager.Instance.GetDataByEctypeID(tDataActivitylist.EctypeID);
					if(tDataEctype != null)
					{
						DlgParty.singleton.m_InEctypeShortCut = false;
						m_DataEctype    = tDataEctype;
						Team.Instnace.ReFreshWorldTeam(tDataEctype.Chapter, tDataEctype.SelectUIID, tDataEctype.Mode);
					}
				}
			}
			return true;
		}
		public void NotifyTeamChanged()
		{
			// Does nothing while hidden or not yet prepared, so the caption is only correct once
			// OnShow calls this again.
			if(IsVisible() && Prepared)
			{
				if(Team.Instnace.InTeam)
				{
					uiBehaviour.m_Button_Team.SetCaption(LocalString.Instance.Get("Activity_Button_ViewTeam"));
				}
				else
				{
					uiBehaviour.m_Button_Team.SetCaption(LocalString.Instance.Get("Activity_Button_FastTeam"));
				}
			}
		}

		/// <summary>
		/// Starts at zero, so a first click is accepted once Time.time reaches 0.5 seconds.
		/// </summary>
		float m_fLastClickTime = 0f;
	}
}
