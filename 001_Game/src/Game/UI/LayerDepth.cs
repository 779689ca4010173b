// Named dialog layers (DlgBase.layer): the minimap dialogs stand on layer 3, as the phone radar states.
namespace Game.UI
{
    public enum LayerDepth
    {
        Minimap = 3,
    }
}
