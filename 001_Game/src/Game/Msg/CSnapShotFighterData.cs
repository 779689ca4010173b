// The fighter and monster parts of a monster snapshot (CSnapShotMonsterAll); callers read no field of them.
namespace Game.Msg
{
    public class CSnapShotFighterData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class CSnapShotMonsterData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }
}
