// Lets the player pick the pets a star upgrade consumes; PetManager.RequestPetStarUpgrade sends them.
using System.Collections.Generic;
using App.Tiles;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetSelectMaterial : DlgBase<DlgPetSelectMaterial, DlgPetSelectMaterialBehaviour>
	{
		private List<ulong> m_listSelected = new List<ulong>();

		public override string fileName { get { return "DlgPetSelectMaterial.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_List_Pet.RegisterListOnClickEventHandler(OnPetClick);
			uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnOKClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			m_listSelected.Clear();
			IXUIList list = uiBehaviour.m_List_Pet;
			list.Clear();
			global::f.PetData cur = PetManager.Instance().SelectedPetByIndex();
			foreach (global::f.PetData pet in PetManager.Instance().Pets())
			{
				if (pet == null || (cur != null && pet.pet_id == cur.pet_id))
				{
					continue;
				}
				IXUIListItem item = list.AddListItem();
				item.Data = pet.pet_id;
				item.SetText("Label_Name", pet.name);
			}
			list.Reposition();
		}

		private bool OnPetClick(IXUIListItem item)
		{
			ulong id = (ulong)item.Data;
			if (!m_listSelected.Remove(id))
			{
				m_listSelected.Add(id);
			}
			return true;
		}

		private bool OnOKClick(IXUIButton button)
		{
			PetManager.Instance().RequestPetStarUpgrade(new List<ulong>(m_listSelected));
			SetVisible(false);
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
