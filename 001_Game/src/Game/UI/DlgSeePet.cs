/*
 * Runs the pet-view dialog: a caller picks a pet by group id, optionally with a unique id, and the
 * dialog sends a PetSeeRequest built from those values. HandlePetInfoResponse receives the reply,
 * reports errors as fly text, and otherwise rebuilds the 3D model in actor slot 9u before filling
 * the labels and lists. The model loads asynchronously, so OnModelLoaded and RefreshPetDetails
 * both call CalcModelPos, which places the model against the Texture_Model picture. Hiding the
 * dialog releases that slot and drops the model reference, so a load that finishes after the
 * dialog is hidden is released at once.
 */
using System;
using UnityEngine;
using Codes;
using D;
using App.Configuration;
using B;
using J;
using Gameplay;
using Gameplay2;
using Session;
using Flags;
using Localization;
using Platform;
using Core;
using Game.UI.UICommon;
using Game.UI;

namespace Game.UI
{
	public  class DlgSeePet : DlgBase<DlgSeePet, DlgSeePetBehaviour>
	{
		/// <summary>
		/// Sent as ullUid in the request; only ShowPetBySlotAndId sets it.
		/// </summary>
		private ulong m_ullPokemonId = 0;
		private UInt32 m_uiPokemonGroupID = 0;
        private EntityBase m_model = null;

        /// <summary>
        /// The latest reply, converted; RefreshPetDetails and CalcModelPos do nothing while it or
        /// its stData is null.
        /// </summary>
        PetInfoResponse m_pokemonData = null;

        /// <summary>
        /// Cast to a byte and sent as reqType: Value0 for a lookup by group and id, Value1 for a
        /// lookup by group only.
        /// </summary>
        private Weather m_seeMode;

		public override string fileName
		{
			get  { return StringTable.SeePetUiPath(); }
		}

		/// <summary>
		/// Both handlers are attached to behaviour fields, so this relies on Init having resolved
		/// them or filled them through the fallback.
		/// </summary>
		public override void RegisterEvent()
		{
			getBehaviour().m_Button_Close.RegisterClickEventHandler(OnClickClose);
			getBehaviour().m_List_Skill.RegisterListOnClickEventHandler(OnClickSkill);
		}

        public void ShowPetBySlotAndId(UInt32 uiPetID, ulong id)
        {
            m_ullPokemonId = id;
            m_uiPokemonGroupID = uiPetID;
            m_seeMode = Weather.Value0;
            SetVisible(true);
        }

        /// <summary>
        /// m_ullPokemonId is not reset here, so the request carries whatever id an earlier
        /// ShowPetBySlotAndId stored, starting from 0.
        /// </summary>
        public void ShowPetBySlot(UInt32 uiPetID)
        {
            m_uiPokemonGroupID = uiPetID;
            m_seeMode = Weather.Value1;
            SetVisible(true);
        }

        protected override void OnSubmitRequest()
		{
            this.FillServerData();
		}

        /// <summary>
        /// Reads the fields set by the Show methods, so those must be called before the request is
        /// submitted.
        /// </summary>
        private void FillServerData()
        {
            PetSeeRequest request = new PetSeeRequest();
            request.uiPetID = m_uiPokemonGroupID;
            request.ullUid = m_ullPokemonId;
            request.reqType = (byte)m_seeMode;

            NetworkManager.GetInstance().GetConnection().Send(request);
        }

		/// <summary>
		/// Hiding releases model slot 9u and clears m_model, so a later CalcModelPos call returns
		/// early instead of moving a released model.
		/// </summary>
		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);

