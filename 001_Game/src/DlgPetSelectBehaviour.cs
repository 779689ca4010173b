public class DlgPetSelectBehaviour : Game.UI.UICommon.XUIPanel
{
}
