/*
 * Shows the splash logo for the current distribution platform. OnShow hides the logo widgets, then
 * turns on one chosen by comparing the SDK platform code against fixed values. For one of those
 * codes it instead loads a texture whose path GetKYLogolPath picks from the device type. The
 * dialog is loaded from its named path rather than from a bundle and registers no events.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Platform;

namespace Game.UI
{
    public class DlgLogoNew : DlgBase<DlgLogoNew, DlgLogoNewBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgLogoNew/DlgLogoNew";
            }
        }

        public override bool IsBundle { get { return false; } }
        public override void Init()
        {

        }

        public override void Reset()
        {
        }


        public override void RegisterEvent()
        {
        }

        /// <summary>
        /// Splits the device type code into its thousands part and its remainder. For 1003, woKang
        /// is 1 and phoneType is 3, giving the phone splash path for 3; for 2002 it gives the pad
        /// path for 2. Any other value, such as 1005, 2004 or 3001, falls through to the pad path
        /// for 3.
        /// </summary>
        protected string GetKYLogolPath()
        {
            int nDeviceType = Interface.Instance.GetDeviceType();
            Log.DebugFormat("GetDeviceTYpe:{0}",nDeviceType);
            int woKang = nDeviceType/1000;
            if (woKang == 1)
            {
                int phoneType = nDeviceType%1000;
                switch (phoneType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        return Game.Data.Define.SplashFileKYPhone(phoneType);
                }
            }
            else if (woKang == 2)
            {
                int padType = nDeviceType%1000;
                switch (padType)
                {
                    case 1:
                    case 2:
                    case 3:
                        return Game.Data.Define.SplashFileKYPad(padType);
                }
            }
            return Game.Data.Define.SplashFileKYPad(3);
        }
        protected override void OnShow()
        {
            uiBehaviour.m_Texture_Logo.SetVisible(false);
            uiBehaviour.m_Logo_Baidu.SetVisible(false);
            uiBehaviour.m_Logo_DangLe.SetVisible(false);
            uiBehaviour.m_Logo_Sougou.SetVisible(false);
            uiBehaviour.m_Logo_PPTV.SetVisible(false);
            uiBehaviour.m_Logo_ZhangYue.SetVisible(false);
            uiBehaviour.m_Logo_PPS.SetVisible(false);
            // GetSDKPlatform is called again for each comparison until one matches, and the codes
            // are compared as plain integers.
            if (Interface.Instance.GetSDKPlatform() == 124)
            {
                uiBehaviour.m_Logo_PPS.SetVisible(true);
            }
            else if (Interface.Instance.GetSDKPlatform() == 121)
            {
                uiBehaviour.m_Logo_ZhangYue.SetVisible(true);
            }
            else if (Interface.Instance.GetSDKPlatform() == 104)
            {
                uiBehaviour.m_Logo_DangLe.SetVisible(true);
            }
            else if (Interface.Instance.GetSDKPlatform() == 112)
            {
                uiBehaviour.m_Texture_Logo.SetVisible(true);
                string str=GetKYLogolPath();
                uiBehaviour.m_Texture_Logo.SetTexture(str);
            }
            else if (Interface.Instance.GetSDKPlatform() == 119)
            {
                uiBehaviour.m_Logo_Sougou.SetVisible(true);
            }
            else if (Interface.Instance.GetSDKPlatform() == 120)
            {
                uiBehaviour.m_Logo_PPTV.SetVisible(true);
            }
            else
            {
                // Any platform code not listed above shows this default logo widget.
                uiBehaviour.m_Logo_GaldeRo.SetVisible(true);
            }
        }
    }
}
