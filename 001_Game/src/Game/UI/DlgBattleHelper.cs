/*
 * Drives the battle-helper dialog that edits the automatic-fighting settings held by the
 * AutoFightManager singleton. Init gathers the four skill slots from the behaviour into parallel
 * arrays, and RegisterEvent attaches handlers to the widgets. RefreshView copies the current state
 * into the widgets: the start and stop buttons, medicine threshold, medicine toggles, skill
 * selections with names and icons, and hang radius. Each handler writes its widget's new value
 * straight back into the config object returned by GetConfig and refreshes its own label where
 * there is one. Hiding the dialog reports to the manager through OnDialogHidden.
 */
namespace Game.UI
{
    using App.Configuration;
    using App.Tiles;
    using Flags;
    using Game.UI.UICommon;
    using Gameplay;
    using Localization;
    using global::Session;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class DlgBattleHelper : DlgBase<DlgBattleHelper, DlgBattleHelperBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.DlgBattleHelperFileName();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the widgets from manager state, so it must run after Init has filled the skill
        /// arrays.
        /// </summary>
        protected override void RefreshView()
        {
            // Each refresh resets to the battle tab, with the group shown and its checkbox ticked.
            base.GetBehaviour().m_Group_Battle.SetVisible(true);
            base.GetBehaviour().m_Checkbox_Battle.bChecked = true;
            // Start and Stop take opposite values of IsAutoBatter, so exactly one of them is
            // visible.
            base.GetBehaviour().m_ImageButton_Start.SetVisible(!AutoFightManager.Instance().IsAutoBatter());
            base.GetBehaviour().m_ImageButton_Stop.SetVisible(AutoFightManager.Instance().IsAutoBatter());
            // The threshold is a fraction shown as a truncated percentage: 0.355 becomes 35.5 and
            // then 35.
            int num = (int) (AutoFightManager.Instance().GetConfig().MedicineHitPoint * 100f);
            base.GetBehaviour().m_Label_MedicineHp.SetText(num.ToString());
            base.GetBehaviour().m_Slider_MedicineHp.value = AutoFightManager.Instance().GetConfig().MedicineHitPoint;
            base.GetBehaviour().m_Checkbox_Medicine.bChecked = AutoFightManager.Instance().GetConfig().MedicineEnable;
            base.GetBehaviour().m_Checkbox_ShopMedicine.bChecked = AutoFightManager.Instance().GetConfig().ShopMedicineEnable;
            // The skill list depends on the main player's profession and assumes GetMainPlayer
            // returns a EntityBase, or the cast throws.
            List<EquippedSkill> areaSkillInfos = EquippedSkillRegistry.Instance().GetAreaSkillInfos(Flags.GameContext.GetMainPlayer().GetProfession());
            // Only skills returned for the player's profession are written. Slots with no matching
            // skill keep whatever they showed before.
            foreach (EquippedSkill skill in areaSkillInfos)
            {
                // Skill data comes from SkillManager when present. Otherwise level-1 data from
                // CoordinateFactory supplies the name and icon, and the checkbox is disabled
                // below.
                TimedTile skillInfo = SkillManager.Instance().GetSkillInfo(skill.SkillID);
                GridCoordinates attackSkill = null;
                if (skillInfo != null)
                {
                    attackSkill = skillInfo.Coordinates();
                }
                else
                {
                    attackSkill = CoordinateFactory.get().GetSkillInfo(skill.SkillID, 1);
                }
                if (attackSkill != null)
                {
                    // skill.Index is 1-based, so Index 1 fills slot 0 and reads SkillEnable[1].
                    // Config entry 0 is never used by this dialog.
                    int index = skill.Index - 1;
                    if (index < 100)
                    {
                        this.mSkillCheckBoxs[index].bChecked = AutoFightManager.Instance().GetConfig().SkillEnable[index + 1] > 0;
                        this.mSkillCheckBoxs[index].SetEnable(!(skillInfo == null));
                        this.mSkillNames[index].SetText(attackSkill.SkillBasicInfo.SkillName);
                        this.mSkillImages[index].SetTexture(attackSkill.SkillBasicInfo.SkillIconPath);
                    }
                }
            }
            // The radius range 3 to 100 maps linearly onto the slider's 0 to 1 range. A radius of
            // 51.5 gives (51.5 - 3) / 97 = 0.5, and OnHangRadius applies the inverse.
            base.GetBehaviour().m_Slider_HangRadius.value = (AutoFightManager.Instance().GetHangRadius() - 3f) / 97f;
            // The label reads the config's m_hangRadius field rather than GetHangRadius.
            base.GetBehaviour().m_Label_HangRadius.SetText(AutoFightManager.Instance().GetConfig().m_hangRadius.ToString());
        }

