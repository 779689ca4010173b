/*
 * Shows a popup with level, unlocked-ship, unlocked-area and quality image details, using
 * DlgShipExplorationUpgradeBehaviour as its widget holder. OpenForLevel stores a level and shows
 * the panel, but only while DlgShipExploration is visible. RefreshContent then fills each part
 * from ShipManager, AreaRepository or ClientState. A label or the image is hidden when its lookup
 * yields nothing, and both OK and Close simply hide the panel.
 */
using System.Collections.Generic;
using UnityEngine;

using Game.UI.UICommon;
using App.Tiles;
using Flags;
using Localization;
using Platform;
using c;

namespace Game.UI
{
	// Exploration promote
	public class DlgShipExplorationUpgrade : DlgBase<DlgShipExplorationUpgrade, DlgShipExplorationUpgradeBehaviour>
	{	
        /// <summary>
        /// Holds the level passed to OpenForLevel. It is converted by getLevelByPro for display and
        /// matched against each area's GetUnlockLevel, and it keeps its last value between
        /// openings.
        /// </summary>
        private int mOldLv;
        public override string fileName
        {
            get
            {
                return StringTable.ShipExplorationUpgradeFileName();
            }
        }
        public override int layer
        {
            get
            {
                return 1;
            }
        }
		/// <summary>
		/// OK and Close share ClickOKHandle, so either button closes the panel the same way.
		/// </summary>
		public override void RegisterEvent ()
		{
            this.behaviour.m_Button_Ok.RegisterClickEventHandler(ClickOKHandle);
            this.behaviour.m_Button_Close.RegisterClickEventHandler(ClickOKHandle);
        }
        #region Event Handler
        public void OpenForLevel(int oldLv)
        {
            // If the exploration dialog is not visible, the call is dropped entirely and mOldLv
            // keeps its previous value.
            if (!DlgShipExploration.singleton.IsVisible()) return;
            mOldLv = oldLv;
            SetVisible(true);
        }
        /// <summary>
        /// Each Show step checks Prepared and IsVisible itself and returns early, so calling this
        /// before the panel is ready or while it is hidden changes nothing.
        /// </summary>
        protected override void RefreshContent()
        {
            this.ShowProcessValue();
            this.ShowUnlockShipLevel();
            this.ShowUnlockArea();

            this.ShowProcessImage();
        }
        /// <summary>
        /// 升级后处理value的显示
        /// </summary>
        private void ShowProcessValue()
        {
            if (!this.Prepared || !this.IsVisible()) return;
            this.behaviour.m_Label_Lv.SetText(ShipManager.Instance().getLevelByPro(mOldLv));
        }
        /// <summary>
        /// 显示新解锁船只
        /// </summary>
        private void ShowUnlockShipLevel()
        {
            if (!this.Prepared || !this.IsVisible()) return;
            // The value stays -1 unless getOpenProType returns one of the four listed values. For
            // example, 21 gives lv 3, and the text is formatted with 4 because lv+1 is passed.
            int lv = -1;//解锁船只的等级
            switch (ShipManager.Instance().getOpenProType())
            {
                case 2:
                    lv = 1;
                    break;
                case 11:
                    lv = 2;
                    break;
                case 21:
                    lv = 3;
                    break;
                case 31:
                    lv = 4;
                    break;
                default:
                    break;
            }
            if (lv <= 0)
                this.behaviour.m_Label_Unlockship.SetVisible(false);
            else
            {
                if (!this.behaviour.m_Label_Unlockship.IsVisible())
                    this.behaviour.m_Label_Unlockship.SetVisible(true);
                this.behaviour.m_Label_Unlockship.SetText(string.Format(NetworkManager.Instance().GetText("unlockShipTip"),lv+1));
            }
        }
        /// <summary>
        /// 如果是升级，解锁新区域
        /// </summary>
        private void ShowUnlockArea()
        {
            if (!this.Prepared || !this.IsVisible()) return;
            string name = string.Empty;
            // Only the first area in list order whose unlock level equals mOldLv is used. If none
            // matches, or that area's name is empty, the label is hidden.
            List<ExplorationArea> explorestagelist = AreaRepository.Instance().getstagesByModelType(1);
            foreach (var item in explorestagelist)
            {
                if(item.GetUnlockLevel() == mOldLv)
                {
                    name = item.GetName();
                    break;
                }
            }
            if (string.IsNullOrEmpty(name))
                this.behaviour.m_Label_Unlockarea.SetVisible(false);
            else
            {
                if (!this.behaviour.m_Label_Unlockarea.IsVisible())
                    this.behaviour.m_Label_Unlockarea.SetVisible(true);
                this.behaviour.m_Label_Unlockarea.SetText(string.Format(StringTable.AreaUnlockFormat(), NetworkManager.Instance().GetText("unlockAreaTip"), name));
            }
        }
        private void ShowProcessImage()
        {
            if (!this.Prepared || !this.IsVisible()) return;
            string resname = string.Empty;
            // Integer division groups the type by tens: 0–9 give case 1, 10–19 case 2, 20–29 case
            // 3 and 30–39 case 4. For example, 21 selects ShipExplorationQuality3. Values of 40
            // and above, or an empty resource name, hide the texture.
            switch (ShipManager.Instance().getOpenProType() / 10 + 1)
            {
                case 1:
                    resname = ClientState.GetInstance().ShipExplorationQuality1();
                    break;
                case 2:
                    resname = ClientState.GetInstance().ShipExplorationQuality2();
                    break;
                case 3:
                    resname = ClientState.GetInstance().ShipExplorationQuality3();
                    break;
                case 4:
                    resname = ClientState.GetInstance().ShipExplorationQuality4();
                    break;
                default:
                    break;
            }
            if (string.IsNullOrEmpty(resname))
                this.behaviour.m_Texture_Lv.SetVisible(false);
            else
            {
                if (!this.behaviour.m_Texture_Lv.IsVisible())
                    this.behaviour.m_Texture_Lv.SetVisible(true);
                this.behaviour.m_Texture_Lv.SetTexture(resname);
            }
        }

        /// <summary>
        /// Ignores which button was clicked and returns true after hiding the panel.
        /// </summary>
        bool ClickOKHandle(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
        #endregion
    }
}
