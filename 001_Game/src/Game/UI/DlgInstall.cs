/*
 * Drives the install screen. It holds a message, an integer progress and a show-progress flag, and
 * on each refresh pushes them into the behaviour panel's progress bar, percentage label and status
 * label. Init sets progress to 0, an empty message and visible progress. An empty message makes
 * the status label show a default localized text.
 */
using Game.UI.UICommon;
using Localization;
using App.Configuration;

namespace Game.UI
{
    public class DlgInstall : DlgBase<DlgInstall, DlgInstallBehaviour>
    {
        private string _InstallStr;
        private float _Progress;
        private bool _IsSetProgress;

        // The names Client uses for the message, the progress and the show-progress flag.
        public string Text { get { return _InstallStr; } set { SetInstallMessage(value); } }
        public float Progress { get { return _Progress; } set { _Progress = value; } }
        public bool bUpdateGameSprite { get { return GetShowProgress(); } set { SetShowProgress(value); } }

        /// <summary>
        /// Returns the stored message; inside this class the behaviour panel is reached with
        /// base.GetBehaviour().
        /// </summary>
        public string ShowDpad()
        {
            return _InstallStr;
        }

        public void SetInstallMessage(string value)
        {
            _InstallStr = value;
        }

        public int GetInstallProgress()
        {
            return (int)_Progress;
        }

        /// <summary>
        /// Stores the install progress, which OnRefresh reads as a
        /// percentage; the value is not clamped.
        /// </summary>
        public void SetInstallProgress(int value)
        {
            _Progress = value;
        }

        public bool GetShowProgress()
        {
            return _IsSetProgress;
        }

        public void SetShowProgress(bool value)
        {
            _IsSetProgress = value;
        }

	    public override string fileName
	    {
		get
		{
            return StringTable.CachedString2625();
		}
	    }

	    public override bool ShowStick()
	    {
                return false;
	    }

        public override bool HideStick()
        {
            return true;
        }

        public override void Init()
		{
            SetInstallProgress(0);
            SetInstallMessage(string.Empty);
            SetShowProgress(true);
        }

        public override void Reset()
        {
        }

		public override void RegisterEvent()
        {
        }

	    public override void Update()
	    {
            Refresh();
        }

        protected override void OnRefresh()
        {
            base.GetBehaviour().m_ProgressBar_Pro.SetVisible(GetShowProgress());
            base.GetBehaviour().m_Label_Exp.SetVisible(GetShowProgress());
            // Dividing by 100.0f keeps the result fractional: progress 45 gives 0.45, where
            // integer division would give 0; values over 100 pass through, so 150 gives 1.5.
            base.GetBehaviour().m_ProgressBar_Pro.value = GetInstallProgress() / 100.0f;
            base.GetBehaviour().m_Label_Exp.SetText(string.Format(StringTable.ResourceString191(), GetInstallProgress()));
            // Null and empty both fall back to the default text, so
            // SetInstallMessage(string.Empty) brings it back.
            if (string.IsNullOrEmpty(ShowDpad()))
            {
                base.GetBehaviour().m_Label_Install.SetText(TextResources.GetInstance().GetText(StringTable.CachedString2626()));
            }
            else
            {
                base.GetBehaviour().m_Label_Install.SetText(ShowDpad());
            }
        }
    }
}
