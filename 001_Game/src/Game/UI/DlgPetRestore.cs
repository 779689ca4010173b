// Confirms turning the selected pet back into an egg; RolePet sends the request and reports the result.
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetRestore : DlgBase<DlgPetRestore, DlgPetRestoreBehaviour>
	{
		public override string fileName { get { return "DlgPetRestore.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnOKClick);
			uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnCancelClick);
		}

		protected override void OnShow()
		{
			Game.Msg.PetData pet = RolePet.Instance.CurSelectPet;
			uiBehaviour.m_Label_Name.SetText(pet == null ? "" : pet.m_strName);
		}

		private bool OnOKClick(IXUIButton button)
		{
			RolePet.Instance.RestroePet();
			SetVisible(false);
			return true;
		}

		private bool OnCancelClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
