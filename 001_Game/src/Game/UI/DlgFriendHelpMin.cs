/*
 * Minimap shortcut that toggles the friend-help dialog. It hides itself once the player has four
 * or more friends or at least two best recommendations.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;
using Gameplay;

namespace Game.UI
{
    public class DlgFriendHelpMin : DlgBase<DlgFriendHelpMin, DlgFriendHelpMinBehaviour>
    {
        private const int MAX_RECOMMEND_COUNT = 2;

        public override string fileName
        {
            get { return StringTable.CachedString2461(); }
        }

        public override void Update()
        {
            // Checked every frame; this only ever hides the button and never shows it again.
            if (TeamService.singleton.GetFriendNumber() >= 4 || TeamService.singleton.BestRecommends.Count >= MAX_RECOMMEND_COUNT)
            {
                SetVisible(false);
            }
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Sprite_MinimapButton.RegisterPictureClickEventHandler(picClick);
        }

        /// <summary>
        /// 显示好友请求窗口
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        bool picClick(IXUIPicture pic)
        {
            // Flips the dialog's visibility, so the same click opens or closes it.
            DlgFriendHelp.singleton.SetVisible(!DlgFriendHelp.singleton.IsVisible());
            return true;
        }
    }
}
