/*
 * Tip of a corpse demon's passive effect: the demon that carries it, the effect's name and icon,
 * and the demon's intro text. A mouse press hides it (UIManager).
 */
using Game.Data;

namespace Game.UI
{
    public class DlgDevilPetPassivity : DlgBase<DlgDevilPetPassivity, DlgDevilPetPassivityBehaviour>
    {
        private int m_iImpEffectCsvId;

        public override string fileName { get { return "dlgdevilpetpassivity.ui"; } }

        public void ShowTip(int iImpEffectCsvId)
        {
            m_iImpEffectCsvId = iImpEffectCsvId;
            if (Prepared && IsVisible())
            {
                OnShow();
            }
        }

        protected override void OnShow()
        {
            DataImpeffect dataEffect = DataImpeffectManager.Instance.GetDataByImpEffectID(m_iImpEffectCsvId);
            if (dataEffect != null)
            {
                uiBehaviour.m_Label_SkillName.SetText(dataEffect.Name);
                uiBehaviour.m_Text_Icon_S2.SetTexture(dataEffect.Icon);
            }
            DataImp dataImp = DataImpManager.Instance.DataList.Find(d => d.ImpEffectID == m_iImpEffectCsvId);
            if (dataImp != null)
            {
                uiBehaviour.m_Label_Name.SetText(dataImp.Name);
                uiBehaviour.m_Label_SkillInfo.SetText(dataImp.IntroText);
            }
        }
    }
}
