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
            aa.A(out s.hasShip);
            aa.A(out s.isMinedLvValid);
            aa.A(out s.minedLv);
            aa.A(out s.minedLvAdv);
            aa.A(out s.typeId);
            aa.A(out count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.ExplorationEntry e = new global::App.Tiles.ExplorationEntry();
                aa.A(out e.TypeBig);
                aa.A(out e.TypeSmall);
                aa.A(out e.level);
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
            aa.A(out strName);
            aa.A(out typeId);
            aa.A(out level);
            aa.A(out guildId);
            aa.A(out appearance);
            aa.A(out appearance2);
            aa.A(out count);
            equips = new List<global::App.Tiles.EquipItemInfo>(count);
            for (int i = 0; i < count; i++)
            {
                global::App.Tiles.EquipItemInfo info = new global::App.Tiles.EquipItemInfo();
                global::Game.EquipItem item = new global::Game.EquipItem();
                aa.A(out info.part);
                aa.A(out item.Entry.ItemId);
                aa.A(out item.Entry.Guid);
                aa.A(out item.Entry.Count);
                item.Entry.Slot = info.part;
                info.cacheData = item;
                equips.Add(info);
            }
            aa.A(out count);
            eBaseInfo = new List<EquipSlot>(count);
            for (int i = 0; i < count; i++)
            {
                EquipSlot slot = new EquipSlot();
                aa.A(out slot.part);
                aa.A(out slot.ItemId);
                aa.A(out slot.IntensifyLevel);
                aa.A(out slot.tabid);
                eBaseInfo.Add(slot);
            }
            shipInfo = PlayerShipSummary.Read(aa);
        }
    }
}
