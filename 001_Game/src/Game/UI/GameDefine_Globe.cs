namespace Game.UI
{
    public class GameDefine_Globe
    {
        // Quality numbers as Function.GetQualitySprite reads them: 2..6 have their own frame, white takes the plain one.
        public enum QUALITY_TYPE
        {
            QT_WHITE = 1,
        }

        // Feature ids as SystemOpening checks them.
        public enum FUNC_TYPE
        {
            FUNC_REALARENA = Logic.SystemOpening.SystemName.OnlineArena,
        }
    }
}
