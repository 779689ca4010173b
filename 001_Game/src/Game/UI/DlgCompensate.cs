// The all-server compensation list that Reward opens while awards are waiting: one row per award id.
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgCompensate : DlgBase<DlgCompensate, DlgCompensateBehaviour>
    {
        public override string fileName { get { return "DlgCompensate.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            uiBehaviour.m_List_Award.Clear();
            foreach (var award in Reward.Instance.AllServerAwardDataList)
            {
                IXUIListItem item = uiBehaviour.m_List_Award.AddListItem();
                if (item != null)
                {
                    item.UId = award.m_uiID;
                    item.Data = award;
                }
            }
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
