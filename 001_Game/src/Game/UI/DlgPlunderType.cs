/*
 * Lets the player choose a plunder raid in two steps: the first group picks gold or gem, which
 * swaps in that kind's group of three tier buttons. OnShow resets the dialog to the first group
 * and fills the six tier labels with each plunder table row's duration, using rows 0 to 2 for gold
 * and rows 3 to 5 for gem. A tier click stores the kind and the tier and opens a confirmation that
 * shows the explore point cost. The confirmation callback then reads those fields back to send the
 * create request, and it closes the dialog whether the player confirmed or not.
 */
using client.protocol;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPlunderType : DlgBase<DlgPlunderType, DlgPlunderTypeBehaviour>
	{
		/// <summary>
		/// The kind is 1 for gold and 2 for gem, and the tier is 1 to 3. Both are held between
		/// PlunderExplore and the confirmation callback.
		/// </summary>
		private int m_iPlunderType;
		private int m_iTreasureType;

		public override string fileName
		{
			get
			{
				return "DlgPlunderType.UI";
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
			uiBehaviour.m_Button_Type01.RegisterClickEventHandler(OnClickButtonGold);
			uiBehaviour.m_Button_Type02.RegisterClickEventHandler(OnClickButtonGem);
			uiBehaviour.m_Button_GoldType01.RegisterClickEventHandler(OnClickButtonGoldType1);
			uiBehaviour.m_Button_GoldType02.RegisterClickEventHandler(OnClickButtonGoldType2);
			uiBehaviour.m_Button_GoldType03.RegisterClickEventHandler(OnClickButtonGoldType3);
			uiBehaviour.m_Button_GemType01.RegisterClickEventHandler(OnClickButtonGemType1);
			uiBehaviour.m_Button_GemType02.RegisterClickEventHandler(OnClickButtonGemType2);
			uiBehaviour.m_Button_GemType03.RegisterClickEventHandler(OnClickButtonGemType3);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
		}

		protected override void OnShow()
		{
			// Only the kind group is active on each show, so the dialog always reopens at the
			// first step.
			uiBehaviour.m_Group_PlunderType.gameObject.SetActive(true);
			uiBehaviour.m_Group_GoldType.gameObject.SetActive(false);
			uiBehaviour.m_Group_GemType.gameObject.SetActive(false);
			// Table rows past the sixth are ignored, and if there are fewer rows, the later labels
			// keep their earlier text.
			for (int i = 0; i < DataPlunderManager.Instance.DataList.Count; i++)
			{
				int orverTime = DataPlunderManager.Instance.DataList[i].OverTime;
				string showText = string.Format(LocalString.Instance.Get("Plunder_ExploreCreate_TimeInfo"), orverTime);
				switch (i)
				{
					case 0:
						uiBehaviour.m_Label_GoldType01.SetText(showText);
						break;
					case 1:
						uiBehaviour.m_Label_GoldType02.SetText(showText);
						break;
					case 2:
						uiBehaviour.m_Label_GoldType03.SetText(showText);
						break;
					case 3:
						uiBehaviour.m_Label_GemType01.SetText(showText);
						break;
					case 4:
						uiBehaviour.m_Label_GemType02.SetText(showText);
						break;
					case 5:
						uiBehaviour.m_Label_GemType03.SetText(showText);
						break;
				}
			}
		}

		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			SetVisible(false);
			return true;
		}

		public bool OnClickButtonGold(IXUIButton iXUIButton)
		{
			uiBehaviour.m_Group_PlunderType.gameObject.SetActive(false);
			uiBehaviour.m_Group_GoldType.gameObject.SetActive(true);
			return true;
		}

		public bool OnClickButtonGem(IXUIButton iXUIButton)
		{
			uiBehaviour.m_Group_PlunderType.gameObject.SetActive(false);
			uiBehaviour.m_Group_GemType.gameObject.SetActive(true);
			return true;
		}

		public bool OnClickButtonGoldType1(IXUIButton iXUIButton)
		{
			PlunderExplore(1, 1);
			return true;
		}

		public bool OnClickButtonGoldType2(IXUIButton iXUIButton)
		{
			PlunderExplore(1, 2);
			SetVisible(false);
			return true;
		}

		public bool OnClickButtonGoldType3(IXUIButton iXUIButton)
		{
			PlunderExplore(1, 3);
			return true;
		}

		public bool OnClickButtonGemType1(IXUIButton iXUIButton)
		{
			PlunderExplore(2, 1);
			return true;
		}

		public bool OnClickButtonGemType2(IXUIButton iXUIButton)
		{
			PlunderExplore(2, 2);
			return true;
		}

		public bool OnClickButtonGemType3(IXUIButton iXUIButton)
		{
			PlunderExplore(2, 3);
			return true;
		}

		public void PlunderExplore(int plunderType, int treasureType)
		{
			m_iPlunderType = plunderType;
			m_iTreasureType = treasureType;
			// The handler passed here receives the player's answer to the cost confirmation.
			DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Plunder_Explore_Confirm"), Plunder.Instance.m_iExploreNeedPoint), PlunderExploreHandler);
		}

		/// <summary>
		/// Both answers close the dialog, but only OK sends the create request with the stored kind
		/// and tier.
		/// </summary>
		public void PlunderExploreHandler(bool bOK)
		{
			if (bOK)
			{
				Plunder.Instance.SendMsgReqCreatePlunder(m_iPlunderType, m_iTreasureType);
				SetVisible(false);
			}
			else
			{
				SetVisible(false);
			}
		}
	}
}
