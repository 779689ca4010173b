/*
 * The pet main window: lists the player's pets (name, icon, quality) from RolePetNew. Other pet
 * windows move it off-screen and back instead of hiding it, so its state survives, and reuse the
 * pet icon textures it keeps in m_TextureLoaderDic (icon name -> loader).
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgPetMainUi : DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>
	{
		public Dictionary<string, TextureLoader> m_TextureLoaderDic = new Dictionary<string, TextureLoader>();

		public override string fileName { get { return "dlgpetmainui.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_Fight.RegisterClickEventHandler(OnFightClick);
			uiBehaviour.m_Button_Relate.RegisterClickEventHandler(OnRelateClick);
			uiBehaviour.m_Group_PetList_Get.RegisterListOnSelectEventHandler(OnSelectPet);
		}

		protected override void OnShow()
		{
			RefreshPetListInfo();
		}


		public void ShowMyPet()
		{
			if (IsVisibleAndPrepared())
			{
				RefreshPetListInfo();
			}
			else
			{
				SetVisible(true);
			}
		}

		public void RefreshPetListInfo()
		{
			if (!IsVisibleAndPrepared())
			{
				return;
			}
			IXUIList list = uiBehaviour.m_Group_PetList_Get;
			list.Clear();
			foreach (NewClientPetInfo info in RolePetNew.Instance.m_PetInfoList)
			{
				DataPet data = DataPetManager.Instance.GetDataByID((int)info.m_dwPetID);
				IXUIListItem item = list.AddListItem();
				if (item == null || data == null)
				{
					continue;
				}
				item.Data = info;
				item.SetText("Label_Name", RolePetNew.Instance.GetPetNameByInfo(info));
				item.SetIconTexture(data.PetIcon);
				item.SetQuality(RolePetNew.Instance.GetPetQuality(info.m_btQuality));
			}
		}

		// Off-screen while staying active, as DlgPetEquip does.
		public void MovePosition()
		{
			if (IsVisibleAndPrepared())
			{
				Vector3 pos = uiBehaviour.gameObject.transform.localPosition;
				uiBehaviour.gameObject.transform.localPosition = new Vector3(100000, pos.y, pos.z);
			}
		}

		public void RecoverPosition()
		{
			if (IsVisibleAndPrepared())
			{
				Vector3 pos = uiBehaviour.gameObject.transform.localPosition;
				uiBehaviour.gameObject.transform.localPosition = new Vector3(0, pos.y, pos.z);
			}
		}

		// The line-up, the album and the chosen pet's details.
		private bool OnFightClick(IXUIButton button)
		{
			DlgPetFightingUi.singleton.ShowMyPet();
			return true;
		}

		private bool OnRelateClick(IXUIButton button)
		{
			DlgPetPhoto.singleton.SetVisible(true);
			return true;
		}

		private bool OnSelectPet(IXUIListItem item)
		{
			NewClientPetInfo info = item.Data as NewClientPetInfo;
			if (info != null)
			{
				DlgPetTip.singleton.ShowInfo(info);
			}
			return info != null;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
