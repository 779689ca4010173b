/*
 * Fills the mount attribute panel from the current ride pet's data. OnShow calls Refresh, and
 * OnRefresh looks up the ride's config by its Id. It then writes the power, HP, attack, defence,
 * critical, tenacity and dodge labels. Each stat pairs a base value read from the config with an
 * extra value held on RideInfo, and shows either one number or the base plus the extra. A speed
 * label is filled from buff records for the ride's land, and ShowDpad updates only the power
 * label, and only while the dialog is prepared and visible.
 */
using System.Collections.Generic;
using Game.UI;
using a;
using App.Configuration;
using Localization;

namespace Game.UI
{
    public class DlgRideAttr : DlgBase<DlgRideAttr, DlgRideAttrBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2964();
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        override protected void OnShow()
        {
            Refresh();
        }

        override protected void OnRefresh()
        {
            // With no ride pet data, or no config for its Id, the whole refresh is skipped and
            // every label keeps its earlier text.
            if (RideManager.GetInstance().RidePetData == null) return;
            RideConfig configData = ConfigManager.GetInstance().GetRideData((int)RideManager.GetInstance().RidePetData.RideInfo.Id);
            if (configData == null) return;
            base.GetBehaviour().m_Label_Power.SetText(RideManager.GetInstance().RidePetData.AppearAttributes.ToString());
            int MaxHp = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.BASE_MAX_HP);
            int ExtraMaxHp = RideManager.GetInstance().RidePetData.RideInfo.MaxHP;
            // A zero extra value picks the single-number format. Any other value uses the
            // two-number format, with the separator string between base and extra. The same
            // pattern repeats for each stat below.
            string strMaxHP = ExtraMaxHp == 0 ? string.Format(StringTable.ResourceString36(), MaxHp) : string.Format(StringTable.CachedString2965(), MaxHp, StringTable.ResourceString200(), ExtraMaxHp);
            base.GetBehaviour().m_Label_HP.SetText(strMaxHP);
            //攻击
            int Attack = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.ATTACK);
            int ExtraAttack = RideManager.GetInstance().RidePetData.RideInfo.Attack;
            string StrAttack = ExtraAttack == 0 ? string.Format(StringTable.ResourceString36(), Attack) : string.Format(StringTable.CachedString2965(), Attack, StringTable.ResourceString200(), ExtraAttack);
            base.GetBehaviour().m_Label_Attack.SetText(StrAttack);
            //防御
            int Defend = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.DEFEND);
            int ExtraDefend = RideManager.GetInstance().RidePetData.RideInfo.Defence;
            string StrDefend = ExtraDefend == 0 ? string.Format(StringTable.ResourceString36(), Defend) : string.Format(StringTable.CachedString2965(), Defend, StringTable.ResourceString200(), ExtraDefend);
            base.GetBehaviour().m_Label_Defence.SetText(StrDefend);
            //暴击
            int CriticalHurt = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.CRITICAL_HURT);
            int ExtraCriticalHurt = RideManager.GetInstance().RidePetData.RideInfo.CriticalHurt;
            // Critical values are held scaled by 100 and shown as floats, so a base of 250 with an
            // extra of 30 is formatted as 2.5 and 0.3. This stat uses its own pair of format
            // strings.
            string StrCriticalHurt = ExtraCriticalHurt == 0 ? string.Format(StringTable.ResourceString37(), CriticalHurt * 0.01f) : string.Format(StringTable.CachedString2966(), CriticalHurt * 0.01f, StringTable.ResourceString200(), ExtraCriticalHurt * 0.01f);
            base.GetBehaviour().m_Label_CriticalHurt.SetText(StrCriticalHurt);
            //命中
            int Tenacity = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.TENACITY);
            int ExtraTenacity = RideManager.GetInstance().RidePetData.RideInfo.Tenacity;
            string StrTenacity = ExtraTenacity == 0 ? string.Format(StringTable.ResourceString36(), Tenacity) : string.Format(StringTable.CachedString2965(), Tenacity, StringTable.ResourceString200(), ExtraTenacity);
            base.GetBehaviour().m_Label_Hit.SetText(StrTenacity);
            //闪避
            int Dodge = RideManager.GetInstance().GetAttrByString(configData, RideManager.AttributeKind.DODGE);
            int ExtraDodge = RideManager.GetInstance().RidePetData.RideInfo.Dodge;
            string StrDodge = ExtraDodge == 0 ? string.Format(StringTable.ResourceString36(), Dodge) : string.Format(StringTable.CachedString2965(), Dodge, StringTable.ResourceString200(), ExtraDodge);
            base.GetBehaviour().m_Label_Dodge.SetText(StrDodge);
            //战斗速度
            base.GetBehaviour().m_Label_Speed.SetText(string.Empty);
            List<BuffRecord> listRidepetRevise = BuffTable.GetInstance().GetRidepetAppearElementData(configData.GetLand());

            // When several records match, each one overwrites the label, so the last match is what
            // is shown. Only the first entry of its attribute array is used.
            foreach (BuffRecord ConfigData in listRidepetRevise)
            {
                if (configData.GetAppearElement() == ConfigData.GetAppearElement())
                {
                    base.GetBehaviour().m_Label_Speed.SetText(string.Format(StringTable.ResourceString191(), ConfigData.GetAttribute()[0]));
                }
            }
        }

        /// <summary>
        /// Hides the base ShowDpad for callers holding a DlgRideAttr, while code inside this class
        /// calls the base accessor explicitly to reach the widgets. The early return leaves the
        /// label untouched before the panel is prepared or while it is hidden.
        /// </summary>
        public void ShowDpad()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            base.GetBehaviour().m_Label_Power.SetText(RideManager.GetInstance().RidePetData.AppearAttributes.ToString());
        }
    }
}
