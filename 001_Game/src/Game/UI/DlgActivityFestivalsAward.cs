/*
 * The festival activity's award panel, opened from DlgActivityFestivals: one row per box of the
 * reward table (its item and the points it costs), whose exchange button asks for the box
 * (ExchangeFestivalBox). Closed by its close button or when FestivalActivity clears its UI.
 */
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
	public class DlgActivityFestivalsAward : DlgBase<DlgActivityFestivalsAward, DlgActivityFestivalsAwardBehaviour>
	{
		public override string fileName { get { return "dlgactivityfestivalsaward.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Achievement_List.Clear();
			foreach (DataLuagenericreward data in DataLuagenericrewardManager.Instance.DataList)
			{
				IXUIListItem row = uiBehaviour.m_Achievement_List.AddListItem();
				Item item = ItemManager.Instance.GetItem(data.RewardItem);
				if (row == null || item == null)
				{
					continue;
				}
				row.Data = data;
				row.SetIconTexture(item.Base.IconFile);
				row.SetText("Label_Name", Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(item));
				row.SetText("Label_Point", string.Format(LocalString.Instance.Get("FestivalActivity_IntegralInfo"), data.NeedIntegral));
				IXUIButton button = row.GetUIObject("Button_Exchange") as IXUIButton;
				if (button != null)
				{
					button.RegisterClickEventHandler(OnExchangeClick);
				}
			}
		}

		private bool OnExchangeClick(IXUIButton button)
		{
			IXUIListItem row = button.parent as IXUIListItem;
			DataLuagenericreward data = row == null ? null : row.Data as DataLuagenericreward;
			if (data != null)
			{
				PtcC2GReq_ExchangeFestivalBox msg = new PtcC2GReq_ExchangeFestivalBox();
				msg.m_dwRewardID = (uint)data.RewardItem;
				Client.Instance.Network.Send(msg);
			}
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
