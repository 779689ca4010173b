/*
 * Announces the outcome of a mount upgrade. ShowResult stores the result and ride name and makes
 * the dialog visible. OnShow records the start time, hides the effect group and writes a message
 * built from the result text and the name. Update reveals the effect group once 2.5 seconds have
 * passed, and the close button hides the dialog.
 */
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Codes;
using Flags;
using Localization;

namespace Game.UI
{
    public class DlgRideLuckResult : DlgBase<DlgRideLuckResult, DlgRideLuckResultBehaviour>
    {
        private float delayAnimationInSec = 2.5f;

        /// <summary>
        /// Set in OnShow; Update measures elapsed time from it.
        /// </summary>
        private float startTime;

        private Format mResult;

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2974();
            }
        }
        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
        }

        private string mLevelUpName = string.Empty;

        public void ShowResult(Format result, string RideName)
        {
            // The result and name are stored before SetVisible, so OnShow formats the message from
            // these values.
            mResult = result;
            mLevelUpName = RideName;
            SetVisible(true);
        }
        override protected void OnShow()
        {
            startTime = Time.time;
            GetBehaviour().m_Group_Effect.SetVisible(false);
            GetBehaviour().m_Label_LuckResult.SetText(string.Format(StringTable.CachedString2538(), GetResultText(mResult), mLevelUpName));
        }


        override protected void OnRefresh()
        {

        }

        public override void Update()
        {
            // If OnShow ran at time 10, the group turns visible on the first Update after 12.5. It
            // is then set visible again on every later frame.
            if (Time.time - startTime > delayAnimationInSec)
            {
                GetBehaviour().m_Group_Effect.SetVisible(true);
            }
        }

        bool OnButtonCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Maps each result value to its localized text. A value outside the six cases returns an
        /// empty string.
        /// </summary>
        public string GetResultText(Format result)
        {
            string strString = string.Empty;
            switch (result)
            {
                case Format.First:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2975());
                    break;
                case Format.ThirdAlias:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2976());
                    break;
                case Format.FirstAlias:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2977());
                    break;
                case Format.Third:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2978());
                    break;
                case Format.SecondAlias:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2979());
                    break;
                case Format.Second:
                    strString = NetworkManager.GetInstance().Get(StringTable.CachedString2980());
                    break;
            }
            return strString;
        }

    }
}
