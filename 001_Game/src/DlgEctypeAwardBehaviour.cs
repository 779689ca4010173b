// The ectype award panel; its dialog binds no controls.
public class DlgEctypeAwardBehaviour : Game.UI.UICommon.XUIPanel
{
}
