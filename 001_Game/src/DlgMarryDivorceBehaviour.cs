using Game.UI.UICommon;

// The panel of the marriage tab page DlgMarryDivorce; the page reads no control of its own.
public class DlgMarryDivorceBehaviour : XUIPanel
{
}
