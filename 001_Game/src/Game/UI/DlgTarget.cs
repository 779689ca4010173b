/*
 * Desktop target panel: the selected character's portrait, name, level and HP. A boss's HP can be
 * split into several bars (SetHPBarNum); the bar then shows the fill of the current bar and the
 * count label the bars left. Refreshes at most every UPDATE_TIME seconds while shown, and hides
 * when the selection is gone.
 */
using UnityEngine;
using Localization;

namespace Game.UI
{
    public class DlgTarget : DlgBase<DlgTarget, DlgTargetBehaviour>, IDlgTargetDynamic, IDlgDynamic
    {
        const float UPDATE_TIME = 0.5f;

        float m_lastUpdateTime = 0;
        int m_nHPBarNum = 1;
        string m_strHeadTexture = string.Empty;

        public override string fileName { get { return "dlgtarget.ui"; } }

        public override bool Persist { get { return true; } }

        public void SetHPBarNum(int nNum)
        {
            m_nHPBarNum = nNum > 0 ? nNum : 1;
        }

        public void PreLoadTargetHeadTexture(string strHead)
        {
            m_strHeadTexture = strHead;
            if (Prepared)
            {
                uiBehaviour.m_Texture_Target.SetTexture(strHead);
            }
        }

        public void RefreshTarget()
        {
            Refresh();
        }

        public override void Update()
        {
            if (Time.time - m_lastUpdateTime > UPDATE_TIME)
            {
                Refresh();
                m_lastUpdateTime = Time.time;
            }
        }

        protected override void OnRefresh()
        {
            Character target = CharacterManager.Instance.SelectedCharacter;
            if (target == null)
            {
                SetVisible(false);
                return;
            }
            float fRate = target.HpMax > 0 ? target.Hp / (float)target.HpMax : 1f;
            // With 3 bars and 50% HP: 2 bars left, the current one half full.
            float fBars = fRate * m_nHPBarNum;
            int nBarsLeft = Mathf.CeilToInt(fBars);
            uiBehaviour.m_ProgressBar_HP.value = nBarsLeft > 0 ? fBars - (nBarsLeft - 1) : 0f;
            uiBehaviour.m_Label_HPNum.SetText(m_nHPBarNum > 1 ? nBarsLeft.ToString() : string.Empty);
            uiBehaviour.m_Label_MonsterHP.SetText(((int)(fRate * 100)).ToString() + StringTable.PercentSign());
            uiBehaviour.m_Label_MonsterLv.SetText(target.Level.ToString());
            uiBehaviour.m_Label_MonsterName.SetText(target.Name);

            Monster monster = target as Monster;
            string strHead = monster != null && monster.Data != null ? monster.Data.TargetHead : m_strHeadTexture;
            if (!string.IsNullOrEmpty(strHead))
            {
                uiBehaviour.m_Texture_Target.SetTexture(strHead);
            }
        }
    }
}
