using Game.UI.UICommon;

// The panel of the marriage tab page DlgMarryAward; the page reads no control of its own.
public class DlgMarryAwardBehaviour : XUIPanel
{
}
