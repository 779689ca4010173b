/*
 * Lets the player choose which pet fights in a given slot, or send the pet already in that slot to
 * rest. ShowInfo stores the slot index and shows the dialog. OnShow re-sorts the pet roster,
 * rebuilds the list with one item per pet and preselects the pet already in that slot. Selecting
 * an item only changes the action button's caption; pressing that button sends a rest or fight
 * request for the selected pet through RolePetNew and closes the dialog.
 */
using TelneTro.Data.ActivityPvP;
using Game.UI.UICommon;

using client.protocol;
using UnityEngine;
using Common;
using Game.Logic;


namespace Game.UI
{
	public class DlgPetBattle : DlgBase<DlgPetBattle, DlgPetBattleBehaviour>
	{
		/// <summary>
		/// The slot being edited. It starts at 0, is set only by ShowInfo, and is kept between
		/// showings.
		/// </summary>
		int m_PosIndex = 0;

		public override string fileName
		{
			get
			{
				return "DlgPetBattle.UI";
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
			uiBehaviour.m_Button_Battle.RegisterClickEventHandler(OnClickButtonBattle);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
			uiBehaviour.m_List_Pet.RegisterListOnClickEventHandler(OnClickPetList);
		}
		
		protected override void OnShow()
		{
			// The flag is captured before SortPet runs, and the main pet screen's list is
			// refreshed only when the flag was set at that point.
			bool bNeedSort = RolePetNew.Instance.NeedSort;
			RolePetNew.Instance.SortPet();
			if (bNeedSort)
			{
				DlgPetMainUi.singleton.RefreshPetListInfo();
			}
			
			// RefreshShowInfo only appends items, so clearing first keeps a previous showing's
			// items out of the list. Refresh runs once all items are added.
			uiBehaviour.m_List_Pet.Clear();
			RefreshShowInfo();
			uiBehaviour.m_List_Pet.Refresh();
		}


		public bool OnClickButtonClose(IXUIButton iXUIButton)
		{
			SetVisible(false);
			return true;
		}

		public void RefreshShowInfo()
		{
			// Stays -1 unless some listed pet's ID equals the ID held in slot m_PosIndex.
			int nSelectIndex = -1;
            uint fightIndex = RolePetNew.Instance.GetFightPetIDByIndex(m_PosIndex);
			for (int indexInfo = 0; indexInfo < RolePetNew.Instance.m_PetInfoList.Count; ++indexInfo)
			{
				IXUIListItem item = uiBehaviour.m_List_Pet.AddListItem();
				
				NewClientPetInfo info = RolePetNew.Instance.m_PetInfoList[indexInfo];

				DataPet dataInfo = DataPetManager.Instance.GetDataByID((int)info.m_dwPetID);
                int nQuality = RolePetNew.Instance.GetPetQuality(info.m_btQuality);
				// A pet with no DataPet entry still gets a list item, but it gets no Data binding,
				// name, icon, stars or power text.
				if (null != dataInfo)
				{
					item.Data = info;
					item.SetText("Label_Name", RolePetNew.Instance.GetPetNameByInfo(info));
					
					item.SetIconTexture(dataInfo.PetIcon);
					item.SetQuality(nQuality);
					// Star k is lit when m_btStar is greater than k-1. With m_btStar 3, sprites 1
					// to 3 get GetStarSprite(true) and sprites 4 and 5 get GetStarSprite(false).
					IXUISprite groupStar = item.GetUIObject("Sprite_1") as IXUISprite;
					if (null != groupStar)
					{
						groupStar.SetSprite(RolePetNew.Instance.GetStarSprite((0 < info.m_btStar)));
					}
					IXUISprite groupStar2 = item.GetUIObject("Sprite_2") as IXUISprite;
					if (null != groupStar2)
					{
                        groupStar2.SetSprite(RolePetNew.Instance.GetStarSprite((1 < info.m_btStar)));
					}
					IXUISprite groupStar3 = item.GetUIObject("Sprite_3") as IXUISprite;
					if (null != groupStar3)
					{
                        groupStar3.SetSprite(RolePetNew.Instance.GetStarSprite((2 < info.m_btStar)));
					}
					IXUISprite groupStar4 = item.GetUIObject("Sprite_4") as IXUISprite;
					if (null != groupStar4)
					{
                        groupStar4.SetSprite(RolePetNew.Instance.GetStarSprite((3 < info.m_btStar)));
					}
					IXUISprite groupStar5 = item.GetUIObject("Sprite_5") as IXUISprite;
					if (null != groupStar5)
					{
                        groupStar5.SetSprite(RolePetNew.Instance.GetStarSprite((4 < info.m_btStar)));
					}
					NewPetAttribute attriInfo = RolePetNew.Instance.GetPetAttributeByInfo(info);
					if (null != attriInfo)
					{
						item.SetText("Label_Power", string.Format("{0}:{1}", LocalString.Instance.Get("LocalName_FightPower"), attriInfo.GetFightPower()));
					}
				}

				IXUISprite pictureList = item.GetUIObject("Sprite_Battle") as IXUISprite;
				// The battle marker shows for a pet fighting in any slot, not only slot
				// m_PosIndex.
				pictureList.gameObject.SetActive(RolePetNew.Instance.IsFightPet(info.m_dwPetID));
                if (fightIndex == info.m_dwPetID)
                {
                    nSelectIndex = indexInfo;
                }
			}
            // Calls the click handler on the preselected item so the button caption matches it.
            // When nSelectIndex is -1, GetSelectedItem may return null, and OnClickPetList ignores
            // a null item.
            uiBehaviour.m_List_Pet.SetSelectedIndex(nSelectIndex);
            OnClickPetList(uiBehaviour.m_List_Pet.GetSelectedItem());
		}

		public bool OnClickPetList(IXUIListItem listItem)
		{
            if (null == listItem)
            {
                return true;
            }

			NewClientPetInfo info = listItem.Data as NewClientPetInfo;
			if (null != info)
			{
				// There are three cases. The pet already in this slot offers Rest, a pet fighting
				// in another slot offers ChangePos, and any other pet offers Fight.
				if (info.m_dwPetID == RolePetNew.Instance.GetFightPetIDByIndex(m_PosIndex))
				{
					uiBehaviour.m_Button_Battle.SetCaption(LocalString.Instance.Get("PetNew_Button_Rest"));
				}
				else if(RolePetNew.Instance.IsFightPet(info.m_dwPetID))
				{
					uiBehaviour.m_Button_Battle.SetCaption(LocalString.Instance.Get("PetNew_Button_ChangePos"));
				}
				else
				{
					uiBehaviour.m_Button_Battle.SetCaption(LocalString.Instance.Get("PetNew_Button_Fight"));
				}
			}
			return true;
		}

		public bool OnClickButtonBattle(IXUIButton iXUIButton)
		{
			IXUIListItem listItem = uiBehaviour.m_List_Pet.GetSelectedItem();
			// With nothing selected the dialog stays open. Otherwise it closes after the request,
			// even when the item carries no pet info.
			if (null == listItem)
			{
				return true;
			}

			NewClientPetInfo info = listItem.Data as NewClientPetInfo;
			if (null != info)
			{
                // ChangePos and Fight both send the same fight request for slot m_PosIndex. Only
                // the pet already in this slot is sent to rest.
                if (info.m_dwPetID == RolePetNew.Instance.GetFightPetIDByIndex(m_PosIndex))
				{
					RolePetNew.Instance.SendMsgReqNewPetRest((int)info.m_dwPetID);
				}
				else
				{
					RolePetNew.Instance.SendMsgReqNewPetFight(info.m_dwPetID, m_PosIndex);
				}
			}
			SetVisible(false);
			return true;
		}


		/// <summary>
		/// The slot index must be stored before SetVisible(true), because OnShow and the handlers
		/// read m_PosIndex.
		/// </summary>
		public void ShowInfo(int posIndex)
		{
			m_PosIndex = posIndex;
			SetVisible(true);
		}

	}
}