        /// <summary>
        /// Slot i in all three arrays refers to the same skill group, so the indices must stay
        /// aligned for RefreshView and OnSkillSeclet.
        /// </summary>
        public override void Init()
        {
            this.mSkillCheckBoxs[0] = base.GetBehaviour().m_Checkbox_Skill1;
            this.mSkillNames[0] = base.GetBehaviour().m_Label_Skill1;
            this.mSkillImages[0] = base.GetBehaviour().m_Texture_Skill1;
            this.mSkillCheckBoxs[1] = base.GetBehaviour().m_Checkbox_Skill2;
            this.mSkillNames[1] = base.GetBehaviour().m_Label_Skill2;
            this.mSkillImages[1] = base.GetBehaviour().m_Texture_Skill2;
            this.mSkillCheckBoxs[2] = base.GetBehaviour().m_Checkbox_Skill3;
            this.mSkillNames[2] = base.GetBehaviour().m_Label_Skill3;
            this.mSkillImages[2] = base.GetBehaviour().m_Texture_Skill3;
            this.mSkillCheckBoxs[3] = base.GetBehaviour().m_Checkbox_Skill4;
            this.mSkillNames[3] = base.GetBehaviour().m_Label_Skill4;
            this.mSkillImages[3] = base.GetBehaviour().m_Texture_Skill4;
        }

