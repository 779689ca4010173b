// Stand-in of the game server: the in-memory state of the accounts, their roles and one player's belongings.
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace GameServer
{
    public class Account
    {
        public uint Id;
        public string Name;
        public List<PlayerState> Roles = new List<PlayerState>();
    }

    public partial class PlayerState
    {
        public const int PocketSize = 40;
        public const int EquipSize = 16;
        public const uint DeleteDelaySeconds = 24 * 3600;

        public uint RoleId;
        public string Name;
        public byte Profession;
        public uint Birthday;
        public ushort Level = 1;
        public byte MaxChapter;
        public ulong Exp;
        public uint MaxHP = 1000;
        public uint Attack = 100, Defense = 50, Break = 10, Hit = 100, Dodge = 10, Crit = 10, CritSub = 10;
        public ulong Money = 10000;
        public uint Gold;
        public uint LockGold = 500;
        public uint LogoutTime;
        public uint DeleteTime;
        public bool Deleted;
        public uint FreeWorldChats = 10;
        public CItemData[] Pocket = new CItemData[PocketSize];
        public List<ClientMail> Mails = new List<ClientMail>();
        public List<RelationInfo> Relations = new List<RelationInfo>();
        public Dictionary<uint, uint> DayBought = new Dictionary<uint, uint>();
        public Team Team;
        public Connection Online;

        // Each attribute by its growthup/powerratio.csv ratio (AttrType 1..8), as the client's FightPowerCalculator sums them.
        public uint FightPower
        {
            get
            {
                uint[] attrs = { Attack, Defense, MaxHP, Break, Hit, Dodge, Crit, CritSub };
                float power = 0;
                foreach (Dictionary<string, string> row in Jobs.DungeonHandlers.Table(System.IO.Path.Combine("growthup", "powerratio.csv")))
                {
                    int type = Jobs.DungeonHandlers.Int(row, "AttrType");
                    if (type >= 1 && type <= attrs.Length)
                    {
                        power += attrs[type - 1] * float.Parse(row["AttrRatio"], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                return (uint)(int)power;
            }
        }

        public ClientRoleInfo ToRoleInfo()
        {
            ClientRoleInfo info = new ClientRoleInfo();
            info.m_oCreateInfo.m_strName.replace(Encoding.UTF8.GetBytes(Name));
            info.m_oCreateInfo.m_btProfession = Profession;
            info.m_oCreateInfo.m_dwBirthday = Birthday;
            info.m_dwRoleID = RoleId;
            info.m_wLevel = Level;
            info.m_btIsDel = (byte)(Deleted ? 1 : 0);
            info.m_dwLeftTime = Deleted ? (uint)Math.Max(0L, (long)DeleteTime + DeleteDelaySeconds - World.Now()) : 0;
            info.m_dwLogoutTime = LogoutTime;
            return info;
        }

        public TeamMemberInfo ToTeamMember()
        {
            TeamMemberInfo m = new TeamMemberInfo();
            m.m_dwPlayerID = RoleId;
            m.m_btProfession = Profession;
            m.m_btlevel = (byte)Level;
            m.m_dwFightPower = FightPower;
            m.m_strname.replace(Encoding.UTF8.GetBytes(Name));
            return m;
        }

        public RelationInfo ToRelation(ushort relation)
        {
            RelationInfo r = new RelationInfo();
            r.m_strname.replace(Encoding.UTF8.GetBytes(Name));
            r.m_dwPlayerID = RoleId;
            r.m_wRelation = relation;
            r.m_wProfession = Profession;
            r.m_btlevel = (byte)Level;
            r.m_btOnLine = (byte)(Online != null ? 1 : 0);
            r.m_dwFightPower = FightPower;
            r.m_dwCreateTime = (uint)World.Now();
            return r;
        }

        public static CItemData NewItem(byte bagType, byte index, uint itemId, ushort count)
        {
            CItemData item = new CItemData();
            item.m_oItemBase.m_btBagType = bagType;
            item.m_oItemBase.m_btBagIndex = index;
            item.m_oItemBase.m_dwItemID = itemId;
            item.m_oItemBase.m_wItemCount = count;
            item.m_oItemBase.m_wItemType = (ushort)EItemType.WM_ITEM_TYPE_OTHER;
            item.m_oItemDetail = new ItemDetail_Other();
            return item;
        }

        public CItemData GetPocketItem(byte index)
        {
            if (index >= Pocket.Length || Pocket[index] == null || Pocket[index].m_oItemBase.m_wItemCount == 0)
            {
                return null;
            }
            return Pocket[index];
        }

        // The item as it now stands in slot index; an emptied slot goes out with id 0 and count 0.
        public CItemData SlotView(byte index)
        {
            return GetPocketItem(index) ?? NewItem((byte)ECurSelBag.ECurSelBag_Pocket, index, 0, 0);
        }

        // Stacks onto a slot of the same item, else takes the first free slot; returns the slots changed.
        public List<CItemData> AddItem(uint itemId, uint count)
        {
            List<CItemData> changed = new List<CItemData>();
            while (count > 0)
            {
                int slot = Array.FindIndex(Pocket, it => it != null && it.m_oItemBase.m_dwItemID == itemId && it.m_oItemBase.m_wItemCount < ushort.MaxValue);
                if (slot < 0)
                {
                    slot = Array.FindIndex(Pocket, it => it == null || it.m_oItemBase.m_wItemCount == 0);
                }
                if (slot < 0)
                {
                    break;
                }
                CItemData item = GetPocketItem((byte)slot) ?? (Pocket[slot] = NewItem((byte)ECurSelBag.ECurSelBag_Pocket, (byte)slot, itemId, 0));
                uint put = Math.Min(count, (uint)(ushort.MaxValue - item.m_oItemBase.m_wItemCount));
                item.m_oItemBase.m_wItemCount += (ushort)put;
                count -= put;
                changed.Add(item);
            }
            return changed;
        }

        public int FreeSlots()
        {
            return Array.FindAll(Pocket, it => it == null || it.m_oItemBase.m_wItemCount == 0).Length;
        }
    }

    public class Team
    {
        public byte Chapter, Stage, Diff;
        public ushort Id;
        public uint LeaderId;
        public List<PlayerState> Members = new List<PlayerState>();
    }
}
