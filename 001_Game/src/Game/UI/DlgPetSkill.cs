// The pet skill page of the pet function window; the chosen slot is what DlgPetSkillStudy equips the studied skill into.
using App.Tiles;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetSkill : DlgBase<DlgPetSkill, DlgPetSkillBehaviour>
	{
		private int m_nSelectedSlot = 0;

		public override string fileName { get { return "DlgPetSkill.UI"; } }

		// DlgPetSkillStudy reads the selected skill slot under this name.
		public int ShowDpad() { return m_nSelectedSlot; }

		public override void RegisterEvent()
		{
			uiBehaviour.m_List_Skill.RegisterListOnClickEventHandler(OnSkillClick);
		}

		protected override void OnShow() { OnRefresh(); }

		protected override void OnRefresh()
		{
			IXUIList list = uiBehaviour.m_List_Skill;
			list.Clear();
			global::f.PetData pet = PetManager.Instance().SelectedPetByIndex();
			if (pet != null)
			{
				for (int i = 0; i < pet.petSkillId.Count; i++)
				{
					IXUIListItem item = list.AddListItem();
					item.Id = i;
					item.UId = pet.petSkillId[i];
				}
			}
			list.Reposition();
		}

		private bool OnSkillClick(IXUIListItem item)
		{
			m_nSelectedSlot = item.Id;
			DlgPetSkillStudy.singleton.SetVisible(true);
			return true;
		}
	}
}
