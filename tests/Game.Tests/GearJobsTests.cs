using System;
using System.Collections.Generic;
using Game;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // Jobs 49 (star-up, return), 50 (gems), 51 (holy equipment), 52 (costumes), 53 (titles) against the GameServer stand-in.
    [Collection("Game")]
    public class GearJobsTests
    {
        public GearJobsTests()
        {
            InWorld.Enter();
        }

        private static void Give(uint itemId, uint count)
        {
            lock (InWorld.Server.Lock)
            {
                JobHandlers.SendItems(InWorld.Role.Online, GearHandlers.Give(InWorld.Role, itemId, count));
            }
        }

        private static int Count(uint itemId)
        {
            return RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)itemId);
        }

        private static CItemData Pocket(uint itemId)
        {
            return RoleBag.Instance.GetFirstItemById((byte)ECurSelBag.ECurSelBag_Pocket, itemId);
        }

        private static void Drop(uint itemId)
        {
            lock (InWorld.Server.Lock)
            {
                List<CItemData> changed = new List<CItemData>();
                foreach (CItemData it in Array.FindAll(InWorld.Role.Pocket, x => x != null && x.m_oItemBase.m_dwItemID == itemId && x.m_oItemBase.m_wItemCount > 0))
                {
                    it.m_oItemBase.m_wItemCount = 0;
                    changed.Add(InWorld.Role.SlotView(it.m_oItemBase.m_btBagIndex));
                }
                JobHandlers.SendItems(InWorld.Role.Online, changed);
            }
            Assert.True(InWorld.Pump(() => Count(itemId) == 0));
        }

        // The starter sword as the client holds it, worn or in the pocket.
        private static CItemData Sword(out bool inBag)
        {
            CItemData worn = RoleEquip.Instance.RoleEquipParts[0];
            inBag = worn == null;
            return worn ?? RoleBag.Instance.GetFirstItemById((byte)ECurSelBag.ECurSelBag_Pocket, PlayerState.StarterSword);
        }

        [Fact]
        public void StrengthButtonOpensTheWorkshopAndStarUpThenReturnPaysBack()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.True(InWorld.Pump(() => DlgEquipFunction.singleton.IsVisible()));
            bool inBag;
            CItemData sword = Sword(out inBag);
            ulong money = RoleBag.Instance.Money;
            RoleEquip.Instance.SendMsgEquipStarUp(sword.m_oItemBase.m_qwUniqID, false, inBag);
            Assert.True(InWorld.Pump(() => ((ItemDetail_Equip)Sword(out inBag).m_oItemDetail).m_btStarlvl == 1 && RoleBag.Instance.Money < money));
            RoleEquip.Instance.SendMsgEquipReturn(sword.m_oItemBase.m_qwUniqID, inBag);
            Assert.True(InWorld.Pump(() => ((ItemDetail_Equip)Sword(out inBag).m_oItemDetail).m_btStarlvl == 0));
            lock (InWorld.Server.Lock)
            {
                Assert.True(InWorld.Role.Money >= money);
            }
            DlgEquipFunction.singleton.SetVisible(false);
        }

        [Fact]
        public void StarUpWithoutMoneyIsRefused()
        {
            bool inBag;
            CItemData sword = Sword(out inBag);
            ulong money;
            lock (InWorld.Server.Lock) { money = InWorld.Role.Money; InWorld.Role.Money = 0; }
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY, () => RoleEquip.Instance.SendMsgEquipStarUp(sword.m_oItemBase.m_qwUniqID, false, inBag)));
            lock (InWorld.Server.Lock) { InWorld.Role.Money = money; }
            Assert.Equal(0, ((ItemDetail_Equip)Sword(out inBag).m_oItemDetail).m_btStarlvl);
        }

        [Fact]
        public void GemsComposeInlayAndComeOff()
        {
            Give(5101, 3);
            Assert.True(InWorld.Pump(() => Count(5101) == 3));
            RoleEquip.Instance.SendMsgGemCompose(RoleBag.Instance.GetFirstItemById(5101));
            Assert.True(InWorld.Pump(() => Count(5102) == 1 && Count(5101) == 0));

            bool inBag;
            CItemData sword = Sword(out inBag);
            CItemData gem = RoleBag.Instance.GetFirstItemById(5102);
            RoleEquip.Instance.SendMsgGemInsert(gem.m_oItemBase.m_btBagIndex, sword.m_oItemBase.m_qwUniqID, inBag);
            Assert.True(InWorld.Pump(() => ((ItemDetail_Equip)Sword(out inBag).m_oItemDetail).m_oVecGemID.Contains(5102) && Count(5102) == 0));
            RoleEquip.Instance.SendMsgGemPickOffAll(sword.m_oItemBase.m_qwUniqID, inBag);
            Assert.True(InWorld.Pump(() => ((ItemDetail_Equip)Sword(out inBag).m_oItemDetail).m_oVecGemID.Count == 0 && Count(5102) == 1));
            Drop(5102);
        }

        [Fact]
        public void ComposeWithTooFewGemsIsRefused()
        {
            Give(5101, 2);
            Assert.True(InWorld.Pump(() => Count(5101) == 2));
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GEM, () => RoleEquip.Instance.SendMsgGemCompose(5101, 0)));
            Assert.Equal(2, Count(5101));
            Assert.Equal(0, Count(5102));
            Drop(5101);
        }

        [Fact]
        public void HolyEquipOpensAtItsLevelAndIsWornBoostedAndRaisedAStar()
        {
            ushort level;
            lock (InWorld.Server.Lock)
            {
                level = InWorld.Role.Level;
                InWorld.Role.Level = PlayerState.SystemOpenLevel[18];
                InWorld.Role.Online.Send(new PtcG2CNtf_SystemOpeningTeag { m_dwTeag = InWorld.Role.OpenSystems });
            }
            try
            {
                Assert.True(InWorld.Pump(() => SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.HolyEquip)));
                Give(5201, 1);
                Give(5301, 2);
                Assert.True(InWorld.Pump(() => Count(5201) == 1 && Count(5301) == 2));
                RoleHolyEquip.Instance.SendMsgReqPutOnHolyEquip(Pocket(5201).m_oItemBase.m_qwUniqID);
                Assert.True(InWorld.Pump(() => RoleHolyEquip.Instance.HolyEquipParts[0] != null));
                InWorld.Run("click DlgJoyStick3 m_Button_HolyEquip");
                Assert.True(InWorld.Pump(() => DlgHolyMain.singleton.IsVisible()));
                ulong guid = RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemBase.m_qwUniqID;
                RoleHolyEquip.Instance.SendMsgReqBoostHolyEquip(guid, false);
                Assert.True(InWorld.Pump(() => ((ItemDetail_HolyEquip)RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemDetail).m_btBoostLvl == 1));
                RoleHolyEquip.Instance.SendMsgReqStarUpHolyEquip(guid, false);
                Assert.True(InWorld.Pump(() => RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemBase.m_dwItemID == 5202 && Count(5301) == 0));
                DlgHolyMain.singleton.SetVisible(false);
            }
            finally
            {
                lock (InWorld.Server.Lock) { InWorld.Role.Level = level; }
            }
        }

        [Fact]
        public void HolyRecastWaitsForTheConfirm()
        {
            lock (InWorld.Server.Lock) { InWorld.Role.Level = Math.Max(InWorld.Role.Level, PlayerState.SystemOpenLevel[18]); }
            Give(5201, 1);
            Assert.True(InWorld.Pump(() => Count(5201) == 1));
            ulong guid = Pocket(5201).m_oItemBase.m_qwUniqID;
            RoleHolyEquip.Instance.SendMsgReqSureRecastHolyEquip(guid, true);
            InWorld.Pump(() => false, 30);
            List<uint> pending;
            lock (InWorld.Server.Lock)
            {
                Assert.False(InWorld.Role.PendingRecasts.ContainsKey(guid));
            }
            RoleHolyEquip.Instance.SendMsgReqRecastHolyEquip(guid, true, false);
            Assert.True(InWorld.Pump(() => { lock (InWorld.Server.Lock) { return InWorld.Role.PendingRecasts.ContainsKey(guid); } }));
            lock (InWorld.Server.Lock) { pending = InWorld.Role.PendingRecasts[guid]; }
            RoleHolyEquip.Instance.SendMsgReqSureRecastHolyEquip(guid, true);
            Assert.True(InWorld.Pump(() => string.Join(",", ((ItemDetail_HolyEquip)Pocket(5201).m_oItemDetail).m_oVecRandAttrs) == string.Join(",", pending)));
            RoleHolyEquip.Instance.SendMsgReqDecomposeHolyEquip(guid, true);
            Assert.True(InWorld.Pump(() => Count(5201) == 0 && Count(5301) == 1));
            Drop(5301);
        }

        [Fact]
        public void WearingACostumeChangesTheRoleDress()
        {
            DlgDress.singleton.SetVisible(true);
            Assert.True(InWorld.Pump(() => DlgDress.singleton.IsVisible()));
            Client.Instance.Network.Send(new PtcC2GReq_PutOnDress { m_wDressID = 5002 });
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.PlayerRoleDressCsvId == 5002));
            DlgDress.singleton.SetVisible(false);
        }

        [Fact]
        public void AVipCostumeAboveTheVipLevelIsRefused()
        {
            lock (InWorld.Server.Lock) { Assert.True(InWorld.Role.VipLevel < 3); }
            ushort before = CharacterManager.Instance.PlayerRoleDressCsvId;
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL, () => Client.Instance.Network.Send(new PtcC2GReq_PutOnDress { m_wDressID = 5003 })));
            Assert.Equal(before, CharacterManager.Instance.PlayerRoleDressCsvId);
        }

        [Fact]
        public void AnExpiredTimeLimitedCostumeIsRefused()
        {
            lock (InWorld.Server.Lock) { InWorld.Role.Dresses[5004] = (uint)World.Now() - 1; }
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ITEM, () => Client.Instance.Network.Send(new PtcC2GReq_PutOnDress { m_wDressID = 5004 })));
            lock (InWorld.Server.Lock)
            {
                Assert.NotEqual(5004, InWorld.Role.DressId);
                InWorld.Role.Dresses.Remove(5004);
            }
        }
    }
}
