using Game;
// A guild signed up for the guild battle: id (0 = empty entry), name and leader name.
namespace App.Tiles
{
    public class WarEnrollGuildInfo : IDynamicData
    {
        public uint guildID;
        public string guildName;
        public string leaderName;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(guildID);
            packet.Write(guildName);
            packet.Write(leaderName);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out guildID);
            packet.Read(out guildName);
            packet.Read(out leaderName);
        }
    }
}
