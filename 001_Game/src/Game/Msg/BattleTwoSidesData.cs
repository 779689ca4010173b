// One pairing of the family battle brackets (quarter-finals, semi-finals, finals); callers read no field of it.
namespace Game.Msg
{
    public class BattleTwoSidesData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }
}
