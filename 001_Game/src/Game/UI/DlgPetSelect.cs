/*
 * The pet picker, opened by the pet, integrate and chat windows with the purpose they open it
 * for. It lists the player's pets from RolePetNew and refreshes when the pet bag changes.
 */
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgPetSelect : DlgBase<DlgPetSelect, DlgPetSelectBehaviour>
	{
		public enum OpenType
		{
			Normal,
			Integrate,
			Chat,
			PetBtn,
		}

		public OpenType Type { get; private set; }

		public override string fileName { get { return "DlgPetSelect.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		public void ShowWithType(OpenType type)
		{
			Type = type;
			if (IsVisible())
			{
				Refresh();
			}
			else
			{
				SetVisible(true);
			}
		}

		public void SetType(OpenType type)
		{
			ShowWithType(type);
		}

		public void SetVedio(OpenType type)
		{
			ShowWithType(type);
		}

		protected override void OnShow()
		{
			Refresh();
		}

		protected override void OnRefresh()
		{
			IXUIList list = uiBehaviour.m_List_Pet;
			list.Clear();
			foreach (NewClientPetInfo info in RolePetNew.Instance.m_PetInfoList)
			{
				IXUIListItem item = list.AddListItem();
				if (item == null)
				{
					continue;
				}
				item.Data = info;
				item.SetText("Label_Name", RolePetNew.Instance.GetPetNameByInfo(info));
			}
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
