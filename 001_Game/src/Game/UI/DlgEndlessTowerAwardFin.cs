/*
 * Shows a short tower-completion success screen and plays the success effect when it is drawn.
 * After TowerFinShowTime seconds, it passes the stored end message to the award dialog and hides
 * itself. It should be opened through ShowSuccess so that the message and start time are set.
 */
using client.protocol;
using Game.Common;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgEndlessTowerAwardFin : DlgBase<DlgEndlessTowerAwardFin, DlgEndlessTowerAwardFinBehaviour>
	{
        private PtcG2CNtf_TowerEnd m_AwradInfo = null;
        private float m_fStartTime = 0.0f;

		#region override
		public override string fileName
		{
			get { return "DlgEndlessTowerAwardFin.UI";  }
		}
		public override void Init()
		{
		}
        public void ShowSuccess(PtcG2CNtf_TowerEnd msg)
        {
            m_AwradInfo = msg;
            m_fStartTime = UnityEngine.Time.time;
            this.SetVisible(true);
        }
		public override void Reset()
		{
		}
		public override void RegisterEvent()
		{
		}

        protected override void OnShow()
        {
            this.Refresh();
        }
        protected override void RefreshImplement()
        {

            EffectManager.Instance.PlayOpSuccessEffect();
        }

        /// <summary>
        /// Uses Time.time, so the delay stops advancing while Unity's time scale is 0.
        /// </summary>
        public override void Update()
        {
            if (this.IsVisible()
                && (UnityEngine.Time.time - this.m_fStartTime) > GameConfig.Instance.TowerFinShowTime)
            {
                DlgEndlessTowerAward.singleton.ShowAward(m_AwradInfo);
                this.SetVisible(false);
                this.m_fStartTime = 0.0f;
            }
        }
		#endregion
	};
}
