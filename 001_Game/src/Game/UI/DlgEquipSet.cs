/*
 * Shows a new equipment grade reached by boosting: the previous grade's name and attributes on the
 * left, the new grade's on the right. The grade is an index into the equip grade table.
 */
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEquipSet : DlgBase<DlgEquipSet, DlgEquipSetBehaviour>
    {
        private int m_iGrade;

        public override string fileName
        {
            get { return "DlgEquipSet.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        public void ShowGradeInfo(int grade)
        {
            m_iGrade = grade;
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            var list = DataEquipgradeManager.Instance.DataList;
            if (m_iGrade < 0 || m_iGrade >= list.Count)
            {
                return;
            }
            DataEquipgrade prev = m_iGrade > 0 ? list[m_iGrade - 1] : null;
            DataEquipgrade cur = list[m_iGrade];
            IXUILabel[] left = { uiBehaviour.m_Label_Attribute1, uiBehaviour.m_Label_Attribute2, uiBehaviour.m_Label_Attribute3, uiBehaviour.m_Label_Attribute4, uiBehaviour.m_Label_Attribute5, uiBehaviour.m_Label_Attribute6 };
            IXUILabel[] right = { uiBehaviour.m_Label_Attribute7, uiBehaviour.m_Label_Attribute8, uiBehaviour.m_Label_Attribute9, uiBehaviour.m_Label_Attribute10, uiBehaviour.m_Label_Attribute11, uiBehaviour.m_Label_Attribute12 };
            uiBehaviour.m_Function1.SetVisible(prev != null);
            ShowGrade(prev, uiBehaviour.m_Label_SetName1, left);
            ShowGrade(cur, uiBehaviour.m_Label_SetName2, right);
        }

        private void ShowGrade(DataEquipgrade data, IXUILabel name, IXUILabel[] labels)
        {
            name.SetText(data != null ? data.Desc : string.Empty);
            int n = 0;
            if (data != null)
            {
                for (int i = 0; i < data.Attribute.Count && i < data.Value.Count && n < labels.Length; i++)
                {
                    if (data.Value[i] != 0)
                    {
                        labels[n++].SetText(Function.GetAttrString(data.Attribute[i], data.Value[i]));
                    }
                }
            }
            for (; n < labels.Length; n++)
            {
                labels[n].SetText(string.Empty);
            }
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