        /// <summary>
        /// All four skill checkboxes share one handler, which re-reads every slot rather than just
        /// the one that changed.
        /// </summary>
        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Checkbox_Battle.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnBattleInfomationBtnClick));
            base.GetBehaviour().m_ImageButton_Start.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnStartAutoBatterBtnClick));
            base.GetBehaviour().m_ImageButton_Stop.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnStopAutoBatterBtnClick));
            base.GetBehaviour().m_Slider_MedicineHp.RegisterValueChangeEventHandler(new SliderValueChangeEventHandler(this.OnMedicineHPSlider));
            base.GetBehaviour().m_Checkbox_Medicine.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnAutoMedicine));
            base.GetBehaviour().m_Checkbox_ShopMedicine.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnAutoShopMedicine));
            base.GetBehaviour().m_Checkbox_Skill1.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSkillSeclet));
            base.GetBehaviour().m_Checkbox_Skill2.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSkillSeclet));
            base.GetBehaviour().m_Checkbox_Skill3.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSkillSeclet));
            base.GetBehaviour().m_Checkbox_Skill4.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSkillSeclet));
            base.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnHide));
            base.GetBehaviour().m_Slider_HangRadius.RegisterValueChangeEventHandler(new SliderValueChangeEventHandler(this.OnHangRadius));
        }

        /// <summary>
        /// OnHide routes the close button here, so closing notifies the manager. Showing the dialog
        /// does not notify it.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);
            if (!bVisible)
            {
                AutoFightManager.Instance().OnDialogHidden();
            }
        }

        private bool OnAutoMedicine(IXUICheckBox ic)
        {
            // Writes straight into the shared config object, and nothing here does more than that
            // assignment.
            AutoFightManager.Instance().GetConfig().MedicineEnable = ic.bChecked;
            return true;
        }

        private bool OnFlyAttackHitPoint(IXUISlider slider)
        {
            AutoFightManager.Instance().GetConfig().FlyAttackHitPoint = slider.value;
            return true;
        }

        private bool OnAutoShopMedicine(IXUICheckBox ic)
        {
            AutoFightManager.Instance().GetConfig().ShopMedicineEnable = ic.bChecked;
            return true;
        }

        private bool OnBattleInfomationBtnClick(IXUICheckBox ic)
        {
            // A ticked checkbox shows the settings group, and an unticked one hides it.
            base.GetBehaviour().m_Group_Battle.SetVisible(ic.bChecked);
            return true;
        }

        private bool OnBattleInfomationSettingBtnClick(IXUICheckBox ic)
        {
            base.GetBehaviour().m_Group_Battle.SetVisible(!ic.bChecked);
            return true;
        }

        private bool OnOption1(IXUICheckBox ic)
        {
            AutoFightManager.Instance().GetConfig().OptionEnable1 = ic.bChecked;
            return true;
        }

        private bool OnOption2(IXUICheckBox ic)
        {
            AutoFightManager.Instance().GetConfig().OptionEnable2 = ic.bChecked;
            return true;
        }

        private bool OnFlyAttackEnable(IXUICheckBox ic)
        {
            AutoFightManager.Instance().GetConfig().FlyAttackEnable = ic.bChecked;
            return true;
        }

        private bool OnOption3(IXUICheckBox ic)
        {
            AutoFightManager.Instance().GetConfig().OptionEnable3 = ic.bChecked;
            return true;
        }

        private bool OnHangRadius(IXUISlider slider)
        {
            if (slider != null)
            {
                // Inverse of the RefreshView mapping: slider 0 gives radius 3, 1 gives 100, and
                // 0.25 gives 27.25.
                AutoFightManager.Instance().SetHangRadius(3f + (slider.value * 97f));
                // The label is refreshed from m_hangRadius after SetHangRadius, so it shows
                // whatever the manager stored rather than the computed argument.
                base.GetBehaviour().m_Label_HangRadius.SetText(AutoFightManager.Instance().GetConfig().m_hangRadius.ToString());
            }
            return true;
        }

        private bool OnHide(IXUIButton differ)
        {
            this.SetVisible(false);
            return true;
        }

        private bool OnMedicineHPSlider(IXUISlider slider)
        {
            // Stores the raw slider fraction, and the label shows it as a truncated percentage, as
            // in RefreshView.
            AutoFightManager.Instance().GetConfig().MedicineHitPoint = slider.value;
            base.GetBehaviour().m_Label_MedicineHp.SetText(((int) (slider.value * 100f)).ToString());
            return true;
        }

        private bool OnSkillSeclet(IXUICheckBox ic)
        {
            // Copies every slot in order, so checkbox i sets SkillEnable[i + 1] to 1 or 0. The
            // loop stops at the smaller of the slot count and SkillEnable.Length - 1, so a shorter
            // config array is not written past its end.
            for (int i = 0; (i < this.mSkillCheckBoxs.Length) && (i < (AutoFightManager.Instance().GetConfig().SkillEnable.Length - 1)); i++)
            {
                if (this.mSkillCheckBoxs[i] != null)
                {
                    AutoFightManager.Instance().GetConfig().SkillEnable[i + 1] = (byte) (this.mSkillCheckBoxs[i].bChecked ? 1 : 0);
                }
            }
            return true;
        }

        private bool OnStartAutoBatterBtnClick(IXUIButton ib)
        {
            // The manager is told first, then the buttons swap without re-querying IsAutoBatter.
            // RefreshView checks it again on the next refresh.
            AutoFightManager.Instance().OnStartAutoBatter();
            base.GetBehaviour().m_ImageButton_Start.SetVisible(false);
            base.GetBehaviour().m_ImageButton_Stop.SetVisible(true);
            return true;
        }

        private bool OnStopAutoBatterBtnClick(IXUIButton ib)
        {
            // Mirror of the start handler, with the buttons swapped back.
            AutoFightManager.Instance().OnStopAutoBatter();
            base.GetBehaviour().m_ImageButton_Start.SetVisible(true);
            base.GetBehaviour().m_ImageButton_Stop.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Four slots each, matching the four skill widget groups in the behaviour, and filled by
        /// Init.
        /// </summary>
        private IXUICheckBox[] mSkillCheckBoxs = new IXUICheckBox[4];
        private IXUILabel[] mSkillNames = new IXUILabel[4];
        private IXUIPicture[] mSkillImages = new IXUIPicture[4];
    }

}
