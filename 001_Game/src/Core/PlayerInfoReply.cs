using System.Collections.Generic;

// Reply to PlayerDetailRequest (message 4102): another player's profile, worn equipment with its slot data
// (boost level, gem tier) and ship summary, as DlgSeePlayer shows them.
namespace Core
{
    public class PlayerShipSummary
    {
        public bool hasShip;
        public bool isMinedLvValid;
        public uint minedLv;
        public uint minedLvAdv;
        public uint typeId;
        public List<global::App.Tiles.ExplorationEntry> attrList = new List<global::App.Tiles.ExplorationEntry>();

        public static PlayerShipSummary Read(global::Catalog.ItemInfo aa)
        {
            PlayerShipSummary s = new PlayerShipSummary();
            ushort count;
            aa.Read(out s.hasShip);
            aa.Read(out s.isMinedLvValid);
            aa.Read(out s.minedLv);
            aa.Read(out s.minedLvAdv);
            aa.Read(out s.typeId);
            aa.Read(out count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.ExplorationEntry e = new global::App.Tiles.ExplorationEntry();
                aa.Read(out e.TypeBig);
                aa.Read(out e.TypeSmall);
                aa.Read(out e.level);
                e.skillId = e.TypeBig;
                s.attrList.Add(e);
            }
            return s;
        }
    }

    public class PlayerInfoReply : global::App.Messages.StreamMessage
    {
        public const ushort TypeId = 4102;
        public string strName = string.Empty;
        public uint typeId;
        public uint level;
        public uint guildId;
        public int appearance;
        public int appearance2;
        public List<global::App.Tiles.EquipItemInfo> equips = new List<global::App.Tiles.EquipItemInfo>();
        public List<EquipSlot> eBaseInfo = new List<EquipSlot>();
        public PlayerShipSummary shipInfo;

        public PlayerInfoReply()
        {
            A(TypeId);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            ushort count;
            aa.Read(out strName);
            aa.Read(out typeId);
            aa.Read(out level);
            aa.Read(out guildId);
            aa.Read(out appearance);
            aa.Read(out appearance2);
            aa.Read(out count);
            equips = new List<global::App.Tiles.EquipItemInfo>(count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.EquipItemInfo info = new global::App.Tiles.EquipItemInfo();
                global::Game.EquipItem item = new global::Game.EquipItem();
                aa.Read(out info.part);
                aa.Read(out item.Entry.ItemId);
                aa.Read(out item.Entry.Guid);
                aa.Read(out item.Entry.Count);
                item.Entry.Slot = info.part;
                info.cacheData = item;
                equips.Add(info);
            }
            aa.Read(out count);
            eBaseInfo = new List<EquipSlot>(count);
            for (int i = 0; i < count; i++)
            {
                EquipSlot slot = new EquipSlot();
                aa.Read(out slot.part);
                aa.Read(out slot.ItemId);
                aa.Read(out slot.IntensifyLevel);
                aa.Read(out slot.tabid);
                eBaseInfo.Add(slot);
            }
            shipInfo = PlayerShipSummary.Read(aa);
        }
    }
}
