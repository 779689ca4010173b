// Stand-in of the game server: the player's skill groups, brave level and pets.
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public const int PetTeamSize = 5;

        // Skill group id -> learned level (0 = not learned).
        public SortedDictionary<byte, byte> SkillGroups = new SortedDictionary<byte, byte> { { 1, 1 }, { 2, 0 } };
        public int BraveLevel = 1;
        // Power award: the highest fight power reached and the awards taken (bit = powerrank.csv Rank).
        public uint HighestPower;
        public ulong PowerAwards;
        public List<NewClientPetInfo> Pets = new List<NewClientPetInfo>
        {
            new NewClientPetInfo { m_dwPetID = 6001, m_dwID = 1, m_btLevel = 1, m_btStar = 1, m_btQuality = 1 },
            new NewClientPetInfo { m_dwPetID = 6002, m_dwID = 2, m_btLevel = 1, m_btStar = 1, m_btQuality = 1, m_dwSoulNum = 25 },
        };
        // Team slot index -> pet id (0 = empty); bit i of PetPosInfo = slot i+1 unlocked.
        public List<uint> FightPets = new List<uint>(new uint[PetTeamSize]);
        public byte PetPosInfo = 1;
        public List<uint> PetRelations = new List<uint>();
        public uint FollowPet;

        // Pet equipment and pet items lie in their own pack (client pack type 2).
        public const byte PetBagType = 2;
        public const int PetBagSize = 40;
        public CItemData[] PetBag = new CItemData[PetBagSize];

        public List<CItemData> PetBagItems()
        {
            return new List<CItemData>(System.Array.FindAll(PetBag, it => it != null && it.m_oItemBase.m_wItemCount > 0));
        }

        public uint CountPetItem(uint itemId)
        {
            uint n = 0;
            foreach (CItemData it in PetBagItems()) if (it.m_oItemBase.m_dwItemID == itemId) n += it.m_oItemBase.m_wItemCount;
            return n;
        }

        public List<CItemData> AddPetItem(uint itemId, uint count)
        {
            int slot = System.Array.FindIndex(PetBag, it => it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_dwItemID == itemId);
            slot = slot >= 0 ? slot : System.Array.FindIndex(PetBag, it => it == null || it.m_oItemBase.m_wItemCount == 0);
            if (slot < 0) return new List<CItemData>();
            if (PetBag[slot] == null || PetBag[slot].m_oItemBase.m_wItemCount == 0)
            {
                PetBag[slot] = NewItem(PetBagType, (byte)slot, itemId, 0);
                PetBag[slot].m_oItemBase.m_qwUniqID = 0x100000000UL + ++s_PetItemSerial;
            }
            PetBag[slot].m_oItemBase.m_wItemCount += (ushort)count;
            return new List<CItemData> { PetBag[slot] };
        }
        private static uint s_PetItemSerial;

        public List<CItemData> TakePetItem(uint itemId, uint count)
        {
            List<CItemData> changed = new List<CItemData>();
            for (byte i = 0; i < PetBag.Length && count > 0; i++)
            {
                CItemData it = PetBag[i];
                if (it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_dwItemID == itemId)
                {
                    ushort take = (ushort)System.Math.Min(count, it.m_oItemBase.m_wItemCount);
                    it.m_oItemBase.m_wItemCount -= take;
                    count -= take;
                    changed.Add(it.m_oItemBase.m_wItemCount > 0 ? it : NewItem(PetBagType, i, 0, 0));
                }
            }
            return changed;
        }
    }
}
