/*
 * The chat-link builder under the names the other lineage's chat dialogs use
 * (ServiceLocator<LinkFormatter>): the same links Game.UrlManager builds and resolves.
 */
using Game;
using Game.UI.UICommon;

namespace Platform
{
    public class LinkFormatter
    {
        private static UrlManager Urls { get { return global::Game.Common.Singleton<UrlManager>.singleton; } }

        public string GetPlayerName(uint playerId, string playerName, bool simple) { return Urls.GeneratePlayerUrl(playerId, playerName, simple); }
        // The link of a player in view, under its shown name.
        public string FormatPlayerLink(uint playerId)
        {
            global::Gameplay.EntityBase player = global::Flags.ActorRegistry.Instance.GetEntity(playerId);
            return this.GetPlayerName(playerId, player != null ? player.DisplayName() : string.Empty, false);
        }

        public string GetCoordinate(string mapName, float x, float z) { return Urls.GeneratePosUrl(mapName, x, z); }

        public string GetEmotionString(string emotion) { return Urls.GenerateEmotion(emotion); }

        public string GetTeamInfo(uint playerId) { return Urls.GenerateTeamUrl(playerId); }

        public string EncodeLinks(string text) { return Urls.ConvertToUrl(text); }

        public bool OnUrlClicked(IXUITextList textList, UrlData urlData) { return Urls.OnUrlClickEventHandler(textList, urlData); }
    }
}
