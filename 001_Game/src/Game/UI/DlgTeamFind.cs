/*
 * Shows the party search panel: each refresh rebuilds its list with one empty item per search
 * entry that TeamService reports, and the open button shows the search cancel panel.
 */
using UnityEngine;
using Game;
using Game.UI;
using Game.UI.UICommon;
using Gameplay;

namespace Game.UI
{
    public class DlgTeamFind : DlgBase<DlgTeamFind, DlgTeamFindBehaviour>
    {
        public override string fileName
        {
            get { return "Dlg_TeamFind"; }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // The list is cleared first so repeated refreshes do not stack items, and the items
            // get no content here.
            GetBehaviour().m_List.Clear();
            for (int i = 0; i < TeamService.GetSingleton().FindMemberNum(); i++)
            {
                GetBehaviour().m_List.AddListItem();
            }
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_ImageButton_Open.RegisterClickEventHandler(OnButtonClick_Open);
        }

        private bool OnButtonClick_Open(IXUIButton button)
        {
            DlgBase<DlgTeamFindCancel, DlgTeamFindCancelBehaviour>.singleton.SetVisible(true);
            return true;
        }
    }
}
