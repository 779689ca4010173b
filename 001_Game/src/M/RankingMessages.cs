/*
 * The leaderboard messages of App.Tiles.PlayerManager: the page query, the page reply (2065), the
 * subscription to the listed players, the player's own rank reply (2577) and the ship-detail request.
 */
using System.Collections.Generic;
using App.Tiles;

namespace M
{
    public class RankingQueryMessage : global::App.Gameplay.GameplayMessage
    {
        public ushort RankType;
        public byte Mode;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(RankType);
            stream.Write(Mode);
        }
    }

    public class RankingResultMessage : global::App.Gameplay.GameplayMessage
    {
        public ushort RankType;
        public byte Mode;
        public ushort Version;
        public int PageCount;
        public List<PlayerEntity> Entries = new List<PlayerEntity>();

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out RankType);
            stream.Read(out Mode);
            stream.Read(out Version);
            ushort pages, n;
            stream.Read(out pages);
            PageCount = pages;
            stream.Read(out n);
            Entries = new List<PlayerEntity>();
            for (int i = 0; i < n; i++)
            {
                Entries.Add(PlayerEntity.Read(stream));
            }
        }
    }

    public class RankingSubscribeMessage : global::App.Gameplay.GameplayMessage
    {
        public ushort RankType;
        public byte Mode;
        public List<uint> PlayerIds = new List<uint>();

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(RankType);
            stream.Write(Mode);
            stream.Write((ushort)PlayerIds.Count);
            foreach (uint id in PlayerIds)
            {
                stream.Write(id);
            }
        }
    }

    // The player's own place in a ranking (0: not ranked).
    public class RankingDetailMessage : global::App.Gameplay.GameplayMessage
    {
        public ushort RankType;
        public byte Mode;
        public int Detail;

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out RankType);
            stream.Read(out Mode);
            stream.Read(out Detail);
        }
    }

    public class RankingEntryRequestMessage : global::App.Gameplay.GameplayMessage
    {
        public uint PlayerId;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(PlayerId);
        }
    }
}
