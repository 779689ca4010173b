/*
 * Fills the rating panel from ActivityService's current entry, then opens the award panel after a
 * delay. RefreshView writes time, money, experience and the rating standard into labels and shows
 * one group chosen by the rating. While this panel is visible, Update opens DlgEctypeAward once
 * real time since startup passes the show end time plus the award start offset.
 */
using UnityEngine;
using App.Tiles;
using Localization;
using Platform;

namespace Game.UI
{
    public class DlgEctypeRating : DlgBase<DlgEctypeRating, DlgEctypeRatingBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.EctypeRatingDialog();
            }

        }

        public override int layer
        {
            get
            {
                return 0;
            }
        }

        public override void RegisterEvent()
        {
            
        }

        protected override void RefreshView()
        {
            // Each value comes from a separate GetCurEctypeInfo call. The later SetText on
            // m_Label_Standard replaces this rating, so that label ends up showing
            // GetRatingStandard.
            this.behaviour.m_Label_Standard.SetText(ActivityService.Instance().GetCurEctypeInfo().rating.ToString());
            this.behaviour.m_Label_Time.SetText(ActivityService.Instance().GetCurEctypeInfo().takeTime.ToString());
            this.behaviour.m_Label_AwardMoney.SetText(ActivityService.Instance().GetCurEctypeInfo().awardMoney.ToString());
            this.behaviour.m_Label_AwardExp.SetText(ActivityService.Instance().GetCurEctypeInfo().awardExp.ToString());
            this.behaviour.m_Label_Standard.SetText(ActivityService.Instance().GetRatingStandard().ToString());
     
            // Ratings 1, 2 and 3 each show exactly one of the S, SS and SSS groups; any other
            // value leaves all three groups as they were.
            switch (ActivityService.Instance().GetCurEctypeInfo().rating)
            {
                case 1:
                    this.behaviour.m_Group_S.SetVisible(true);
                    this.behaviour.m_Group_SS.SetVisible(false);
                    this.behaviour.m_Group_SSS.SetVisible(false);
                    break;
                case 2:
                    this.behaviour.m_Group_S.SetVisible(false);
                    this.behaviour.m_Group_SS.SetVisible(true);
                    this.behaviour.m_Group_SSS.SetVisible(false);
                    break;
                case 3:
                    this.behaviour.m_Group_S.SetVisible(false);
                    this.behaviour.m_Group_SS.SetVisible(false);
                    this.behaviour.m_Group_SSS.SetVisible(true);
                    break;
            }
            
        }

        public override void Update()
        {
            if (!IsVisible())
            {
                return;
            }
            // The visibility check calls SetVisible only while the award panel is hidden. For
            // example, with end time 100 and offset 3, the award panel opens on the first visible
            // frame after 103 s.
            if (Time.realtimeSinceStartup > ActivityService.Instance().GetShowEndTime() + ClientState.GetInstance().AwardStartTime() && !DlgEctypeAward.singleton.IsVisible())
            {
                DlgEctypeAward.singleton.SetVisible(true);
            }
        }

        protected override void ReleaseResources()
        {

        }
    }
}
