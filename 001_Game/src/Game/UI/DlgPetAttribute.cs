/*
 * Shows the current pet's combat attributes and two derived ratings, with buttons that open the
 * restore dialog and release the pet after confirmation. OnRefresh clears everything through
 * Reset, then fills values only when both the current pet and its PetTemplate row exist, so a
 * missing pet or row leaves the dialog blank. The star rating and strength percentage are computed
 * here, and the five aptitude bars are shown or hidden from template talents. The other labels
 * copy pet values as they are.
 */
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using D;
using f;
using Localization;

namespace Game.UI
{
    public class DlgPetAttribute: DlgBase<DlgPetAttribute, DlgPetAttributeBehaviour>
    {
        /// <summary>
        /// A talent multiplied by this is compared with AptitudeThreshold; for example a talent of
        /// 30 gives 6000, the lowest value that shows its bar.
        /// </summary>
        private const int AptitudeScale = 200;
        private const int AptitudeThreshold = 6000;

        /// <summary>
        /// Pet captured when the release prompt opens, read and cleared by _OnAbandonPetConfirm.
        /// </summary>
        private PetData m_AbandonPet;

        public override string fileName
        {
            get
            {
                return "Gui/Prefab_PC/Dlg_PetAttribute";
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
            if (!Prepared)
            {
                return;
            }
            m_pkBehaviour.m_Label_STR.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_STRAptitude.value = 0;
            m_pkBehaviour.m_Label_INT.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_INTAptitude.value = 0;
            m_pkBehaviour.m_Label_CON.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_CONAptitude.value = 0;
            m_pkBehaviour.m_Label_SPD.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_SPDAptitude.value = 0;
            m_pkBehaviour.m_Label_SPI.SetText(string.Empty);
            m_pkBehaviour.m_ProgressBar_SPIAptitude.value = 0;
            m_pkBehaviour.m_Label_ATN.SetText(string.Empty);
            m_pkBehaviour.m_Label_DEF.SetText(string.Empty);
            m_pkBehaviour.m_Label_SpellDamage.SetText(string.Empty);
            m_pkBehaviour.m_Label_RES.SetText(string.Empty);
            m_pkBehaviour.m_Label_HurtToAI.SetText(string.Empty);
            m_pkBehaviour.m_Label_DamageReductionToAI.SetText(string.Empty);
            m_pkBehaviour.m_Label_HIT.SetText(string.Empty);
            m_pkBehaviour.m_Label_PER.SetText(string.Empty);
            m_pkBehaviour.m_Label_Power.SetText(string.Empty);
            m_pkBehaviour.m_Label_PhysicsAttack.SetText(string.Empty);
            m_pkBehaviour.m_Label_MagicAttack.SetText(string.Empty);
            m_pkBehaviour.m_Label_Star.SetText(string.Empty);
            m_pkBehaviour.m_Label_Strength.SetText(string.Empty);
            m_pkBehaviour.m_Label_CriticalHurt.SetText(string.Empty);
            m_pkBehaviour.m_Group_AttackType1.SetVisible(true);
            m_pkBehaviour.m_Group_AttackType2.SetVisible(false);
            // The star and strength caption labels stay hidden until their values are filled in.
            m_pkBehaviour.m_Label_StarName.SetVisible(false);
            m_pkBehaviour.m_Label_StrengthName.SetVisible(false);
        }

        protected override void OnPrepared()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            Reset();
            PetData owner = PetManager.Instance().PetGetCur();
            // No pet or no template row returns early, leaving the blank state from Reset.
            if (null == owner)
            {
                return;
            }
            var rst = PetTable.Instance().GetDataBy((int)owner.petBaseId);
            if (null == rst)
            {
                return;
            }
            m_pkBehaviour.m_Group_AttackType1.SetVisible(rst.GetOccupationType() == 1);
            m_pkBehaviour.m_Group_AttackType2.SetVisible(rst.GetOccupationType() == 2);
            m_pkBehaviour.m_Label_PhysicsAttack.SetText(owner.petPAtk.ToString());
            m_pkBehaviour.m_Label_MagicAttack.SetText(owner.petMAtk.ToString());

            // The train talent is chosen by occupation type (A for 1, B for 2); any other type
            // keeps 0, which gives a star value of 0.
            float trainValue = 0;
            if (rst.GetOccupationType() == 1)
            {
                trainValue = rst.GetTrainTalentA();
            }
            else if (rst.GetOccupationType() == 2)
            {
                trainValue = rst.GetTrainTalentB();
            }
            // The divisor falls as the level rises; for example level 50 gives 18, and a talent of
            // 36 then shows 36 / 18 * 100 = 200. At level 500 the divisor is 0 and the value shows
            // 0.
            float star = 20 - 0.04f * owner.petLevel;
            float value = star != 0 ? trainValue / star : 0;
            m_pkBehaviour.m_Label_Star.SetText(((int)(value * 100)).ToString());
            m_pkBehaviour.m_Label_StarName.SetVisible(true);

            IntensifyData robj = IntensifyDataManager.Instance().GetDataBy(owner.petIntensifyLevel);
            // Strength shows the intensify percentage plus 100; for example 0.25 shows 125. With
            // no row for the level the label stays blank and its caption hidden.
            if (null != robj)
            {
                m_pkBehaviour.m_Label_Strength.SetText(((int)(robj.GetPercent() * 100) + 100).ToString());
                m_pkBehaviour.m_Label_StrengthName.SetVisible(true);
            }

            // Each label shows the pet value read on its line, so the label name and the value
            // name can differ, for example INT shows petSpeedVal.
            m_pkBehaviour.m_Label_STR.SetText(((int)owner.petPowerVal).ToString());
            m_pkBehaviour.m_ProgressBar_STRAptitude.SetVisible(((rst.GetTrainTalentQ() * AptitudeScale) >= AptitudeThreshold));

            m_pkBehaviour.m_Label_INT.SetText(((int)owner.petSpeedVal).ToString());
            m_pkBehaviour.m_ProgressBar_INTAptitude.SetVisible(((rst.GetTrainTalentW() * AptitudeScale) >= AptitudeThreshold));

            m_pkBehaviour.m_Label_CON.SetText(((int)owner.petIntellectVal).ToString());
            m_pkBehaviour.m_ProgressBar_CONAptitude.SetVisible(((rst.GetTrainTalentE() * AptitudeScale) >= AptitudeThreshold));

            m_pkBehaviour.m_Label_SPD.SetText(((int)owner.petPhysiqueVal).ToString());
            m_pkBehaviour.m_ProgressBar_SPDAptitude.SetVisible(((rst.GetTrainTalentR() * AptitudeScale) >= AptitudeThreshold));

            m_pkBehaviour.m_Label_SPI.SetText(((int)owner.petStaminaVal).ToString());
            m_pkBehaviour.m_ProgressBar_SPIAptitude.SetVisible(((rst.GetTrainTalentT() * AptitudeScale) >= AptitudeThreshold));

            m_pkBehaviour.m_Label_ATN.SetText(owner.petPAtk.ToString());
            m_pkBehaviour.m_Label_DEF.SetText(owner.petPDef.ToString());
            m_pkBehaviour.m_Label_SpellDamage.SetText(owner.petMAtk.ToString());
            m_pkBehaviour.m_Label_RES.SetText(owner.petMDef.ToString());
            m_pkBehaviour.m_Label_HurtToAI.SetText(owner.petAIAE.ToString());
            m_pkBehaviour.m_Label_DamageReductionToAI.SetText(owner.petAI.ToString());
            m_pkBehaviour.m_Label_HIT.SetText(owner.petHit.ToString());
            m_pkBehaviour.m_Label_PER.SetText(owner.petAvoid.ToString());
            m_pkBehaviour.m_Label_Power.SetText(owner.petSpeed.ToString());
            m_pkBehaviour.m_Label_CriticalHurt.SetText(owner.petCriticalAE.ToString());
        }        

        public override void RegisterEvent()
        {
            m_pkBehaviour.m_ImageButton_Restore.RegisterClickEventHandler(_OnExchangeButtonClick);
            m_pkBehaviour.m_ImageButton_Free.RegisterClickEventHandler(_OnAbandonButtonClick);
        }

        bool _OnExchangeButtonClick(IXUIButton button)
        {
            DlgBase<DlgPetRestore, DlgPetRestoreBehaviour>.singleton.

            SetVisible(true);
            return true;
        }

        /// <summary>
        /// The pet is kept until the user answers, because the box reports back asynchronously
        /// through _OnAbandonPetConfirm.
        /// </summary>
        bool _OnAbandonButtonClick(IXUIButton button)
        {
            PetData petData = PetManager.Instance().PetGetCur();
            if (null != petData)
            {
                m_AbandonPet = petData;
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
    }
}
