/*
 * The chapter picker of the team setting: one page of the chapters of the team targets, with page buttons; a click on an item hands the
 * choice to DlgPartySetting and closes the picker.
 */
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPartySetting_1 : DlgBase<DlgPartySetting_1, DlgPartySetting_1Behaviour>
    {
        private const int PageSize = 8;
        private int m_nPage = 0;
        private readonly List<DataTeamselecttarget> m_Targets = new List<DataTeamselecttarget>();

        public override string fileName { get { return "DlgPartySetting_1.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
            m_nPage = 0;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_List_Target.RegisterListOnClickEventHandler(OnClickTarget);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickLeft);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickRight);
        }

        // Keeps one entry for each chapter of the given targets.
        public void SetTeamSelectTarget(HashSet<DataTeamselecttarget> targets)
        {
            m_Targets.Clear();
            m_nPage = 0;
            HashSet<int> seen = new HashSet<int>();
            foreach (DataTeamselecttarget target in targets)
            {
                if (seen.Add(target.ChapterIndex))
                {
                    m_Targets.Add(target);
                }
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            IXUIList list = uiBehaviour.m_List_Target;
            list.Clear();
            int first = m_nPage * PageSize;
            int last = System.Math.Min(first + PageSize, m_Targets.Count);
            for (int i = first; i < last; ++i)
            {
                IXUIListItem item = list.AddListItem();
                if (null == item)
                {
                    break;
                }
                item.Id = i;
                item.SetText("Label_Name", m_Targets[i].ChapterName);
            }
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", m_nPage + 1, System.Math.Max(1, PageNum)));
        }

        private bool OnClickTarget(IXUIListItem item)
        {
            if (item.Id < 0 || item.Id >= m_Targets.Count)
            {
                return false;
            }
            DataTeamselecttarget target = m_Targets[item.Id];
            DlgPartySetting.singleton.SetChapterInfo(target.ChapterIndex, target.ChapterName);
            SetVisible(false);
            return true;
        }

        private int PageNum
        {
            get { return (m_Targets.Count + PageSize - 1) / PageSize; }
        }

        private bool OnClickLeft(IXUIButton button)
        {
            if (m_nPage > 0)
            {
                --m_nPage;
                Refresh();
            }
            return true;
        }

        private bool OnClickRight(IXUIButton button)
        {
            if (m_nPage + 1 < PageNum)
            {
                ++m_nPage;
                Refresh();
            }
            return true;
        }

        private bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
