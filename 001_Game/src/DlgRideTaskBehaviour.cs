// The mount Task panel's behaviour; it holds no controls of its own.
using Game.UI.UICommon;

public class DlgRideTaskBehaviour : XUIPanel
{
}