            if (visible == false)
            {
                ActorRegistry.GetInstance().ReleaseModel(9u);
                m_model = null;
            }
		}

		/// <summary>
		/// Returning false for an item without data skips the tip, as with an empty skill slot.
		/// </summary>
		private bool OnClickSkill(IXUIListItem item)
		{
			if (item.Data == null)
				return false;

			Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);

			return true;
		}

        public void HandlePetInfoResponse( EquipSoulData rsp)
		{
            m_pokemonData = new PetInfoResponse();
            m_pokemonData.from(rsp);

			// Any non-zero uiError ends the handler before the model or labels change; codes past
			// the end of ErrorTexts return without a message.
			if (m_pokemonData.uiError != 0)
			{
                if (m_pokemonData.uiError < PetConfig.ErrorTexts.Length )
                {
                    string strText = TextLocalizer.GetInstance().GetString(PetConfig.ErrorTexts[m_pokemonData.uiError]);
                    DlgFlyText.singleton.SetText(strText);
                }
                return;
			}

            // The old model in slot 9u is released before a new one is created, so only one pet
            // model occupies that slot.
            ActorRegistry.GetInstance().ReleaseModel(9u);
            m_model = ActorRegistry.GetInstance().CreateModel(9u, 16, new EntityBase.ModelLoadCallback(OnModelLoaded));
            // If the created entity is not a Flags.Pet, none of the setup below runs and ShowModel
            // is not called, though the labels are still refreshed.
            Flags.Pet modelData = m_model as Flags.Pet;
            if (modelData != null)
            {
                PetData item = m_pokemonData.stData;
                if (item != null)
                {
                    modelData.SetIntensify(item.iAptitude);
                    modelData.SetTemplateId((int)item.textureId);
                    modelData.SetQuality(item.character);
                }
                modelData.ShowModel();
            }
     		RefreshPetDetails();
		}

		private void OnModelLoaded(EntityBase model)
		{
			// The load can finish after the dialog is hidden; in that case the model is released
			// here instead of being placed.
			if (!IsVisible())
			{
				ActorRegistry.GetInstance().ReleaseModel(9u);
				m_model = null;
				return;
			}
			CalcModelPos();
		}

		protected override void RefreshPetDetails()
		{
			if (m_pokemonData == null)
				return;

			PetData item = m_pokemonData.stData;
			if (item == null)
				return;
            getBehaviour().m_Label_Lv.SetText(item.usLevel.ToString());
			getBehaviour().m_Label_Intensify.SetText(item.iAptitude.ToString());
			getBehaviour().m_Label_IntensifyTitle.SetText(TextLocalizer.GetInstance().GetString(string.Format(StringTable.IntensifyTitleFormat(), item.iAptitude)));
			// Quality and nature text are set only when the index is inside its table; otherwise
			// the label keeps its previous text.
			if (item.character < PetConfig.QualityTexts.Length)
			{
				getBehaviour().m_Label_Quality.SetText(TextLocalizer.GetInstance().GetString(PetConfig.QualityTexts[item.character]));
			}

			if (item.nature < PetConfig.NatureTexts.Length)
			{
				getBehaviour().m_Label_Nature.SetText(TextLocalizer.GetInstance().GetString(PetConfig.NatureTexts[item.nature]));
			}

			getBehaviour().m_Label_Growth.SetText(item.iLearnValue.ToString());
            // Cleared first so that stars from the previous pet do not add up; for example, a
            // starCount of 3 leaves exactly three items.
            getBehaviour().m_List_GetStar.Clear();
			for (int i = 0; i < item.starCount; ++i)
			{
				getBehaviour().m_List_GetStar.AddListItem();
			}

			//《技能》
			for (int i = 0; i < getBehaviour().m_List_Skill.Count; ++i)
			{
				IXUIListItem friendInfoSlot = getBehaviour().m_List_Skill.GetItemByIndex(i);
				if (friendInfoSlot == null)
					break;
				// Fills only as many slots as both the list and skillIds allow: with 4 slots and 2
				// skills, slots 2 and 3 keep their earlier content.
				if (i >= item.skillIds.Count)
					break;

				SkillData skill = SkillDataManager.GetInstance().GetSkillData((int)item.skillIds[i]);
				if (skill != null)
				{
					friendInfoSlot.SetIconTexture(skill.GetIcon());
					friendInfoSlot.SetQuality(skill.GetQuality());
					friendInfoSlot.SetText(StringTable.SkillNameKey(), skill.GetName());
					friendInfoSlot.SetText(StringTable.SkillDescriptionKey(), skill.GetDescription());
				}
				else
				{
					// A skill id with no data still fills the slot, using fallback name and
					// description, quality 0 and a default icon.
					friendInfoSlot.SetText(StringTable.SkillNameKey(), TextLocalizer.GetInstance().GetString(StringTable.SkillNotFoundText()));
					friendInfoSlot.SetText(StringTable.SkillDescriptionKey(), StringTable.ResourceString8());
					friendInfoSlot.SetQuality(0);
					friendInfoSlot.SetIconTexture(StringTable.ResourceString211());
				}
			}

			//《性格》
			PetTemplate natureData = PetTable.GetInstance().GetTemplate((int)item.textureId);
			// Only the first nature item is filled; its icon comes from the pet template looked up
			// by textureId, with the default icon when none is found.
			IXUIListItem infoSlot0 = getBehaviour().m_List_Nature.GetItemByIndex(0);
			if (infoSlot0 != null)
			{
                if (natureData != null)
                {
                    GridCoordinates coordinates = CoordinateFactory.GetInstance().Create(natureData.GetNatureState(), natureData.GetNatureQuality());
                    infoSlot0.SetIconTexture(coordinates.GetData().GetIcon());
                }
                else
                {
                    infoSlot0.SetIconTexture(StringTable.ResourceString211());
                }
			}

			CalcModelPos();
		}

		/// <summary>
		/// Returns early until the model has an avatar and the pet data is present, so calls made
		/// before the load completes change nothing.
		/// </summary>
		private void CalcModelPos()
		{
            if (m_model == null || m_model.GetAvatar() == null)
				return;

			if (m_pokemonData == null)
				return;

			PetData item = m_pokemonData.stData;
			if (item == null)
				return;

			if (Prepared)
			{
				Vector3 localPosition = getBehaviour().m_Texture_Model.gameObject.transform.position;
				float localScaleX = getBehaviour().m_Texture_Model.gameObject.transform.localScale.x;

				PetTemplate petConfig = PetTable.GetInstance().GetTemplate((int)item.textureId);
				if (petConfig != null)
				{
					localPosition += new UnityEngine.Vector3(petConfig.GetPosX(), petConfig.GetPosY(), 0.0f);
					// Example: a picture x scale of 0.5 with a template scale of 2 gives 1.0; a
					// template scale of 0 or less keeps 0.5.
					localScaleX *= petConfig.GetScale() > 0 ? petConfig.GetScale() : 1;
				}

				m_model.SetWorldPosition(localPosition);
				m_model.SetScale(localScaleX);
			}

            // This step runs on every call, whether or not Prepared is set, and moves z one unit
            // down from the model's current position.
            UnityEngine.Vector3 iVector = m_model.GetPosition();
			iVector.z = iVector.z - 1;
            m_model.SetPosition(iVector);
		}

		private bool OnClickClose(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
