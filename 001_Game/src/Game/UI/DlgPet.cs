/*
 * Shows the current pet's details in the pet dialog and handles its action buttons. Each refresh
 * clears every widget through Reset and hides the action buttons. _UpdatePetList then reads the
 * current pet from PetManager and fills level, experience, labels, skill icons, star lists and
 * button visibility from the pet and its PetTemplate row. The pet's 3D model is loaded through
 * ResourceLoader with onModelLoaded as the callback. m_uModelLoadId, m_strTempMeshName and
 * m_goModel track the pending load, the mesh last asked for and the live instance, and are cleared
 * when there is no pet or the dialog is hidden. Releasing a pet goes through a confirmation box.
 */
using UnityEngine;
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using Codes;
using D;
using f;
using Flags;
using Gameplay;
using Localization;
using Session;

namespace Game.UI
{
    public class DlgPet: DlgBase<DlgPet, DlgPetBehaviour>
    {
        public const string LockTexturePath = "texture/t_slock.bundle";
        public const int LockTextureCount = 10;
        /// <summary>
        /// Id of the model load still in progress; 0 means no load is pending, and every place that
        /// starts or drops a load checks or resets it.
        /// </summary>
        private uint m_uModelLoadId = 0;
        /// <summary>
        /// Mesh name of the model most recently requested; onModelLoaded applies the per-pet offset
        /// and scale only when the current pet's mesh still matches it.
        /// </summary>
        private string m_strTempMeshName = string.Empty;
        /// <summary>
        /// Live model instance created by onModelLoaded; it is reused across refreshes while the
        /// mesh name stays the same.
        /// </summary>
        private GameObject m_goModel = null;
        /// <summary>
        /// Pet captured when the release prompt opens, read and cleared by _OnAbandonPetConfirm.
        /// </summary>
        private PetData m_AbandonPet;
        public override string fileName
        {
            get
            {
                return "Gui/Prefab_PC/Dlg_Pet";
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void Reset()
        {
            // Widgets on m_pkBehaviour are touched only once the dialog is prepared.
            if (!Prepared)
            {
                return;
            }
            for (int i = 0; i < m_pkBehaviour.m_List_Skill.Count; i++)
            {
                IXUIListItem item = m_pkBehaviour.m_List_Skill.GetItemByIndex(i);
                if (item != null)
                {
                    item.Clear();
                }
            }
            m_pkBehaviour.m_Input_ChangeName.SetText(string.Empty);
            m_pkBehaviour.m_Label_Ar.SetText(string.Empty);
            m_pkBehaviour.m_Label_BattleLv.SetText(string.Empty);
            m_pkBehaviour.m_Label_Lv.SetText(string.Empty);
            m_pkBehaviour.m_Label_IntensifyLev.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_EXP.value = 0;
            m_pkBehaviour.m_Label_EXP.SetText(string.Empty);
            m_pkBehaviour.m_Label_Nature.SetText(string.Empty);
            m_pkBehaviour.m_Label_Quality.SetText(string.Empty);
            m_pkBehaviour.m_Label_Growth.SetText(string.Empty);
            // Both star lists must be emptied here, because _UpdatePetList only appends items;
            // without this every refresh would add more stars.
            m_pkBehaviour.m_List_MaxStar.Clear();
            m_pkBehaviour.m_List_GetStar.Clear();
            m_pkBehaviour.m_Group_AttackType1.SetVisible(true);
            m_pkBehaviour.m_Group_AttackType2.SetVisible(false);
        }

        protected override void OnPrepared()
        {
            // Fills the dialog as soon as its widgets exist, instead of waiting for an outside
            // refresh.
            Refresh();
        }

        protected override void OnRefresh()
        {
            // Reset runs first so any field that _UpdatePetList finds no data for stays blank
            // rather than showing the previous pet's value.
            Reset();
            // All action buttons start hidden, and _UpdatePetList shows the ones that apply; with
            // no current pet they all stay hidden.
            m_pkBehaviour.m_ImageButton_Recall.SetVisible(false);
            m_pkBehaviour.m_ImageButton_Battle.SetVisible(false);
            m_pkBehaviour.m_Button_Integrate.SetVisible(false);
            m_pkBehaviour.m_Button_IntegrateCancel.SetVisible(false);
            m_pkBehaviour.m_Sprite_Integrate.SetVisible(false);
            _UpdatePetList();
        }

        private void _UpdatePetList()
        {
            PetData owner = PetManager.Instance().PetGetCur();
            // With no current pet the model and any pending load are dropped, the same as when the
            // dialog is hidden, and nothing else is filled.
            if (null == owner)
            {
                m_strTempMeshName = string.Empty;
                if(m_uModelLoadId != 0)
                {
                    ResourceLoader.Instance().PriorLoadResource(m_uModelLoadId,onModelLoaded);
                    m_uModelLoadId = 0;
                }
                if (null != m_goModel)
                {
                    UnityEngine.Object.Destroy(m_goModel);
                    m_goModel = null;
                }
                return;
            }
            m_pkBehaviour.m_Label_IntegrateLv.SetText(PetManager.PetGetIntroLevel(owner).ToString());
            m_pkBehaviour.m_Label_Lv.SetText(owner.petLevel.ToString());
            m_pkBehaviour.m_Input_ChangeName.SetText(owner.petDisplayName);
            // The row for the next level gives the experience needed; for example level 10 with
            // 300 exp and a row-11 requirement of 1200 gives a bar of 0.25. If no row exists the
            // bar and label keep Reset's 0 and empty text.
            ExpTable rstUpGrade = ExpTableManager.Instance().GetDataBy(owner.petLevel + 1);
            if (null != rstUpGrade)
            {
                // A requirement of 0 sets the bar to 0 instead of dividing by zero.
                m_pkBehaviour.m_ProgressBar_EXP.value = rstUpGrade.GetExp() > 0 ? (float)owner.petCurExp / rstUpGrade.GetExp() : 0;
                m_pkBehaviour.m_Label_EXP.SetText(string.Format(StringTable.ExpFormat(), owner.petCurExp, rstUpGrade.GetExp()));
            }
            m_pkBehaviour.m_Label_IntensifyLev.SetText(owner.petIntensifyLevel.ToString());

            m_pkBehaviour.m_Label_Ar.SetText(TextLocalizer.Instance().Localize(string.Format(StringTable.PetArInfoFormat(), owner.petIntensifyLevel)));

            // Out-of-range quality or character values leave the label blank rather than indexing
            // past the description arrays.
            if (owner.petQuality < PetConfig.PetQualityDesc.Length)
            {
                m_pkBehaviour.m_Label_Quality.SetText(TextLocalizer.Instance().Localize(PetConfig.PetQualityDesc[owner.petQuality]));
            }

            if(owner.petCharacter < PetConfig.PetCharacterDesc.Length)
            {
                m_pkBehaviour.m_Label_Nature.SetText(TextLocalizer.Instance().Localize(PetConfig.PetCharacterDesc[owner.petCharacter]));
            }

            m_pkBehaviour.m_Label_Growth.SetText(owner.petExploitVal.ToString());

            // Runs up to the shorter of the two skill lists and stops at the first slot the UI
            // list doesn't have, so extra skills are not shown.
            for (int i = 0; i < owner.petSkillId.Count && i < owner.petSkillFrom.Count; i++)
            {
                IXUIListItem item = m_pkBehaviour.m_List_Skill.GetItemByIndex(i);
                if (null == item)
                {
                    break;
                }
                // A source value of 0 shows the default icon with quality 0; otherwise the skill
                // table is tried first, and if the skill id isn't found the icon comes from
                // PetSkillFromPath indexed by the source value.
                if (0 == owner.petSkillFrom[i])
                {
                    item.SetQuality(0);
                    item.SetIconTexture(StringTable.ResourceString211());
                }
                else
                {
                    SkillData stSkillInfo = SkillDataManager.Instance().GetDataBy((int)owner.petSkillId[i]);
                    if (null != stSkillInfo)
                    {
                        item.SetIconTexture(stSkillInfo.GetIconPath());
                        item.SetQuality(stSkillInfo.GetQuality());
                    }
                    else
                    {
                        item.SetIconTexture(AttributeFormatter.PetSkillFromPath[(int)owner.petSkillFrom[i]]);
                        item.SetQuality(0);
                    }
                }
            }
            PetTemplate rstBaseData = PetTable.Instance().GetDataBy((int)owner.petBaseId);
            if (null != rstBaseData)
            {
                // A model built for a different mesh is destroyed; one with the same mesh is kept
                // and not reloaded.
                if(null != m_goModel && m_strTempMeshName != rstBaseData.GetPetMeshName())
                {
                    Object.Destroy(m_goModel);
                    m_goModel = null;
                }
                if (null == m_goModel)
                {
                    // A load still pending for an older mesh is passed back to PriorLoadResource
                    // with the same callback and its id cleared before the new request replaces
                    // it.
                    if (0 != m_uModelLoadId)
                    {
                        m_strTempMeshName = string.Empty;
                        ResourceLoader.Instance().PriorLoadResource(m_uModelLoadId,onModelLoaded);
                        m_uModelLoadId = 0;
                    }
                    m_strTempMeshName = rstBaseData.GetPetMeshName();
                    // The returned id is stored so that a later refresh, hide or empty state can
                    // hand the request back.
                    m_uModelLoadId = ResourceLoader.Instance().UnloadUnusedAssetsAndComfirmResourceLoaded(rstBaseData.GetPetMeshName(),onModelLoaded);
                }
            }

            if (null != rstBaseData)
            {
                // Green when the template level is at or below the main player's level, red
                // otherwise; for example template 30 against player 25 shows red.
                string strColorHead = rstBaseData.GetLevel() <= Flags.GameContext.GetMainPlayer().GetLevel() ? StringTable.ColorHeadGreen() : StringTable.ColorHeadRed();
                m_pkBehaviour.m_Label_BattleLv.SetText(strColorHead + rstBaseData.GetLevel().ToString());
                // Exactly one attack-type group is shown when the occupation type is 1 or 2; any
                // other type hides both.
                m_pkBehaviour.m_Group_AttackType1.SetVisible(rstBaseData.GetOccupationType() == 1);
                m_pkBehaviour.m_Group_AttackType2.SetVisible(rstBaseData.GetOccupationType() == 2);
                // Max stars come from the template, earned stars from petKnackLevel, both added to
                // the lists that Reset emptied.
                for(int i=0; i < rstBaseData.GetStarCount(); ++i)
                {
                    m_pkBehaviour.m_List_MaxStar.AddListItem();
                }
                for (int i = 0; i < owner.petKnackLevel; ++i)
                {
                    m_pkBehaviour.m_List_GetStar.AddListItem();
                }
            }
            IXUIListItem item1 = m_pkBehaviour.m_List_Nature.GetItemByIndex(0);
            if(null != item1)
            {
                // The nature icon needs both a template row and a handbook entry; if either is
                // missing the default icon is shown.
                GridCoordinates rst = null != rstBaseData ? CoordinateFactory.Instance().GetNatureHandBookData(rstBaseData.GetNatureId(), rstBaseData.GetNatureLevel()) : null;
                if (null != rst)
                {
                    item1.SetIconTexture(rst.GetNatureIcon().IntactPath());
                }
                else
                {
                    item1.SetIconTexture(StringTable.ResourceString211());
                }
            }

            // With no pet in the intro slot only the Integrate button shows; otherwise the current
            // pet gets Cancel and the marker sprite if it is that pet, and Integrate if not.
            if (null == PetManager.Instance().PetGetIntro())
            {
                m_pkBehaviour.m_Button_IntegrateCancel.SetVisible(false);
                m_pkBehaviour.m_Button_Integrate.SetVisible(true);
                m_pkBehaviour.m_Sprite_Integrate.

                SetVisible(false);
            }
            else
            {
                m_pkBehaviour.m_Button_Integrate.SetVisible(PetManager.Instance().PetGetIntro().petDBID != owner.petDBID);
                m_pkBehaviour.m_Button_IntegrateCancel.SetVisible(PetManager.Instance().PetGetIntro().petDBID == owner.petDBID);
                m_pkBehaviour.m_Sprite_Integrate.

                SetVisible(PetManager.Instance().PetGetIntro().petDBID == owner.petDBID);
            }

            // With no battle pet Recall stays hidden and Battle shows unless the selected index
            // equals PetGetBattleMax(); with one, the current pet gets Recall if it is the battle
            // pet and Battle otherwise.
            if (null == PetManager.Instance().PetGetBattle())
            {
                m_pkBehaviour.m_ImageButton_Recall.

                SetVisible(false);
                m_pkBehaviour.m_ImageButton_Battle.

                SetVisible(PetManager.Instance().PetGetSelectIndex() != PetManager.Instance().PetGetBattleMax());
            }
            else
            {
                m_pkBehaviour.m_ImageButton_Recall.

                SetVisible(PetManager.Instance().PetGetBattle().petDBID == owner.petDBID);
                m_pkBehaviour.m_ImageButton_Battle.

                SetVisible(PetManager.Instance().PetGetBattle().petDBID != owner.petDBID);
            }
        }

        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);
            // Hiding drops the pending load and destroys the model, so reopening always starts a
            // fresh load.
            if (!bVisible)
            {
                m_strTempMeshName = string.Empty;
                if (0 != m_uModelLoadId)
                {
                    ResourceLoader.Instance().PriorLoadResource(m_uModelLoadId, onModelLoaded);
                    m_uModelLoadId = 0;
                }

                if (null != m_goModel)
                {
                    Object.Destroy(m_goModel);
                    m_goModel = null;
                }                
            }
        }

