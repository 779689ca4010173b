/*
 * Dialog controller paired with DlgRideFeedBehaviour through DlgBase, loading its layout from the
 * path fileName returns. RegisterEvent attaches click handlers to the normal and luxury feed
 * buttons, and both handlers do nothing but return true.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgRideFeed : DlgBase<DlgRideFeed, DlgRideFeedBehaviour>
    {
        public override string fileName
        {
            #region

            get { return "LeaseRide/DlgRideFoster"; }

            #endregion

        }

        public override void RegisterEvent()
        {
            mBehaviour.m_Button_NormalFeed.RegisterClickEventHandler(
                (btn) =>
                {
                    return true;
                });

            mBehaviour.m_Button_LuxuryFeed.RegisterClickEventHandler(
                    (btn) =>
                    {
                        return true;
                    });

        }


    }
}
