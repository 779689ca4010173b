/*
 * The chat word filter of App.Tiles.ChatManager: masks blocked words through the main Game.Logic.Chat mask.
 */
namespace App.Tiles
{
    internal sealed class ProfanityFilter
    {
        private static readonly ProfanityFilter instance = new ProfanityFilter();

        public static ProfanityFilter Instance()
        {
            return instance;
        }

        public void Filter(ref string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                text = Game.Logic.Chat.Instance.MaskWord(text);
            }
        }
    }
}
