/*
 * Runs a prize wheel dialog. Selecting a page tab sets the wheel type, and OnClickPageList fills
 * the eight outer award cells from the roulette data table for the player's level. OnClickGoOn
 * then sends a spin request. On a successful reply, OnMsgServerRoulette records the target cell
 * and sets StartRotate. Update then moves the highlight around the ring until the spin time has
 * passed and the highlight sits on the target, and ShowRouletteResult draws the prize in the
 * centre cell and plays an effect. While StartRotate is true, closing, spinning again and
 * switching tabs are blocked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DataTable;
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;

namespace Game.UI
{
	public class DlgTurnTable : DlgBase<DlgTurnTable, DlgTurnTableBehaviour>
	{
		/// <summary>
		/// Extra message shown with the prize when the result appears. OnShow and closing reset it
		/// to empty, and an empty value adds no message.
		/// </summary>
		public string m_SystemInfo = string.Empty;
		/// <summary>
		/// Wheels the server reported, replaced wholesale by OnMsgServerResRouletteList and laid
		/// out as page tabs by JudgeCheckPageShow.
		/// </summary>
		List<client.protocol.RouletteListNode> m_RouletteList = new List<client.protocol.RouletteListNode>();
		private const int EffectId = 19019;
		/// <summary>
		/// Handle of the playing result effect, or -1 when none is tracked; StopEffect checks this
		/// before stopping anything.
		/// </summary>
		private int m_EffectIndex = -1;

		/// <summary>
		/// Current ring position of the highlight, which is an index into index[] rather than a
		/// grid cell.
		/// </summary>
		private int currIndex = 0;
		private float m_LastUpdateTime = 0;
		private float m_StartTime = 0;
		private bool m_bOpenRoulette = false;
		private bool m_bStartRotate = false;
		/// <summary>
		/// Ring order of the award list read as a 3x3 grid: the top row left to right, down the
		/// right side, the bottom row right to left, then up to cell 3. It skips centre cell 4,
		/// which holds the result. Ring position i shows the data row with Index i+1.
		/// </summary>
		int[] index = new int[] {0, 1, 2, 5, 8, 7, 6, 3};//Turn around
		private float m_EffectStartTime = 0.0f;
		/// <summary>
		/// Time of the last accepted spin click, used to drop repeat clicks within one second.
		/// </summary>
		float m_ClickGoOnTime = 0.0f;

		int m_CurrentType = (int)client.protocol.RouletteTypeDefine.RTE_FREE;
		private int m_RouletteType;
		/// <summary>
		/// Ring position the spin must stop on, zero-based; a server index of 3 becomes 2, which is
		/// grid cell 2.
		/// </summary>
		int m_TargetIndex;
		int m_TargetItemID;
		int m_TargetItemCount;
		public int ChargeRouletteNeedCount = 1000000;
		public int FreeRouletteNeedCount = 1;
		int m_FreeRouletteCount;
		int m_ChargeRouletteCount;
		public uint m_CurrServerTime;
	
		public override string fileName
		{
			get
			{
				return "DlgTurnTable.UI";
			}
		}
		
		public override void Init()
		{
			//Cache page switch
			currIndex = 0;
		}
		
		public override void Reset()
		{
		}
		
		public override void RegisterEvent()
		{
			uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnClickPageList);
			uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickGoOn);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
			uiBehaviour.m_Button.RegisterClickEventHandler(OnClickTopup);
			uiBehaviour.m_List_Award.RegisterListOnClickEventHandler(OnClickAwardList);
		}
		
		/// <summary>
		/// Each opening starts on the free wheel with no spin running and the tabs enabled.
		/// JudgeCheckPageShow then rebuilds the tabs and selects the first one, which refills the
		/// award cells.
		/// </summary>
		protected override void OnShow()
		{
			m_ClickGoOnTime = 0;
			m_CurrentType = (int)client.protocol.RouletteTypeDefine.RTE_FREE;

			StartRotate = false;
			m_LastUpdateTime = Time.time;
			m_SystemInfo = string.Empty;
			EnableChangePage(true);
			JudgeCheckPageShow();

			//Reset middle award item
			IXUIListItem item = uiBehaviour.m_List_Award.GetItemByIndex(4);
			item.Clear();
			item.SetText("Label_Award",LocalString.Instance.Get("Roulette_MiddleAward_Text"));

			// Set the number list
			SetRouletteCount();
		}
		
		public override void Update()
		{
			if (IsVisible() == false || Prepared == false)
			{
				return;
			}
			
			// While spinning, the highlight advances one ring position every RouletteSingleTime
			// seconds, wrapping from 7 back to 0. It stops only once RouletteTotalTime has passed
			// and the highlight is on the target, so it can run up to one extra lap. For example,
			// with a target of 5 reached at 2.9 s and a total of 3 s, it goes round again to 5.
			if (StartRotate && Time.time - m_LastUpdateTime >= GameConfig.Instance.RouletteSingleTime)
			{
				m_LastUpdateTime = Time.time;
				currIndex++;
				if (currIndex >= index.Length)
				{
					currIndex = 0;
				}
				uiBehaviour.m_List_Award.SetSelectedIndex(index[currIndex]);
				if (Time.time - m_StartTime >= GameConfig.Instance.RouletteTotalTime && currIndex == m_TargetIndex)
				{
					StartRotate = false;
					ShowRouletteResult();
				}
			}

			// Ends the result effect after its lifetime. When idle this runs every frame, but
			// StopEffect does nothing while m_EffectIndex is -1.
			if (Time.time - m_EffectStartTime > GameConfig.Instance.RouletteEffectLife)
			{
				StopEffect();
			}

		}
		public bool OnClickGoOn(IXUIButton iXUIButton)
		{
			// Refuses a spin while the highlight moves or within half a second after the result
			// effect started.
			if(StartRotate || Time.time - m_EffectStartTime < 0.5f)
			{
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_IsRotating"));
				return true;
			}

			//Prevent repeated clicks before the server responds
			if(Time.time - m_ClickGoOnTime < 1.0f)
			{
				return true;
			}
			m_ClickGoOnTime = Time.time;

			// The selected tab's DataType holds the wheel type set in JudgeCheckPageShow, and that
			// type is what the request carries.
			IXUIListItem item = uiBehaviour.m_List_CheckPage.GetSelectedItem();
			if (item != null)
			{
				ClearAwardResult();
				SendMsgRoulette(item.DataType);
			}
			else
			{
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_Select_Type_First"));
			}
			return true;
		}

		public bool OnClickPageList(IXUIListItem iXUIListItem)
		{
			if (iXUIListItem == null)
			{
				return false;
			}
			int type = iXUIListItem.DataType;
			int times = 0;
			// Switching to another wheel type clears the previous result and refreshes the count
			// label; reselecting the same tab only refills the cells.
			if (type != m_CurrentType)
			{
				m_CurrentType = type;
				ClearAwardResult();
				// Set the number list
				SetRouletteCount();
			}
			// Fills the eight ring cells with the rows matching this wheel type, ring position and
			// the player's level. times ends as the NeedTimes of the last row found and feeds the
			// requirement label.
			for (int i = 0; i < index.Length; i++)
			{
				IXUIListItem item = uiBehaviour.m_List_Award.GetItemByIndex(index[i]);
				DataRoulette data = GetRouletteInfo(type, i + 1);
				if (data != null)
				{
					item.SetIconTexture(data.IconFile);
					item.SetText("Label_Award", data.Name);
					item.Data = data;
					// Marks the cell as a roulette entry; OnClickAwardList reads the stored
					// DataRoulette to show its tip.
					item.DataType = (int)ItemTipsDataType.ITEM_TYPE_ROULETTE;
					times = data.NeedTimes;
				}
			}
			if (m_CurrentType == (int)client.protocol.RouletteTypeDefine.RTE_FREE)
			{
				uiBehaviour.m_Label_Title2.SetText(string.Format(LocalString.Instance.Get("Roulette_Need_Times1"), times));
				uiBehaviour.m_Label_Title3.SetText(LocalString.Instance.Get("Roulette_Free_ShowInfo"));
			}
			else
			{
				uiBehaviour.m_Label_Title2.SetText(string.Format(LocalString.Instance.Get("Roulette_Need_Times2"), times));
				uiBehaviour.m_Label_Title3.SetText(LocalString.Instance.Get("Roulette_GoldChargeTo_PayCount"));
			}

			return true;
		}

		public void ClearAwardResult()
		{
			uiBehaviour.m_List_Award.SetSelectedIndex(-1);
			IXUIListItem item = uiBehaviour.m_List_Award.GetItemByIndex(4);
			if (item != null)
			{
				item.Clear();
				item.SetText("Label_Award", LocalString.Instance.Get("Roulette_MiddleAward_Text"));
			}
			StopEffect();
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			if (StartRotate)
			{
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_IsRotating"));
				return true;
			}

			StopEffect();

			m_SystemInfo = string.Empty;
			SetVisible(false);
			return true;
		}

		/// <summary>
		/// Returns the first row in table order whose type and one-based index match and whose
		/// inclusive level range contains the player's level, or null when none does.
		/// </summary>
		public DataRoulette GetRouletteInfo(int type, int index)
		{
			foreach (DataRoulette data in DataRouletteManager.Instance.DataList)
			{
				if (data.Type == type &&
					data.Index == index &&
					PlayerRole.Instance.Level >= data.MinLv &&
					PlayerRole.Instance.Level <= data.MaxLv)
				{
					return data;
				}
			}
			return null;
		}

		/// <summary>
		/// Setting this also disables the wheel tabs while spinning and enables them again when it
		/// stops.
		/// </summary>
		private bool StartRotate
		{
			get { return m_bStartRotate; }
			set 
            {
                m_bStartRotate = value;
				EnableChangePage(!m_bStartRotate);
            }
		}

		/// <summary>
		/// Setting a count refreshes the label at once if the dialog is shown; otherwise OnShow
		/// shows it later.
		/// </summary>
		public int FreeRouletteCount
		{
			get { return m_FreeRouletteCount; }
			set 
			{ 
				m_FreeRouletteCount = value; 
				SetRouletteCount();
			}
		}
		public int ChargeRouletteCount
		{
			get { return m_ChargeRouletteCount; }
			set 
			{ 
				m_ChargeRouletteCount = value; 
				SetRouletteCount();
			}
		}

		/// <summary>
		/// Shows the free or paid count depending on the selected wheel type, and does nothing
		/// while the dialog is hidden or not prepared.
		/// </summary>
		public void SetRouletteCount()
		{
			if (IsVisible() == false || Prepared == false)
			{
				return;
			}

			if (m_CurrentType == (int)client.protocol.RouletteTypeDefine.RTE_FREE)
			{
				uiBehaviour.m_Label_Title1.SetText(string.Format(LocalString.Instance.Get("Roulette_Free_Count"), FreeRouletteCount));
			}
			else
			{
				uiBehaviour.m_Label_Title1.SetText(string.Format(LocalString.Instance.Get("Roulette_Pay_Count"), ChargeRouletteCount));
			}
		}

		public void SendMsgRoulette(int type)
		{
			client.protocol.PtcC2GReq_Roulette roulette = new client.protocol.PtcC2GReq_Roulette();
			roulette.m_btroulettetype = (byte)type;
			Client.Instance.Network.Send(roulette);
		}

		/// <summary>
		/// A result of 0 starts the spin. The server's one-based slot index becomes the zero-based
		/// target ring position. The highlight restarts at ring position 0 (grid cell 0), with both
		/// timers reset so Update counts the full spin time from here. Any other result only shows
		/// a message.
		/// </summary>
		public void OnMsgServerRoulette(client.protocol.PtcG2CRes_Roulette msg)
		{
			switch (msg.m_dwresult)
			{
				case 0:
					m_RouletteType = msg.m_btroulettetype;
					m_TargetIndex = msg.m_btindex - 1;
					m_TargetItemID = (int)msg.m_dwitemID;
					m_TargetItemCount = msg.m_wnum;
					uiBehaviour.m_List_Award.SetSelectedIndex(0);
					currIndex = 0;
					m_StartTime = Time.time;
					m_LastUpdateTime = Time.time;
					StartRotate = true;
					break;
				case (int)client.protocol.TipsID.TIPS_INVALID_FREE_TIMES:
					DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_No_Enough_Free_Count"));
					break;
				case (int)client.protocol.TipsID.TIPS_INVALID_CHARGE_TIMES:
					DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_No_Enough_Charge_Count"));
					break;
				case (int)client.protocol.TipsID.TIPS_ROULETTE_MISSING:
					DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_NotOpen"));
					break;
				default:
					DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					break;
			}
		}

		public void SendMsgReqRouletteList(bool bOpen)
		{
		}

		/// <summary>
		/// Need counts restart at int.MaxValue and take the smallest NeedTimes over the listed
		/// wheels of each kind, so a kind with no listed wheel stays at int.MaxValue. Every
		/// non-free ID counts toward the paid minimum.
		/// </summary>
		public void OnMsgServerResRouletteList(client.protocol.PtcG2CRes_RouletteList msg)
		{
			m_RouletteList.Clear();
			ChargeRouletteNeedCount = int.MaxValue;
			FreeRouletteNeedCount = int.MaxValue;
				for (int i = 0; i < msg.m_oVecRouletteList.Count; i++)
				{
					m_RouletteList.Add(msg.m_oVecRouletteList[i]);
					int type = msg.m_oVecRouletteList[i].m_btID;
					DataRoulette Data = DataRouletteManager.Instance.GetDataByType(type);
					if (Data != null)
					{
						if (type == (int)client.protocol.RouletteTypeDefine.RTE_FREE)
						{
							FreeRouletteNeedCount = Mathf.Min(Data.NeedTimes, FreeRouletteNeedCount);
						}
						else
						{
							ChargeRouletteNeedCount = Mathf.Min(Data.NeedTimes, ChargeRouletteNeedCount);
						}
					}
				}
			if (m_bOpenRoulette)
			{
				SetVisible(true);
			}
		}

		/// <summary>
		/// Draws the prize in centre cell 4. For the two currency prize types, the centre copies
		/// the data row of the highlighted cell and takes its quality from the matching currency
		/// item. For other types it looks up the item ID sent by the server.
		/// </summary>
		public void ShowRouletteResult()
		{
			IXUIListItem item = uiBehaviour.m_List_Award.GetItemByIndex(4);
			if (m_RouletteType == (int)client.protocol.RoulettePrizeTypeDefine.RPT_ZUANSHI
				|| m_RouletteType == (int)client.protocol.RoulettePrizeTypeDefine.RPT_JIANGHUN
				)
			{
				//The diamonds or Jianghun
				IXUIListItem selitem = uiBehaviour.m_List_Award.GetSelectedItem();
				DataRoulette data = selitem.Data as DataRoulette;
				if (data != null)
				{
					item.SetIconTexture(data.IconFile);
					item.SetText("Label_Award", data.Name);
					item.Data = data;
					Item Diamond = null;
					if (m_RouletteType == (int)client.protocol.RoulettePrizeTypeDefine.RPT_ZUANSHI)
					{
						Diamond = ItemManager.Instance.GetItem(Define.DiamondItemID);
					}
					else if (m_RouletteType == (int)client.protocol.RoulettePrizeTypeDefine.RPT_JIANGHUN)
					{
						Diamond = ItemManager.Instance.GetItem(Define.PKPointItemID);
					}
					if (Diamond != null)
					{
						item.SetQuality(Diamond.Base.Quality);
					}
				}
			}
			else
			{
				//item
				Item targetItem = ItemManager.Instance.GetItem(m_TargetItemID);
				if (targetItem != null)
				{
					item.SetIconTexture(targetItem.Base.IconFile);
					item.SetQuality(targetItem.Base.Quality);
					// Fragments show only the item name; other items append the count, so a count
					// of 5 shows as NameX5.
					if (m_RouletteType == (int)client.protocol.RoulettePrizeTypeDefine.RPT_DAOJU_SUIPIAN)
					{
						item.SetText("Label_Award", targetItem.Base.ItemName);
					}
					else
					{
						item.SetText("Label_Award", string.Format("{0}X{1}", targetItem.Base.ItemName, m_TargetItemCount));
					}
				}
			}

			if (!string.IsNullOrEmpty(m_SystemInfo))
			{
				DlgFlyText.singleton.AddSystemInfo(m_SystemInfo);
			}

			//Hint sent to mail
			DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Roulette_Award_SendByMail"));

			//Display Effects
			PlayEffect();

		}
		/// <summary>
		/// Shows the name and tip of a cell holding a DataRoulette; cells without one show nothing.
		/// </summary>
		public bool OnClickAwardList(IXUIListItem listItem)
		{
			DataRoulette data = listItem.Data as DataRoulette;
			if (data != null)
			{
                DlgTurnTableTip.singleton.ShowTip(data.Name, data.Tip);
			}
			return true;
		}

		/// <summary>
		/// Opens the top-up window. This dialog then stops its result effect and hides, except
		/// while the wheel spins: closing is blocked then, so it stays open and shows the result.
		/// </summary>
		public bool OnClickTopup(IXUIButton iXUIButton)
		{
            //Open recharge window
            DlgTopUp.singleton.ShowCharge();
			if (!StartRotate)
			{
				StopEffect();
				SetVisible(false);
			}
			return true;
		}

		public void EnableChangePage(bool bEnable)
		{
			for(int i=0;i< uiBehaviour.m_List_CheckPage.Count;++i)
			{
				IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(i);
				item.SetEnable(bEnable);
			}
		}

		public bool CanUse()
		{
			return false;
		}

		/// <summary>
		/// Stops any earlier effect first so only one handle is tracked. It then attaches the
		/// effect to the centre cell for RouletteEffectLife seconds and records the start time used
		/// by Update and OnClickGoOn.
		/// </summary>
		public void PlayEffect()
		{
			StopEffect();
			m_EffectIndex = EffectManager.Instance.PlayEffect(EffectId, uiBehaviour.m_List_Award.GetItemByIndex(4).gameObject.transform, GameConfig.Instance.RouletteEffectLife, 1.0f);
			m_EffectStartTime = Time.time;
		}

		public void StopEffect()
		{
			if (m_EffectIndex != -1)
			{
				EffectManager.Instance.StopEffect(m_EffectIndex);
				m_EffectIndex = -1;
			}
		}
		/// <summary>
		/// Determine when the roulette page which need to show
		/// </summary>
		public void JudgeCheckPageShow()
		{
			// Tab i shows wheel i of the server list; its label key is built from the wheel ID,
			// and its DataType holds that ID.
			int index = 0;
			for (int i = 0; i < m_RouletteList.Count; i++)
			{
				client.protocol.RouletteListNode node = m_RouletteList[i];

				IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(index);
				item.gameObject.SetActive(true);

				item.SetText("Label", LocalString.Instance.Get(string.Format("Roulette_CheckPage{0}", m_RouletteList[i].m_btID)));
				item.DataType = m_RouletteList[i].m_btID;

				string strLimit = string.Empty;
				// The date limit is shown only when each time string splits on '_' into two parts
				// and the first part splits on '-' into three fields; the second and third fields
				// are displayed. Any other shape shows the unlimited text, and non-numeric fields
				// make Convert.ToInt32 throw FormatException.
				string beginTime = Define.GetStringFromOctets(node.m_strBeginTime);
				string endTime = Define.GetStringFromOctets(node.m_strEndTime);
				string[] beginDate = beginTime.Split('_');
				string[] endDate = endTime.Split('_');
				if (beginDate.Length == 2 && endDate.Length == 2)
				{
					string[] time1 = beginDate[0].Split('-');
					string[] time2 = endDate[0].Split('-');
					if (time1.Length == 3 && time2.Length == 3)
					{
						strLimit = string.Format(LocalString.Instance.Get("Roulette_DateLimit"), Convert.ToInt32(time1[1]), Convert.ToInt32(time1[2]), Convert.ToInt32(time2[1]), Convert.ToInt32(time2[2]));
					}
				}
				if (string.IsNullOrEmpty(strLimit))
				{
					strLimit = LocalString.Instance.Get("Roulette_DateUnlimit");
				}
				item.SetText("LabelLimit", strLimit);

				++index;
			}
			// Hides tabs beyond the server list, then selects the first tab and calls
			// OnClickPageList directly so the award cells match it.
			for (int i = index; i < uiBehaviour.m_List_CheckPage.Count; i++)
			{
				IXUIListItem item = uiBehaviour.m_List_CheckPage.GetItemByIndex(i);
				item.gameObject.SetActive(false);
			}
			uiBehaviour.m_List_CheckPage.SetSelectedIndex(0);
			OnClickPageList(uiBehaviour.m_List_CheckPage.GetSelectedItem());
		}
	}
}
