// The pet rebirth page of the pet function window; RolePet sends the rebirth and refreshes it after a choice.
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetReborn : DlgBase<DlgPetReborn, DlgPetRebornBehaviour>
	{
		public override string fileName { get { return "DlgPetReborn.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Reborn.RegisterClickEventHandler(OnRebornClick);
		}

		protected override void OnShow() { OnRefresh(); }

		protected override void OnRefresh()
		{
			Game.Msg.PetData pet = RolePet.Instance.CurSelectPet;
			uiBehaviour.m_Label_Name.SetText(pet == null ? "" : pet.m_strName);
			uiBehaviour.m_Progress_Lucky.value = RolePet.Instance.MaxLucky > 0 ? (float)RolePet.Instance.CurLucky / RolePet.Instance.MaxLucky : 0f;
		}

		private bool OnRebornClick(IXUIButton button)
		{
			Game.Msg.PetData pet = RolePet.Instance.CurSelectPet;
			if (pet != null)
			{
				RolePet.Instance.ReqPetRebirth(pet.m_ulDBID);
			}
			return true;
		}
	}
}
