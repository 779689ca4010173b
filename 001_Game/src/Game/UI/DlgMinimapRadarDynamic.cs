/*
 * Routes minimap calls to a radar layout. ResolveDynamicInterface returns DlgMinimapRadar when the
 * radar flag is set and DlgMinimapRadarPhone otherwise, and line and scale notifications go to
 * whichever implementation the base class holds.
 */
using Core;
using Platform;
using UnityEngine;

namespace Game.UI
{
    public class DlgMinimapRadarDynamic : DlgDynamicBase<DlgMinimapRadarDynamic, IDlgMinimapRadarDynamic>
    {
        protected override IDlgMinimapRadarDynamic ResolveDynamicInterface(bool useRadar)
        {
            if (useRadar)
            {
                return DlgMinimapRadar.singleton;
            }

            return DlgMinimapRadarPhone.singleton;
        }

        public void OnLineChanged(int visibleNumber)
        {
            // The value is forwarded as a zoom level; on DlgMinimapRadar this triggers a refresh.
            base.GetBehaviour.SetZoomLevel(visibleNumber);
        }

        public void OnScaleChanged(float minimapScale)
        {
            base.GetBehaviour.SetScale(minimapScale);
        }

        /// <summary>
        /// Refreshes the radar or the phone layout, picked by the factory's IsPad() flag and not by
        /// ResolveDynamicInterface.
        /// </summary>
        public void ShowActiveRadar()
        {
            if(ServiceLocator<UIFactory>.Instance().IsPad())
            {
                DlgMinimapRadar.singleton.Refresh();
            }
            else
            {
                DlgMinimapRadarPhone.singleton.Refresh();
            }
        }
    }
}
