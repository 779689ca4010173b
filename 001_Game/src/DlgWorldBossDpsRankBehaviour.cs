public class DlgWorldBossDpsRankBehaviour : Game.UI.UICommon.XUIPanel
{
}
