/*
 * Controls the pet function menu and the six pet sub-dialogs it switches between. A private
 * ShowType picks which sub-dialog is visible. Checkbox handlers call SwitchShowType, which stores
 * the type and either refreshes the open menu or opens it. RefreshView then ticks only the
 * matching checkbox and shows only the matching sub-dialog. Hiding the menu hides the pet dialog
 * and every sub-dialog with it.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPetFunction : DlgBase<DlgPetFunction, DlgPetFunctionBehaviour>
    {
        /// <summary>
        /// The field is never initialised, so it starts at ShowType.Attribute (value 0) and the
        /// first opening shows the attribute page.
        /// </summary>
        private ShowType _nShowType;

        #region 系统函数

        public override string fileName
        {
            get { return Localization.StringTable.GetPetFunctionFileName(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        /// <summary>
        /// DlgPet is made visible and the main dialog switched to the Pet tab before Refresh, so
        /// the refresh works with the pet dialog already shown.
        /// </summary>
        protected override void OnShow()
        {
            if (!DlgPet.singleton.IsVisible())
            {
                DlgPet.singleton.SetVisible(true);
            }

            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);

            Refresh();
        }

        /// <summary>
        /// Example: with Integrate, only the Integrate checkbox is ticked, only DlgPetIntegrate is
        /// shown, and DlgPet is hidden. Any other type keeps DlgPet visible. DlgPet is refreshed in
        /// both cases.
        /// </summary>
        protected override void RefreshView()
        {
            mBehaviour.m_Checkbox_PetAttribute.bChecked = (_nShowType == ShowType.Attribute);
            mBehaviour.m_Checkbox_PetIntensify.bChecked = (_nShowType == ShowType.Intensify);
            mBehaviour.m_Checkbox_PetSkill.bChecked= (_nShowType == ShowType.Skill);
            mBehaviour.m_Checkbox_PetStar.bChecked = (_nShowType == ShowType.Star);
            mBehaviour.m_Checkbox_PetRebirth.bChecked = (_nShowType == ShowType.Rebirth);
            mBehaviour.m_Checkbox_PetIntegrate.bChecked = (_nShowType == ShowType.Integrate);

            DlgPetAttribute.singleton.SetVisible(_nShowType == ShowType.Attribute);
            DlgPetIntensify.singleton.SetVisible(_nShowType == ShowType.Intensify);
            DlgPetSkill.singleton.SetVisible(_nShowType == ShowType.Skill);
            DlgPetStar.singleton.SetVisible(_nShowType == ShowType.Star);
            DlgPetReborn.singleton.SetVisible(_nShowType == ShowType.Rebirth);
            DlgPetIntegrate.singleton.SetVisible(_nShowType == ShowType.Integrate);
            DlgPet.singleton.SetVisible((_nShowType != ShowType.Integrate));
            DlgPet.singleton.Refresh();
        }

        #endregion

        #region 函数

        #region 子窗口显示控制
        /// <summary>
        /// Returns early only when the type is unchanged and the menu is already visible. Ticking
        /// Skill while the Skill page is open does nothing, but ticking Skill while the menu is
        /// hidden opens it.
        /// </summary>
        public void SwitchShowType(ShowType t)
        {
            if (_nShowType == t)
            {
                if (IsVisible())
                { 
                    return ;
                }
            }

            if (_nShowType != t)
            {
                _nShowType = t;
            }

            // An open menu is refreshed in place; a hidden one is opened through SetVisible(true).
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        #endregion

        #region Override
        /// <summary>
        /// The base call runs first. Hiding cascades to DlgPet and all six sub-dialogs, but showing
        /// leaves them to RefreshView.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (!visible)
            {
                DlgPet.singleton.SetVisible(false);
                DlgPetAttribute.singleton.SetVisible(false);
                DlgPetIntensify.singleton.SetVisible(false);
                DlgPetSkill.singleton.SetVisible(false);
                DlgPetStar.singleton.SetVisible(false);
                DlgPetReborn.singleton.SetVisible(false);
                DlgPetIntegrate.singleton.SetVisible(false);
            }
        }
        #endregion

        #endregion

        #region 事件

        #region 注册事件
        /// <summary>
        /// Binds all six checkbox handlers. The behaviour fields must be non-null by this point.
        /// </summary>
        public override void RegisterEvent()
        {
            mBehaviour.m_Checkbox_PetAttribute.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetAttribute);
            mBehaviour.m_Checkbox_PetIntensify.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetIntensify);
            mBehaviour.m_Checkbox_PetSkill.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetSkill);
            mBehaviour.m_Checkbox_PetStar.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetStar);
            mBehaviour.m_Checkbox_PetRebirth.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetReborn);
            mBehaviour.m_Checkbox_PetIntegrate.RegisterOnCheckEventHandler(OnCheckBoxCheck_PetIntegrate);
        }
        #endregion


        #region Handler

        /// <summary>
        /// Switches the main dialog to the Role tab and shows it, then hides this menu, which
        /// through the override also hides the pet dialogs.
        /// </summary>
        bool OnReturnBtnClicked(IXUIButton btn)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
            DlgMain.singleton.SetVisible(true);
            SetVisible(false);
            return true;
        }

        bool OnHelpBtnClicked(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        bool OnCheckBoxCheck_PetAttribute(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Attribute);
            return true;
        }

        bool OnCheckBoxCheck_PetIntensify(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Intensify);
            return true;
        }

        bool OnCheckBoxCheck_PetSkill(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Skill);
            return true;
        }

        bool OnCheckBoxCheck_PetStar(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Star);
            return true;
        }

        bool OnCheckBoxCheck_PetReborn(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Rebirth);
            return true;
        }
        bool OnCheckBoxCheck_PetIntegrate(IXUICheckBox btn)
        {
            SwitchShowType(ShowType.Integrate);
            return true;
        }
        #endregion

        #endregion
        /// <summary>
        /// Values are implicit after Attribute = 0, so the field's default value is Attribute.
        /// </summary>
        public enum ShowType
        {
            Attribute = 0,  // 按钮类型  属性
            Intensify,     // 按钮类型  强化
            Skill,     // 按钮类型  技能
            Star,     // 按钮类型  宿星
            Rebirth,     // 按钮类型      重生
            Integrate
        }
    }
}
