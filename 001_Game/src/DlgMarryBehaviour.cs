using Game.UI.UICommon;

// The panel of the marriage tab page DlgMarry; the page reads no control of its own.
public class DlgMarryBehaviour : XUIPanel
{
}
