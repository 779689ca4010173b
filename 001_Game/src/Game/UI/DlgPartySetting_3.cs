/*
 * The difficulty picker of the team setting: the difficulties of the chosen chapter and stage; a click on an item hands the
 * choice to DlgPartySetting and closes the picker.
 */
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPartySetting_3 : DlgBase<DlgPartySetting_3, DlgPartySetting_3Behaviour>
    {
        private readonly List<DataTeamselecttarget> m_Targets = new List<DataTeamselecttarget>();

        public override string fileName { get { return "DlgPartySetting_3.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_List_Target.RegisterListOnClickEventHandler(OnClickTarget);
        }

        protected override void OnShow()
        {
            m_Targets.Clear();
            List<DataTeamselecttarget> targets = TeamSelectTargetManager.Instance.GetTeamSelectTarget(
                DlgPartySetting.singleton.m_iChapterIndex, DlgPartySetting.singleton.m_iStageIndex);
            if (null != targets)
            {
                m_Targets.AddRange(targets);
            }
            Refresh();
        }

        protected override void OnRefresh()
        {
            IXUIList list = uiBehaviour.m_List_Target;
            list.Clear();
            int first = 0;
            int last = m_Targets.Count;
            for (int i = first; i < last; ++i)
            {
                IXUIListItem item = list.AddListItem();
                if (null == item)
                {
                    break;
                }
                item.Id = i;
                item.SetText("Label_Name", m_Targets[i].DiffName);
            }
        }

        private bool OnClickTarget(IXUIListItem item)
        {
            if (item.Id < 0 || item.Id >= m_Targets.Count)
            {
                return false;
            }
            DataTeamselecttarget target = m_Targets[item.Id];
            DlgPartySetting.singleton.SetDiffInfo(target.DiffIndex, target.DiffName);
            SetVisible(false);
            return true;
        }

        private bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
