// Lets the player pick the bag pets a star breakthrough consumes; RolePet.ReqBreakThrough sends them.
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetStarSelect : DlgBase<DlgPetStarSelect, DlgPetStarSelectBehaviour>
	{
		private List<ulong> m_listSelected = new List<ulong>();

		public override string fileName { get { return "DlgPetStarSelect.UI"; } }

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
			Game.Msg.PetData cur = RolePet.Instance.CurSelectPet;
			foreach (Game.Msg.PetData pet in RolePet.Instance.BagPets)
			{
				if (pet == null || (cur != null && pet.m_ulDBID == cur.m_ulDBID))
				{
					continue;
				}
				IXUIListItem item = list.AddListItem();
				item.Data = pet.m_ulDBID;
				item.SetText("Label_Name", pet.m_strName);
				item.SetText("Label_Level", pet.m_btLevel.ToString());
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
			if (m_listSelected.Count == 0)
			{
				return true;
			}
			RolePet.Instance.ReqBreakThrough(new List<ulong>(m_listSelected));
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