        public override void RegisterEvent()
        {
            m_pkBehaviour.m_ImageButton_Battle.RegisterClickEventHandler(_OnBattleButtonClick);
            m_pkBehaviour.m_ImageButton_Recall.RegisterClickEventHandler(_OnRecallButtonClick);
            m_pkBehaviour.m_ImageButton_Free.RegisterClickEventHandler(_OnFreeButtonClick);
            m_pkBehaviour.m_ImageButton_Select.RegisterClickEventHandler(_OnSelectButtonClick);
            m_pkBehaviour.m_Input_ChangeName.RegisterInputOnSubmit(_OnNameChanged);
            m_pkBehaviour.m_List_Nature.RegisterListOnClickEventHandler(_OnNatureClicked);
            m_pkBehaviour.m_Button_Integrate.RegisterClickEventHandler(_OnIntegrateButtonClicked);
            m_pkBehaviour.m_Button_IntegrateCancel.RegisterClickEventHandler(_OnIntegrateCancelButtonClicked);
        }

        bool _OnItemSelect(IXUIListItem item)
        {
            if (null != item)
            {
                PetManager.Instance().PetSetCur(item.Index);
            }
            return true;
        }

        bool _OnBattleButtonClick(IXUIButton button)
        {
            // Sends the selected index, not the current pet's id.
            PetManager.Instance().PetSendBattle(PetManager.Instance().PetGetSelectIndex());
            return true;
        }

