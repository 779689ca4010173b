// One row of the guild-battle PVE score list (map and score), as the family score-list reply carries it.
namespace Game.UI
{
    public class PveResultInfo : IDynamicData
    {
        public string MapName = string.Empty;
        public uint Score;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MapName);
            packet.Write(Score);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out MapName);
            packet.Read(out Score);
        }
    }
}
