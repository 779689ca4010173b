// Stand-in of the game server: the player's worn equipment and the starting items a new role gets.
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public const uint StarterPotion = 1001, StarterChest = 1003, StarterSword = 1004, StarterEquipPart = 0;

        // Worn equipment by part (client ClientConstant.EquipTypeName order).
        public CItemData[] Equips = new CItemData[9];
        // Items got and not yet told as new (JobHandlers.SendNewItems).
        public readonly System.Collections.Generic.List<CItemData> NewItems = new System.Collections.Generic.List<CItemData>();

        public PlayerState()
        {
            GameServer.JobHandlers.AddItems(this, StarterPotion, 5);
            GameServer.JobHandlers.AddItems(this, StarterChest, 2);
            foreach (CItemData it in GameServer.JobHandlers.AddItems(this, StarterSword, 1))
            {
                it.m_oItemBase.m_wItemType = (ushort)EItemType.WM_ITEM_TYPE_EQUIP;
                it.m_oItemDetail = new ItemDetail_Equip();
            }
        }

        public CItemData FindPocketItem(ulong uniqId)
        {
            return System.Array.Find(Pocket, it => it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_qwUniqID == uniqId);
        }
    }
}
