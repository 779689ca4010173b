/*
 * The screen shown while a map loads. The scene manager turns on its progress text once the
 * persistent dialogs are ready and moves the progress bar; each showing starts from nothing.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgMapLoading : DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>
    {
        private bool m_bShowText = false;
        private float m_fLoadingProgress = 0f;

        public override string fileName { get { return "DlgMapLoading.UI"; } }
        public override bool Persist { get { return true; } }

        public bool GetVisible { get { return IsVisible(); } }

        public bool ShowText
        {
            get { return m_bShowText; }
            set
            {
                m_bShowText = value;
                if (Prepared)
                {
                    uiBehaviour.m_Label_Progress.SetVisible(m_bShowText);
                    uiBehaviour.m_ProgressBar_Loading.SetVisible(m_bShowText);
                }
            }
        }

        public float LoadingProgress
        {
            get { return m_fLoadingProgress; }
            set
            {
                m_fLoadingProgress = Mathf.Clamp01(value);
                if (Prepared)
                {
                    uiBehaviour.m_ProgressBar_Loading.value = m_fLoadingProgress;
                    uiBehaviour.m_Label_Progress.SetText((int)(m_fLoadingProgress * 100) + "%");
                }
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void SetVisible(bool bIsVisible)
        {
            if (bIsVisible && !IsVisible())
            {
                m_bShowText = false;
                m_fLoadingProgress = 0f;
            }
            base.SetVisible(bIsVisible);
        }

        protected override void OnShow()
        {
            ShowText = m_bShowText;
            LoadingProgress = m_fLoadingProgress;
        }
    }
}
