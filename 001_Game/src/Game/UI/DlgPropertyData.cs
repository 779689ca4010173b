using Game.UI.UICommon;

// List-item data kinds of the character-property views.
namespace Game.UI
{
    public static class DlgPropertyData
    {
        // An SCharEquipData of another player's equipment.
        public const int SEquipData = (int)enumDataType.OthersEquipPart;
    }
}