        bool _OnRecallButtonClick(IXUIButton button)
        {
            PetManager.Instance().PetSendBattleCancel();
            return true;
        }        

        bool _OnFreeButtonClick(IXUIButton button)
        {
            PetData petData = PetManager.Instance().PetGetCur();
            if (null != petData)
            {
                // The pet is kept until the user answers, because the box reports back
                // asynchronously through _OnAbandonPetConfirm.
                m_AbandonPet = petData;
                // The prompt is filled with the pet's name, level, intensify level and knack
                // level, in that order.
                var kStr = string.Format(TextLocalizer.Instance().Localize(StringTable.AbandonPetFormat()), petData.petDisplayName, petData.petLevel, petData.petIntensifyLevel, petData.petKnackLevel);
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.

                ShowMessageBox(kStr, TextLocalizer.Instance().Localize(StringTable.SystemTip()), 0, _OnAbandonPetConfirm);
            }
            return true;
        }

        void _OnAbandonPetConfirm(Dlg_MessageBox.MessageBoxReturn ret, System.Object param)
        {
            PetData petData = m_AbandonPet;
            // Cleared before the check, so a second answer cannot act on the same pet.
            m_AbandonPet = null;
            if (ret == Dlg_MessageBox.MessageBoxReturn.RetOk && null != petData)
            {
                // The pet named in the prompt is kept from the click, so the release targets
                // that pet even if the current pet changes meanwhile.
                PetManager.Instance().PetSendAbandon(petData.petDBID);
            }
        }

