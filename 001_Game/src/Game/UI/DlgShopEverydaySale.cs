// The daily special offer: the one commodity SimpleLogics holds for today, the time left until it changes, and its buy button.
using UnityEngine;
using Game.UI.UICommon;
using Game.Msg;

namespace Game.UI
{
	public class DlgShopEverydaySale : DlgBase<DlgShopEverydaySale, DlgShopEverydaySaleBehaviour>
	{
		private float m_NextTimeRefresh;

		public override string fileName { get { return "DlgShopEverydaySale.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Buy.RegisterClickEventHandler(OnBuyClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		// Looking at the offer clears its tip; the offer itself is asked for again.
		protected override void OnShow()
		{
			SimpleLogics.Instance.CheckedDailyCommodity();
			SimpleLogics.Instance.ReqDailyCommodity();
			Refresh();
		}

		protected override void OnRefresh()
		{
			STDayCommodity commodity = SimpleLogics.Instance.DailyCommodity;
			DataItem item = (commodity != null) ? DataItemManager.Instance.GetDataByID((int)commodity.m_uiItemID) : null;
			uiBehaviour.m_Label_Name.SetText(item != null ? item.ItemName : string.Empty);
			if (item != null)
			{
				uiBehaviour.m_Texture_Icon.SetTexture(item.IconFile);
			}
			uiBehaviour.m_Button_Buy.SetVisible(commodity != null && commodity.m_bIsCanBuy);
			uiBehaviour.m_Label_Time.SetText(SimpleLogics.Instance.GetDailyRemainTime());
		}

		public override void Update()
		{
			if (Time.time >= m_NextTimeRefresh)
			{
				m_NextTimeRefresh = Time.time + 1f;
				uiBehaviour.m_Label_Time.SetText(SimpleLogics.Instance.GetDailyRemainTime());
			}
		}

		private bool OnBuyClick(IXUIButton btn)
		{
			STDayCommodity commodity = SimpleLogics.Instance.DailyCommodity;
			if (commodity != null && commodity.m_bIsCanBuy)
			{
				SimpleLogics.Instance.ReqBuyDailyCommodity();
			}
			return true;
		}

		private bool OnCloseClick(IXUIButton btn)
		{
			SetVisible(false);
			return true;
		}
	}
}
