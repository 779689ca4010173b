/*
 * Shows the player's plunder record history in a list that grows as needed and hides rows past the
 * record count. Each row shows the enemy name, a win or defeat mark, how long ago the attack was,
 * the enemy server, and an award button that is disabled once the award is taken. Each row keeps
 * its PlunderRecord as Data, and the award click reads it back from the button's parent row to
 * request the reward.
 */
using client.protocol;
using Game.Data;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
	public class DlgPlunderLog : DlgBase<DlgPlunderLog, DlgPlunderLogBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "DlgPlunderLog.UI";
			}
		}

		public override void Init()
		{
		}

		public override void Reset()
		{
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
		}

		protected override void OnShow()
		{
			RefreshRecordList();
		}

		public void RefreshRecordList()
		{
			// Nothing is done while the dialog is hidden or unprepared, and OnShow calls this
			// again when it appears.
			if (IsVisible() && Prepared)
			{
				for (int i = 0; i < Logic.Plunder.Instance.m_PlunderInfo.m_oVecPlunderRecord.Count; i++)
				{
					IXUIListItem item = uiBehaviour.m_PlunderLog_List.GetItemByIndex(i);
					if (item == null)
					{
						// Rows are only added when the list is shorter than the record list and
						// are never removed. Any extra rows are hidden by the next loop.
						item = uiBehaviour.m_PlunderLog_List.AddListItem();
					}
					item.gameObject.SetActive(true);
					SetListItemInfo(item, Logic.Plunder.Instance.m_PlunderInfo.m_oVecPlunderRecord[i]);
				}
				for (int i = Logic.Plunder.Instance.m_PlunderInfo.m_oVecPlunderRecord.Count; i < uiBehaviour.m_PlunderLog_List.Count; i++)
				{
					IXUIListItem item = uiBehaviour.m_PlunderLog_List.GetItemByIndex(i);
					item.gameObject.SetActive(false);
				}
				// The empty-state marker is shown only when there are no records.
				uiBehaviour.m_NoPlunder.gameObject.SetActive(Logic.Plunder.Instance.m_PlunderInfo.m_oVecPlunderRecord.Count == 0);
			}
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			SetVisible(false);
			return true;
		}

		public void SetListItemInfo(IXUIListItem listItem, PlunderRecord info)
		{
			listItem.Data = info;
			listItem.SetText("Label_Name", Define.GetStringFromOctets(info.m_strEnemyName));
			IXUISprite winSprite = listItem.GetUIObject("Sprite_Win") as IXUISprite;
			IXUISprite defeatSprite = listItem.GetUIObject("Sprite_Defeat") as IXUISprite;
			if (winSprite != null)
			{
				// Any result above zero counts as a win, so exactly one of the two sprites is
				// active.
				winSprite.gameObject.SetActive(info.m_btResult>0);
			}
			if (defeatSprite != null)
			{
				defeatSprite.gameObject.SetActive(info.m_btResult <= 0);
			}
			uint curServerTime = Logic.Synchronization.Instance.GetServerTimeInSeconds();
			uint spanTime = 0;
			// An attack time at or after the server time gives a span of 0, which avoids an
			// unsigned wrap.
			if (curServerTime > info.m_dwAttackTime)
			{
				spanTime = curServerTime - info.m_dwAttackTime;
			}
			// Under an hour, the time is shown in minutes with a minimum of 1, so 30 s shows 1 and
			// 1800 s shows 30. From 3600 s it shows whole hours, so 7199 s shows 1.
			if (spanTime < 3600)
			{
				uint spanTimeMinutes = spanTime/60;
				if (spanTimeMinutes == 0)
				{
					spanTimeMinutes = 1;
				}
				listItem.SetText("Label_Time", string.Format(LocalString.Instance.Get("Plunder_LogInfo1"), spanTimeMinutes, Define.GetStringFromOctets(info.m_strPlunderName)));
			}
			else
			{
				listItem.SetText("Label_Time", string.Format(LocalString.Instance.Get("Plunder_LogInfo2"), spanTime / 3600, Define.GetStringFromOctets(info.m_strPlunderName)));
			}
			listItem.SetText("Label_Server", ServerConfig.Instance.GetServerNameFromZoneID((int)info.m_dwEnemyServerID));
			IXUIButton btnAward = listItem.GetUIObject("Button_Award") as IXUIButton;
			// A nonzero flag means the award was claimed, so the button is disabled and
			// relabelled.
			if (info.m_dwIsGetAward > 0)
			{
				if (btnAward != null)
				{
					btnAward.SetEnable(false);
					btnAward.SetCaption(LocalString.Instance.Get("Plunder_Button_AlreadyGetRecord"));
				}
			}
			else
			{
				if (btnAward != null)
				{
					btnAward.SetEnable(true);
					btnAward.SetCaption(LocalString.Instance.Get("Plunder_Button_GetRecordAward"));
					btnAward.RegisterClickEventHandler(OnClickButtonAward);
				}
			}
		}

		public bool OnClickButtonAward(IXUIButton iXUIButton)
		{
			// The button's parent must be the list row that holds the record, otherwise the click
			// does nothing.
			IXUIListItem listItem = iXUIButton.parent as IXUIListItem;
			if (listItem == null)
				return true;
			PlunderRecord info = listItem.Data as PlunderRecord;
			if (info == null)
				return true;
			// This sends the record's unique ID and the enemy ID. The button is not disabled here.
			Logic.Plunder.Instance.SendMsgReqGetRecordAward(info.m_qwUniqueID, info.m_dwEnemyID);
			return true;
		}
	}
}
