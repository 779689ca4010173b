// Selling a bag slot to the shop goes through the main bag (Game.Logic.RoleBag): the request sells the whole slot.
namespace App.Tiles
{
    internal sealed partial class PlayerData2
    {
        public void SellShopItem(byte packType, byte index, byte count)
        {
            Game.Logic.RoleBag.Instance.SendMsgSellItem(packType, index);
        }
    }
}