        bool _OnSelectButtonClick(IXUIButton button)
        {
            // Opens the pet selection dialog in its Normal mode.
            DlgBase<DlgPetSelect, DlgPetSelectBehaviour>.singleton.

            SetType(DlgPetSelect.OpenType.Normal);
            return true;
        }

        bool _OnNameChanged(IXUIInput input)
        {
            if (null == input)
            {
                return true;
            }
            string kName = input.GetText();
            // The name passes the forbidden-word filter, then the chat replacement, and is written
            // back to the input so the field shows the same text that is sent.
            kName = AttributeFormatter.GetForbidWord(kName, true);
            kName = ChatManager.GetInstance().GetReplacedText(kName);
            input.SetText(kName);
            PetManager.Instance().PetSendRename(kName);
            return true;
        }

        bool _OnNatureClicked(IXUIListItem item)
        {
            PetData petData = PetManager.Instance().PetGetCur();
            if (null != petData)
            {
                PetTemplate rstBaseData = PetTable.Instance().GetDataBy((int)petData.petBaseId);
                // Uses the same template and handbook lookup as the refresh, so the tip opens only
                // for pets whose nature icon was found.
                if (null != rstBaseData && null != CoordinateFactory.Instance().GetNatureHandBookData(rstBaseData.GetNatureId(), rstBaseData.GetNatureLevel()))
                {
                    DlgBase<DlgPetNatureTip, DlgPetNatureTipBehaviour>.

                    singleton.SetVisible(true);
                }
            }
            return true;
        }

