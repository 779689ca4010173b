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

        public static PlayerShipSummary Read(global::Catalog.ItemInfo stream)
        {
            PlayerShipSummary s = new PlayerShipSummary();
            ushort count;
            stream.Read(out s.hasShip);
            stream.Read(out s.isMinedLvValid);
            stream.Read(out s.minedLv);
            stream.Read(out s.minedLvAdv);
            stream.Read(out s.typeId);
            stream.Read(out count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.ExplorationEntry e = new global::App.Tiles.ExplorationEntry();
                stream.Read(out e.TypeBig);
                stream.Read(out e.TypeSmall);
                stream.Read(out e.level);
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

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            ushort count;
            stream.Read(out strName);
            stream.Read(out typeId);
            stream.Read(out level);
            stream.Read(out guildId);
            stream.Read(out appearance);
            stream.Read(out appearance2);
            stream.Read(out count);
            equips = new List<global::App.Tiles.EquipItemInfo>(count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.EquipItemInfo info = new global::App.Tiles.EquipItemInfo();
                global::Game.EquipItem item = new global::Game.EquipItem();
                stream.Read(out info.part);
                stream.Read(out item.Entry.ItemId);
                stream.Read(out item.Entry.Guid);
                stream.Read(out item.Entry.Count);
                item.Entry.Slot = info.part;
                info.cacheData = item;
                equips.Add(info);
            }
            stream.Read(out count);
            eBaseInfo = new List<EquipSlot>(count);
            for (int i = 0; i < count; i++)
            {
                EquipSlot slot = new EquipSlot();
                stream.Read(out slot.part);
                stream.Read(out slot.ItemId);
                stream.Read(out slot.IntensifyLevel);
                stream.Read(out slot.tabid);
                eBaseInfo.Add(slot);
            }
            shipInfo = PlayerShipSummary.Read(stream);
        }
    }
}
