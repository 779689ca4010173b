/*
 * Shows a pet before and after a quality change side by side. The icon frame, name and attributes
 * for the previous quality go in the 01 controls, and those for the current quality go in the 02
 * controls. ShowInfo stores the pet record and the previous quality, then makes the dialog
 * visible. OnShow fills every control through RefreshShowInfo and records the show time. The
 * dialog closes from its close button, or through ProcessMousePress once at least one second has
 * passed since it was shown.
 */
using UnityEngine;
using Game;
using Game.UI;
using Game.UI.UICommon;
using DataTable;
using Game.Logic;

namespace Game.UI
{
    public class DlgPetQuality : DlgBase<DlgPetQuality, DlgPetQualityBehaviour>
    {
        /// <summary>
        /// Set only by ShowInfo. RefreshShowInfo reads it without a null check, so ShowInfo must be
        /// called before the dialog is shown.
        /// </summary>
        client.protocol.NewClientPetInfo m_PetInfo;
        int m_iPrevQuality;
        /// <summary>
        /// Holds Time.time from the last OnShow, which ProcessMousePress uses to ignore presses
        /// during the first second.
        /// </summary>
        float m_fShowTime = 0;

        public override string fileName
        {
            get { return "DlgPetQuality.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        protected override void OnShow()
        {
            RefreshShowInfo();
            m_fShowTime = Time.time;
        }

        public void RefreshShowInfo()
        {
            // If no pet table row matches the ID, the method returns before touching any control,
            // so the controls keep their previous contents.
            DataPet tPetData = DataPetManager.Instance.GetDataByID((int)m_PetInfo.m_dwPetID);
            if (tPetData == null)
            {
                return;
            }

            // 品质图标
            RolePetNew.Instance.GetPetQuality(m_PetInfo.m_btQuality);
            uiBehaviour.m_Text_PetHead01.SetTexture(tPetData.PetIcon);
            // Both heads use the same pet icon. Only the quality frame differs: head 01 uses
            // m_iPrevQuality and head 02 uses the current m_btQuality.
            uiBehaviour.m_Sprite_PetHead01.SetSprite(Function.GetQualitySprite(RolePetNew.Instance.GetPetQuality(m_iPrevQuality)));
            uiBehaviour.m_Text_PetHead02.SetTexture(tPetData.PetIcon);
            uiBehaviour.m_Sprite_PetHead02.SetSprite(Function.GetQualitySprite(RolePetNew.Instance.GetPetQuality(m_PetInfo.m_btQuality)));

            // 星级
            uiBehaviour.m_Sprite_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 0));
            uiBehaviour.m_Sprite_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 1));
            uiBehaviour.m_Sprite_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 2));
            uiBehaviour.m_Sprite_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 3));
            uiBehaviour.m_Sprite_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 4));
            // Both star rows use the same thresholds on the current m_btStar: star n is lit when
            // m_btStar > n-1. With m_btStar 3, stars 01–03 and 06–08 are lit.
            uiBehaviour.m_Sprite_Star06.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 0));
            uiBehaviour.m_Sprite_Star07.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 1));
            uiBehaviour.m_Sprite_Star08.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 2));
            uiBehaviour.m_Sprite_Star09.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 3));
            uiBehaviour.m_Sprite_Star10.SetSprite(RolePetNew.Instance.GetStarSprite(m_PetInfo.m_btStar > 4));

            // 名称
            uiBehaviour.m_Label_Name01.SetText(RolePetNew.Instance.GetPetNameByInfo(m_PetInfo, m_iPrevQuality));
            uiBehaviour.m_Label_Name02.SetText(RolePetNew.Instance.GetPetNameByInfo(m_PetInfo));

            // 属性和技能
            NewPetAttribute tPrevAttribute = RolePetNew.Instance.GetPetAttributeByInfoQuality(m_PetInfo, m_iPrevQuality);
            string strAttr = RolePetNew.Instance.GetPetAttrStrByAttribute(tPrevAttribute);
            DataPetquality tPrevDataPetQuality = DataPetqualityManager.Instance.GetDataByQuality(m_iPrevQuality);
            if (tPrevDataPetQuality != null)
            {
                Skill tSkill = SkillManager.Instance.GetSkill(tPetData.SkillId, tPrevDataPetQuality.SkillLevel);
                if (tSkill != null)
                {
                    // The skill text is appended directly after the attribute string with no
                    // separator. It is left out if either the quality row or the skill is missing.
                    strAttr += string.Format("{0} Lv {1}", tSkill.Data.SkillName, tPrevDataPetQuality.SkillLevel);
                }
            }
            uiBehaviour.m_Label_Attribute01.SetText(strAttr);

            NewPetAttribute tCurAttribute = RolePetNew.Instance.GetPetAttributeByInfo(m_PetInfo);
            string strCompareAttr = RolePetNew.Instance.GetPetCompareAttrStrByAttribute(tCurAttribute, tPrevAttribute);
            DataPetquality tCurDataPetQuality = DataPetqualityManager.Instance.GetDataByQuality(m_PetInfo.m_btQuality);
            if (tCurDataPetQuality != null)
            {
                Skill tSkill = SkillManager.Instance.GetSkill(tPetData.SkillId, tCurDataPetQuality.SkillLevel);
                if (tSkill != null)
                {
                    strCompareAttr += string.Format("{0} Lv {1}", tSkill.Data.SkillName, tCurDataPetQuality.SkillLevel);
                }

                // The green arrow is added only when both quality rows exist and the skill level
                // strictly rose. From level 2 to 3 the arrow is added; from 3 to 3 nothing is
                // added.
                if (tPrevDataPetQuality != null && tCurDataPetQuality.SkillLevel > tPrevDataPetQuality.SkillLevel)
                {
                    strCompareAttr += string.Format(" [{0}]{1}[-]", "00ff00", LocalString.Instance.Get("DlgTip_UpArrow"));
                }
            }
            uiBehaviour.m_Label_Attribute02.SetText(strCompareAttr);
        }

        public void ShowInfo(client.protocol.NewClientPetInfo petInfo, int prevQuality)
        {
            m_PetInfo = petInfo;
            m_iPrevQuality = prevQuality;
            SetVisible(true);
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public void ProcessMousePress()
        {
            // Closes only when the dialog is visible, Prepared is true and at least one second has
            // passed. If the dialog was shown at 10.4, a press at 11.2 (0.8 s later) is ignored
            // and a press at 11.5 closes it.
            if (IsVisible() && Prepared && Time.time - m_fShowTime >= 1)
            {
                SetVisible(false);                
            }
        }
    }
}
