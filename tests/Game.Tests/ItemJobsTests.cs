using System;
using Game.Logic;
using Game.UI;
using GameServer;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // Jobs 48-49 (bag, equipment) against the GameServer stand-in, from the HUD.
    [Collection("Game")]
    public class ItemJobsTests
    {
        public ItemJobsTests()
        {
            InWorld.Enter();
        }

        private static ushort ServerCount(uint itemId)
        {
            lock (InWorld.Server.Lock)
            {
                CItemData it = Array.Find(InWorld.Role.Pocket, x => x != null && x.m_oItemBase.m_dwItemID == itemId && x.m_oItemBase.m_wItemCount > 0);
                return it == null ? (ushort)0 : it.m_oItemBase.m_wItemCount;
            }
        }

        private static CItemData WornOrPocketSword()
        {
            return RoleEquip.Instance.RoleEquipParts[0] ?? RoleBag.Instance.GetFirstItemById((byte)ECurSelBag.ECurSelBag_Pocket, PlayerState.StarterSword);
        }

        [Fact]
        public void BagOpensFromHudWithTheStarterItems()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Bag");
            Assert.True(InWorld.Pump(() => DlgBag.singleton.IsVisibleAndPrepared()));
            Assert.NotNull(RoleBag.Instance.GetFirstItemById(PlayerState.StarterPotion));
            Assert.Equal(RoleBag.Instance.Money.ToString(), DlgBag.singleton.uiBehaviour.m_Label_Money.GetText());
            InWorld.Run("click DlgBag m_Button_Close");
            InWorld.Run("click DlgBaseProperty m_Button_Close");
            Assert.False(DlgBag.singleton.IsVisible());
        }

        [Fact]
        public void UsingAPotionTakesOneFromTheStack()
        {
            ushort before = ServerCount(PlayerState.StarterPotion);
            Assert.True(before > 0);
            RoleBag.Instance.UseItem(RoleBag.Instance.GetFirstItemById(PlayerState.StarterPotion), 1);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum((int)PlayerState.StarterPotion) == before - 1));
            Assert.Equal(before - 1, ServerCount(PlayerState.StarterPotion));
        }

        [Fact]
        public void SellingAChestPaysMoneyAndSortPacksTheBag()
        {
            CItemData chest = RoleBag.Instance.GetFirstItemById(PlayerState.StarterChest);
            Assert.NotNull(chest);
            // The server's money: other tests set it there without telling the client.
            ulong money;
            lock (InWorld.Server.Lock)
            {
                money = InWorld.Role.Money;
            }
            RoleBag.Instance.SendMsgSellItem(chest.m_oItemBase.m_btBagType, chest.m_oItemBase.m_btBagIndex);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Money > money && RoleBag.Instance.GetItemNum((int)PlayerState.StarterChest) == 0));
            Assert.Equal(0, RoleBag.Instance.GetItemNum((int)PlayerState.StarterChest));

            RoleBag.Instance.SendMsgSortCurrentBag();
            Assert.True(InWorld.Pump(() => Packed()));
        }

        private static bool Packed()
        {
            lock (InWorld.Server.Lock)
            {
                CItemData[] pocket = InWorld.Role.Pocket;
                return Array.FindLastIndex(pocket, x => x != null && x.m_oItemBase.m_wItemCount > 0) + 1 == PlayerState.PocketSize - InWorld.Role.FreeSlots();
            }
        }

        [Fact]
        public void SortingAgainWithinFiveSecondsIsRefused()
        {
            RoleBag.Instance.SendMsgSortCurrentBag();
            InWorld.Pump(() => false, 30);
            lock (InWorld.Server.Lock)
            {
                CItemData[] pocket = InWorld.Role.Pocket;
                pocket[PlayerState.PocketSize - 1] = pocket[0];
                pocket[0] = null;
            }
            RoleBag.Instance.SendMsgSortCurrentBag();
            InWorld.Pump(() => false, 30);
            Assert.False(Packed());
            lock (InWorld.Server.Lock)
            {
                CItemData[] pocket = InWorld.Role.Pocket;
                pocket[0] = pocket[PlayerState.PocketSize - 1];
                pocket[PlayerState.PocketSize - 1] = null;
            }
        }

        [Fact]
        public void WearingAndEnhancingTheSword()
        {
            CItemData sword = WornOrPocketSword();
            Assert.NotNull(sword);
            ulong guid = sword.m_oItemBase.m_qwUniqID;
            if (RoleEquip.Instance.RoleEquipParts[0] == null)
            {
                RoleEquip.Instance.SendMsgEquipOperate(guid, true, false);
                Assert.True(InWorld.Pump(() => RoleEquip.Instance.RoleEquipParts[0] != null));
                Assert.Equal(0, RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)PlayerState.StarterSword));
            }
            byte level;
            ulong money;
            lock (InWorld.Server.Lock)
            {
                level = ((ItemDetail_Equip)InWorld.Role.Equips[0].m_oItemDetail).m_btBoostLvl;
                money = InWorld.Role.Money;
            }
            RoleEquip.Instance.SendMsgEquipBoost(guid, false, false);
            Assert.True(InWorld.Pump(() => ((ItemDetail_Equip)RoleEquip.Instance.RoleEquipParts[0].m_oItemDetail).m_btBoostLvl == level + 1));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(money - (level + 1UL) * GameServer.Jobs.ItemHandlers.BoostCostPerLevel, InWorld.Role.Money);
            }
        }

        [Fact]
        public void EnhanceWithoutMoneyIsRefused()
        {
            WearingAndEnhancingTheSword();
            ulong guid = RoleEquip.Instance.RoleEquipParts[0].m_oItemBase.m_qwUniqID;
            ulong money;
            byte level;
            lock (InWorld.Server.Lock)
            {
                money = InWorld.Role.Money;
                InWorld.Role.Money = 0;
                level = ((ItemDetail_Equip)InWorld.Role.Equips[0].m_oItemDetail).m_btBoostLvl;
            }
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY, () => RoleEquip.Instance.SendMsgEquipBoost(guid, false, false)));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(level, ((ItemDetail_Equip)InWorld.Role.Equips[0].m_oItemDetail).m_btBoostLvl);
                InWorld.Role.Money = money;
            }
        }

        [Fact]
        public void RemovingTheSwordPutsItBackInTheBag()
        {
            WearingAndEnhancingTheSword();
            RoleEquip.Instance.SendMsgEquipOperate(RoleEquip.Instance.RoleEquipParts[0].m_oItemBase.m_qwUniqID, false, false);
            Assert.True(InWorld.Pump(() => RoleEquip.Instance.RoleEquipParts[0] == null && RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)PlayerState.StarterSword) == 1));
        }
    }
}
