/*
 * Shows a popup for one pet relation. ShowInfo stores the relation id and makes the dialog
 * visible. OnShow looks the relation up, posts a system message about it and fills in the name, up
 * to three pet head icons, the tip and the attribute text. ProcessMousePress hides the popup on a
 * press, but only once 0.8 seconds have passed since it was shown.
 */
using UnityEngine;
using Game.UI.UICommon;    using Game.UI;
using Game.Common;
using Game.Logic;

namespace Game.UI
{
    public class DlgPetFetter : DlgBase<DlgPetFetter, DlgPetFetterBehaviour>
    {
        public override string fileName
        {
            get { return "DlgPetFetter.UI"; }
        }

		public override void Init ()
		{
		}

		/// <summary>
		/// Set by ShowInfo and read by OnShow.
		/// </summary>
		private int m_iRelationId;
		/// <summary>
		/// Time.time at the moment OnShow ran, which ProcessMousePress measures the close delay
		/// from.
		/// </summary>
		private float m_fShowTime;
        public override void Reset()
		{
		}

        public override void RegisterEvent()
		{
		}

        protected override void OnShow()
        {
			// This time is recorded even when the relation lookup below fails, so the close delay
			// applies either way.
			m_fShowTime = Time.time;

			// If no relation matches the id, nothing below runs, and the labels and icons keep
			// whatever they showed last.
			DataPetrelation data = DataPetrelationManager.Instance.GetDataByRelationId(m_iRelationId);
			if (data != null)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("PetNew_Activate_NewRelation"), data.RelationName));

				uiBehaviour.m_Label_Name.SetText(string.Format(LocalString.Instance.Get("PetNew_RelationList_RelationName"), data.RelationName));

				// A head slot is shown only when the relation lists that many pets. With a count
				// of 2, heads 1 and 2 are shown and head 3 is hidden. A pet id with no DataPet
				// leaves its slot visible with the texture it had before.
				if (data.RelationPet.Count > 0)
				{
					uiBehaviour.m_Group_Head01.gameObject.SetActive(true);

					DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[0]);
					if (pet != null)
					{
						uiBehaviour.m_Text_Icon01.SetTexture(pet.PetIcon);
					}
				}
				else
				{
					uiBehaviour.m_Group_Head01.gameObject.SetActive(false);
				}

				if (data.RelationPet.Count > 1)
				{
					uiBehaviour.m_Group_Head02.gameObject.SetActive(true);

					DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[1]);
					if (pet != null)
					{
						uiBehaviour.m_Text_Icon02.SetTexture(pet.PetIcon);
					}
				}
				else
				{
					uiBehaviour.m_Group_Head02.gameObject.SetActive(false);
				}

				if (data.RelationPet.Count > 2)
				{
					uiBehaviour.m_Group_Head03.gameObject.SetActive(true);

					DataPet pet = DataPetManager.Instance.GetDataByID(data.RelationPet[2]);
					if (pet != null)
					{
						uiBehaviour.m_Text_Icon03.SetTexture(pet.PetIcon);
					}
				}
				else
				{
					uiBehaviour.m_Group_Head03.gameObject.SetActive(false);
				}

				uiBehaviour.m_Label_Tip.SetText(data.RelationTip);
				uiBehaviour.m_Label_Attribute.SetText(RolePetNew.Instance.GetPetRelationAttr(data));
			}
        }

		public void ShowInfo(int relationId)
		{
			// The id is stored before the dialog is made visible, so it is already set whenever
			// OnShow reads it.
			m_iRelationId = relationId;
			SetVisible(true);
		}

        public void ProcessMousePress()
        {
			// Shown at 10.0 s, a press at 10.5 s is ignored and a press at 10.9 s closes the
			// popup. The check also requires the dialog to be visible and Prepared.
			if (IsVisible() && Prepared && (Time.time - m_fShowTime) > 0.8f)
				SetVisible(false);
        }
	}
}
