// Dialog layers (DlgBase.layer): a higher layer is drawn in front; the default is 2.
namespace Game.UI
{
    public enum GUILayer
    {
        LayerUIBottom = 0,
        Normal = 2,
    }
}
