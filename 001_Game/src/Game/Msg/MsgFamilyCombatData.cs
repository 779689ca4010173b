// List elements of the guild-battle messages in MsgFamilyCombat; no caller reads a field of them yet.
namespace Game.Msg
{
    public class SignPlayerData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class CombatTeamInfo : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class WatchingTeamInfo : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }
}
