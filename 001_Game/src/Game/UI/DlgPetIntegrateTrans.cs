// The pet merge-attribute transfer window opened from DlgPetIntegrate; RolePet keeps the chosen material pet and refreshes it.
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetIntegrateTrans : DlgBase<DlgPetIntegrateTrans, DlgPetIntegrateTransBehaviour>
	{
		public override string fileName { get { return "DlgPetIntegrateTrans.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_List_MaterialPet.RegisterListOnClickEventHandler(OnMaterialClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow() { OnRefresh(); }

		protected override void OnRefresh()
		{
			Game.Msg.PetData cur = RolePet.Instance.CurSelectPet;
			uiBehaviour.m_List_MainPet.Clear();
			if (cur != null)
			{
				uiBehaviour.m_List_MainPet.AddListItem().SetText("Label_Name", cur.m_strName);
			}
			uiBehaviour.m_List_MainPet.Reposition();

			IXUIList list = uiBehaviour.m_List_MaterialPet;
			list.Clear();
			List<Game.Msg.PetData> pets = RolePet.Instance.BagPets;
			for (int i = 0; i < pets.Count; i++)
			{
				if (pets[i] == null || (cur != null && pets[i].m_ulDBID == cur.m_ulDBID))
				{
					continue;
				}
				IXUIListItem item = list.AddListItem();
				item.Id = i;
				item.SetText("Label_Name", pets[i].m_strName);
			}
			list.Reposition();
		}

		private bool OnMaterialClick(IXUIListItem item)
		{
			RolePet.Instance.UniteTrasSelectPetIndex = item.Id;
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			RolePet.Instance.UniteTrasSelectPetIndex = -1;
			SetVisible(false);
			return true;
		}
	}
}