        bool _OnIntegrateButtonClicked(IXUIButton button)
        {
            PetManager.Instance().PetSendIntegrate(PetManager.Instance().PetGetSelectIndex());
            return true;
        }

        bool _OnIntegrateCancelButtonClicked(IXUIButton button)
        {
            // Cancelling works on the integrate state in PetManager and needs no index.
            PetManager.Instance().PetIntegrateCancel();
            return true;
        }

        void onModelLoaded(Object resObj)
        {
            // A null resource or one that is not a GameObject leaves no model; a failed cast sets
            // m_goModel to null.
            if (null == resObj)
            {
                return;
            }
            m_goModel = UnityEngine.Object.Instantiate(resObj) as GameObject;                        
            if(null == m_goModel)
            {
                return;
            }
            // The model is placed under the behaviour's "Model" child at its origin, turned 180
            // degrees about Y, at unit scale, then given its object layer.
            m_goModel.transform.parent = m_pkBehaviour.transform.FindChild("Model");
            m_goModel.transform.localPosition = Vector3.zero;

            Vector3 euler_angle = Vector3.zero;
            euler_angle.y = 180;
            m_goModel.transform.localEulerAngles = euler_angle;
            m_goModel.transform.localScale = Vector3.one;
            EntityBase.SetObjectLayer(m_goModel);

            PetData selectPetData = PetManager.Instance().PetGetCur();
            if(null == selectPetData)
            {
                return;
            }                
            PetTemplate rstBaseData = PetTable.Instance().GetDataBy((int)selectPetData.petBaseId);
            // Offset and scale are applied only if the current pet's mesh is still the one
            // requested, so a late result from an older request keeps the plain placement.
            if(null != rstBaseData && rstBaseData.GetPetMeshName() == m_strTempMeshName)
            {
                m_goModel.transform.localPosition += new Vector3(rstBaseData.GetGuiModelOffsetX(), rstBaseData.GetGuiModelOffsetY(), 0);   
                // A scaling of 0 or less counts as 1; for example 1.5 turns the unit scale into
                // 1.5 on every axis.
                m_goModel.transform.localScale *= rstBaseData.GetGuiModelScaling() > 0 ? rstBaseData.GetGuiModelScaling() : 1;
            }
        }
    }
}
