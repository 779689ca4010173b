/*
 * Lets the player choose how many soul items of each experience value to spend on one soul type (1
 * to 4) of the selected pet. It previews the resulting level, experience bar and cost, then sends
 * the upgrade request. SetOffsetY stores the soul type that OnRefresh reads along with the pet's
 * level and experience. _InitPanel then rebuilds the item groups and zeroes the chosen counts, and
 * _CostSourceEffect and _CostSourceProgress redraw the rows and the preview. List clicks and the
 * auto button change _mCostSourceNum and redraw, and OK sends the counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Dispatch;
using D;
using f;
using App.Tiles;
using App.Configuration;
using App.Messages;
using Flags;
using Localization;

namespace Game.UI
{
    public class DlgPetSoulUpgrade : DlgBase<DlgPetSoulUpgrade, DlgPetSoulUpgradeBehaviour>
	{
		#region Dlg

		public override string fileName 
		{
			get
			{
				return StringTable.CachedString2719();
			}
		}

		public override void Init()
		{
            
		}

		public override void Reset()
		{
			
		}

		protected override void OnShow()
		{
			_mCurPetIndex = -1;
			Refresh();
			GameObject spSoul_Ok = GetBehaviour().m_Group_Success.gameObject.transform.FindChild(StringTable.CachedString2458()).gameObject;
			if (null != spSoul_Ok)
			{
				spSoul_Ok.SetActive(false);
			}

			GetBehaviour().m_EXP_Add.SetVisible(false);
		}

		/// <summary>
		/// Hiding the dialog is where RequestSoulUpgrade is called for _mCurPetIndex. OnShow resets
		/// that index to -1, and only an OK that cancelled a merge of the selected pet sets it.
		/// </summary>
		public override void SetVisible(bool bVisible)
		{
			base.SetVisible(bVisible);

			if(!bVisible)
			{
				if(_mCurPetIndex!=-1)
				{
					PetManager.Instance().RequestSoulUpgrade(_mCurPetIndex);
				}
			}
		}
		#endregion

		#region Control
		
		public override void RegisterEvent()
		{
			GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);

			GetBehaviour().m_Button_Ok.RegisterClickEventHandler(OnOkButtonClick);

			GetBehaviour().m_List_Soul.RegisterListOnClickEventHandler(_OnListItemClick);

			GetBehaviour().m_Button_Auto.RegisterClickEventHandler(OnAutoButtonClick);
		}

		bool OnCloseButtonClick(IXUIButton btn)
		{
			SetVisible(false);
			return true;
		}

		/// <summary>
		/// _mSourceList holds the distinct experience values of soul items in ascending order.
		/// _mSourceListGroup maps each value to the item ids that give it. Row ii of the list and
		/// of _mCostSourceNum both refer to _mSourceList[ii].
		/// </summary>
		private List<int> _mSourceList = new List<int>();
		private Dictionary<int, List<int>> _mSourceListGroup = new Dictionary<int, List<int>>();

		private int[] _mCostSourceNum = new int[1];
		private bool _mbFullLevel = false;

		/// <summary>
		/// A click on row i adds one item while the count stays within the items owned across that
		/// row's group. _CostSourceProgress then recomputes the preview, which may set _mbFullLevel
		/// and block further clicks, and _CostSourceEffect redraws the counts.
		/// </summary>
		bool _OnListItemClick(IXUIListItem item)
		{
			if (_mSourceList.Count > item.Index && !_mbFullLevel)
			{
				var itemId = _mSourceListGroup[_mSourceList[item.Index]][0];
				var soulSprite = ItemTemplateTable.GetInstance().GetItemData(itemId);

				if (null != soulSprite)
				{
					var dsMaxLv = _GetCurMaxDoubleSpiritCounts(item.Index);

					if (_mCostSourceNum[item.Index] + 1 <= dsMaxLv)
					{
						_mCostSourceNum[item.Index]++;

						_CostSourceProgress();

						_CostSourceEffect();
					}
				}
			}
			return true;
		}
		
		private int _mCurPetIndex = -1;
		private int _mCurSoulType;
		private int _mCurExp;
		private int _mCurMaxExp;
		private int _mCurLv;
		private int _mCostMoneySum;

		public void SetOffsetY(int soulType)
		{
			_mCurSoulType = soulType;
			if (null == PetManager.Instance().SelectedPetByIndex())
			{
				SetVisible(false);
				return;
			}
			SetVisible(true);
		}

		protected override void OnRefresh()
		{
			PetData pet = PetManager.Instance().SelectedPetByIndex();
			if (null == pet)
			{
				return;
			}

			if (_mbUpdateResult)
			{
				_mbUpdateResult = false;
				GameObject spSoul_Ok = GetBehaviour().m_Group_Success.gameObject.transform.FindChild(StringTable.CachedString2458()).gameObject;
				if (null != spSoul_Ok)
				{
					if (!spSoul_Ok.active)
					{
						spSoul_Ok.SetActive(true);
					}
					if (null != spSoul_Ok.animation)
					{
						spSoul_Ok.animation.Play();
					}
					foreach (ParticleSystem particle in spSoul_Ok.GetComponentsInChildren<ParticleSystem>())
					{
						if (null != particle)
						{
							particle.Stop();
							particle.Play();
						}
					}
				}
			}

			IXUIListItem soulItem = GetBehaviour().m_List_DragonSoul.GetItemByIndex(0);
			UpgradeInfo curLvSoulData = null;
			UpgradeInfo nextLvSoulData = null;
			bool bKnownType = true;
			int soulExp = 0;
			string attributeKey = null;

			// Soul types 1 to 4 each map to their own level, experience and attribute text key on
			// the pet. Any other value skips the level lookups.
			switch (_mCurSoulType)
			{
				case 1:
					_mCurLv = pet.soulLevel1;
					soulExp = (int)pet.soulExp1;
					attributeKey = StringTable.CachedString2721();
					break;
				case 2:
					_mCurLv = pet.soulLevel2;
					soulExp = (int)pet.soulExp2;
					attributeKey = StringTable.CachedString2723();
					break;
				case 3:
					_mCurLv = pet.soulLevel3;
					soulExp = (int)pet.soulExp3;
					attributeKey = StringTable.CachedString2722();
					break;
				case 4:
					_mCurLv = pet.soulLevel4;
					soulExp = (int)pet.soulExp4;
					attributeKey = StringTable.CachedString2724();
					break;
				default:
					bKnownType = false;
					break;
			}

			if (bKnownType)
			{
				curLvSoulData = FindLevelConfig(_mCurSoulType, _mCurLv);
				nextLvSoulData = FindLevelConfig(_mCurSoulType, _mCurLv + 1);
				soulItem.SetText(StringTable.CachedString2158(), _mCurLv.ToString());
				if (null != nextLvSoulData)
				{
					GetBehaviour().m_Label_NextLv.SetText((_mCurLv + 1).ToString());
				}
				else
				{
					GetBehaviour().m_Label_NextLv.SetText(StringTable.CachedString2720());
				}
			}

			soulItem.SetText(StringTable.CachedString2159(), curLvSoulData.GetName());
			soulItem.SetIconTexture(curLvSoulData.GetIcon());
			if (null != curLvSoulData)
			{
				_mCurMaxExp = curLvSoulData.GetNeedExp();
				_mCurExp = soulExp;
				GetBehaviour().m_Label_Attribute.SetText(string.Format(TextLocalizer.GetInstance().GetText(attributeKey), curLvSoulData.GetAttributeValue()));
			}

			// OK is disabled only when the soul is at its last level with experience equal to that
			// level's requirement.
			GetBehaviour().m_Button_Ok.SetEnable(null != nextLvSoulData || _mCurExp != _mCurMaxExp);

			_InitPanel();
			_CostSourceEffect();
			_CostSourceProgress();
		}
		#endregion

		#region Test
		/// <summary>
		/// Groups the soul item table by experience value. For example, items A and B giving 10 and
		/// item C giving 50 produce {10: [A, B], 50: [C]} and the list [10, 50]. _mCostSourceNum
		/// then becomes a zeroed array of length 2, so every refresh clears the chosen counts.
		/// </summary>
		private void _InitPanel()
		{
			List<SoulSourceInfo> dsData = SoulSourceTable.GetInstance().GetAllData();
			_mSourceListGroup.Clear();
			_mSourceList.Clear();
			_mbFullLevel = false;
			for (int ii = 0, ie = dsData.Count; ii < ie; ii++)
			{
				SoulSourceInfo data = dsData[ii];

				if (!_mSourceListGroup.ContainsKey(data.GetExp()))
				{
					_mSourceListGroup.Add(data.GetExp(), new List<int>());
				}
				_mSourceListGroup[data.GetExp()].Add(data.GetItemId());

				if (!_mSourceList.Contains(data.GetExp()))
				{
					_mSourceList.Add(data.GetExp());
				}
			}
			_mSourceList.Sort();
			_mCostSourceNum = new int[_mSourceList.Count];
		}

		/// <summary>
		/// Rows beyond the number of experience values are cleared. Every other row shows the
		/// chosen count over the owned count, with the small icon of the group's first item.
		/// </summary>
		void _CostSourceEffect()
		{
			for (int ii = 0, ie = GetBehaviour().m_List_Soul.Count; ii < ie; ii++)
			{
				IXUIListItem item = GetBehaviour().m_List_Soul.GetItemByIndex(ii);

				if (null != item)
				{
					if (ii < _mSourceList.Count)
					{
						var itemId = _mSourceListGroup[_mSourceList[ii]][0];
						var soulSprite = ItemTemplateTable.GetInstance().GetItemData(itemId);

						if (null != soulSprite)
						{
							int maxLv = _GetCurMaxDoubleSpiritCounts(ii);
							int curLv = _mCostSourceNum[ii];

							item.SetText(StringTable.CachedString2219(), string.Format(StringTable.CachedString2166(), curLv, maxLv));
							item.SetIconTexture(soulSprite.GetSmallIcon());
						}
					}
					else
					{
						item.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Simulates spending the chosen experience level by level. For example, values [10, 50]
		/// with counts [2, 1] give 70. At 40 of 100 the level lacks 60, which is charged at this
		/// level's money per experience, leaving 10. If the next level needs 200, those 10 are
		/// charged at its rate, and curLvNeedExp ends at 190.
		/// </summary>
		void _CostSourceProgress()
		{
			//总经验
			int sumExp = 0;
			for (int ii = 0, ie = _mSourceList.Count; ii < ie; ii++)
			{
				sumExp += (_mSourceList[ii] * _mCostSourceNum[ii]);
			}

			UpgradeInfo curLvSoulData = FindLevelConfig(_mCurSoulType, _mCurLv);

			UpgradeInfo nextLvSoulData = null;

			//当前等级升级需要经验
			int curLvNeedExp = curLvSoulData.GetNeedExp() - _mCurExp;

			//消耗金钱总数
			_mCostMoneySum = 0;

			// When the level after the one reached has no config, the loop stops with curLvNeedExp
			// at 0, and any remaining experience goes uncharged.
			while (null != curLvSoulData && sumExp > 0)
			{
				if (sumExp < curLvNeedExp)
				{
					_mCostMoneySum += (sumExp * curLvSoulData.GetMoneyPerExp());
					curLvNeedExp -= sumExp;
					sumExp = 0;
				}
				else
				{
					_mCostMoneySum += (curLvNeedExp * curLvSoulData.GetMoneyPerExp());
					sumExp -= curLvNeedExp;
					nextLvSoulData = FindLevelConfig(_mCurSoulType, curLvSoulData.GetLevel() + 1);
					if (null == nextLvSoulData)
					{
						curLvNeedExp = 0;
						break;
					}
					curLvNeedExp = nextLvSoulData.GetNeedExp();
					curLvSoulData = nextLvSoulData;
				}
			}

			if (_mCostMoneySum > PlayerData2.Instance().TierA())
			{
				GetBehaviour().m_Label_MoneyCost.SetText(string.Format(StringTable.CachedText636(), StringTable.CachedText620(), _mCostMoneySum));
			}
			else
			{
				GetBehaviour().m_Label_MoneyCost.SetText(_mCostMoneySum.ToString());
			}


			//设置经验进度
			GetBehaviour().m_Label_NextLv.SetText(curLvSoulData.GetLevel().ToString());
			// curLvNeedExp is now what the reached level still lacks, so the bar shows its
			// requirement minus that amount. In the example, 10 of 200 gives a value of 0.05.
			if (null == FindLevelConfig(_mCurSoulType, curLvSoulData.GetLevel() + 1))
			{
				GetBehaviour().m_Label_EXP.SetText(StringTable.CachedString2725());
				GetBehaviour().m_ProgressBar_EXP.value = 1.0f;
				_mbFullLevel = true;
			}
			else
			{
				GetBehaviour().m_Label_EXP.SetText(string.Format(StringTable.CachedString2166(), curLvSoulData.GetNeedExp() - curLvNeedExp, curLvSoulData.GetNeedExp()));
				GetBehaviour().m_ProgressBar_EXP.value = (curLvSoulData.GetNeedExp() - curLvNeedExp) / (float)curLvSoulData.GetNeedExp();
				_mbFullLevel = false;
			}

			GetBehaviour().m_EXP_Add.SetVisible(_mCurLv < curLvSoulData.GetLevel());
		}

		/// <summary>
		/// Refills the counts from scratch, always taking the lowest experience value that still
		/// has owned items left. For example, at 40 of 100 with values [10, 50] and owned counts
		/// [3, 5], it adds 10 three times (total 70), then 50 (total 120), and stops with counts
		/// [3, 1].
		/// </summary>
		bool OnAutoButtonClick(IXUIButton btn)
		{
			UpgradeInfo curLvSoulData = FindLevelConfig(_mCurSoulType, _mCurLv);
			_ResetAutoData();
            
			int sumExp = 0;
			while(_mCurExp + sumExp < _mCurMaxExp)
			{
				var itemId = _FindItemMaxExpCostNum();
				// A return of 0 means every group is used up. The money test prices the next total
				// at the current level's rate only and stops before that total would exceed TierA.
				if (itemId == 0 || (sumExp + itemId) * curLvSoulData.GetMoneyPerExp() > PlayerData2.Instance().TierA())
				{
					break;
				}

				sumExp += itemId;
				_AddOneSource();
			}

			// Both temporary arrays were sized from _mCostSourceNum, so this copy overwrites every
			// count. They are cleared afterwards and rebuilt on the next click.
			_mAutoData.CopyTo(_mCostSourceNum, 0);

			_CostSourceEffect();

			_CostSourceProgress();

			_mAutoData = null;
			_mSpCurData = null;
			return true;
		}

		int[] _mAutoData = null;
		int[] _mSpCurData = null;

		void _ResetAutoData()
		{
			_mAutoData = new int[_mCostSourceNum.Length];
			_mSpCurData = new int[_mCostSourceNum.Length];

			for (int ii = 0, ie = _mSourceList.Count; ii < ie; ii++)
			{
				_mAutoData[ii] = 0;
				_mSpCurData[ii] = _GetCurMaxDoubleSpiritCounts(ii);
			}
		}

		/// <summary>
		/// Returns an experience value, not an item id. It takes the first row in ascending order
		/// whose planned count is below the owned count, or returns 0 when there is none.
		/// _AddOneSource uses the same scan and test, so it advances that same row.
		/// </summary>
		int _FindItemMaxExpCostNum()
		{
			for (int ii = 0, ie = _mSourceList.Count; ii < ie; ii++)
			{
				if (_mAutoData[ii] < _mSpCurData[ii])
				{
					return _mSourceList[ii];
				}
			}
			return 0;
		}

		void _AddOneSource()
		{
			for (int ii = 0, ie = _mSourceList.Count; ii < ie; ii++)
			{
				if (_mAutoData[ii] < _mSpCurData[ii])
				{
					_mAutoData[ii]++;
					return;
				}
			}
		}

		int _GetCurMaxDoubleSpiritCounts(int index)
		{
			if (index >= _mSourceList.Count && index < 0)
			{
				return 0;
			}

			List<int> items = _mSourceListGroup[_mSourceList[index]];
			int iCount = 0;

			for (int ii = 0, ie = items.Count; ii < ie; ii++)
			{
				iCount += PlayerData2.Instance().CountItemsByDefinition(items[ii]);
			}

			return iCount;
		}

		bool OnOkButtonClick(IXUIButton btn)
		{
			if (null == PetManager.Instance().SelectedPetByIndex())
				return true;

			// The request carries exactly three counts, b1 to b3, from the rows for the three
			// lowest experience values. With fewer than three rows, nothing is sent.
			if (_mCostSourceNum.Length < 3)
			{
				return true;
			}
			int itemSum = 0;
			for (int ii = 0; ii < _mCostSourceNum.Length; ii++)
			{
				itemSum += _mCostSourceNum[ii];
			}

			if (itemSum <= 0)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.CachedString2726()));
				return true;
			}

			if (_mCostMoneySum > PlayerData2.Instance().TierA())
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString1138()));
				return true;
			}

			PetSoulUpgradeRequest req = new PetSoulUpgradeRequest();

			if(1 == _mCurSoulType)
				req.tour =1;
			else if(3 == _mCurSoulType)
				req.tour =3;
			else if(2 == _mCurSoulType)
				req.tour =2;
			else if(4 == _mCurSoulType)
				req.tour =4;
			else
				return true;

			// When the selected pet is the one being merged, the merge is cancelled first. Its
			// index is kept so that closing the dialog calls RequestSoulUpgrade for it.
			if (PetManager.Instance().FindIntegratingIndex() == PetManager.Instance().SelectedIndex())
			{
				_mCurPetIndex = PetManager.Instance().FindIntegratingIndex();
				PetManager.Instance().RequestIntegrateCancel();
			}

			PetData pet = PetManager.Instance().SelectedPetByIndex();
			req.petid = pet.id;
			req.b1 = (uint)_mCostSourceNum[0];
			req.b2 = (uint)_mCostSourceNum[1];
			req.b3 = (uint)_mCostSourceNum[2];
			NetworkManager.GetInstance().GetConnection().SendCommand(req);
			return true;
		}

		/// <summary>
		/// A linear scan that returns the first upgrade row with the given soul type and level, or
		/// null. Callers treat a null at level plus one as the last level.
		/// </summary>
		public static UpgradeInfo FindLevelConfig(int type, int lv)
		{
			List<UpgradeInfo> dsData = UpgradeInfoTable.GetInstance().GetAllData();

			for (int ii = 0, ie = dsData.Count; ii < ie; ii++)
			{
				UpgradeInfo data = dsData[ii];

				if (data.GetSoulType() == type && data.GetLevel() == lv)
				{
					return data;
				}
			}
			return null;
		}

		public static UpgradeInfo GetUpgradeInfo(int type, int lv) { return FindLevelConfig(type, lv); }

		// The row's required pet level is the level below which the soul level stays sealed.
		public static DataPetSoulUpgrade GetUpgradeData(int type, int lv)
		{
			UpgradeInfo info = FindLevelConfig(type, lv);
			return info == null ? null : new DataPetSoulUpgrade(info.GetRequiredLevel());
		}

		public void ShowForSoulType(int soulType) { SetOffsetY(soulType); }

		public void ShowSuccess() { ShowSuccessEffect(); }

		public void ShowSuccessEffect()
		{
			_mbUpdateResult = true;
			Refresh();
		}

		bool _mbUpdateResult = false;
		#endregion
	}
}
