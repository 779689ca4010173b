namespace Game
{
    // Data that writes itself to and reads itself from a DynamicPacket, field by field in a fixed order.
    public interface IDynamicData
    {
        void Serialize(DynamicPacket packet);
        void Deserialize(DynamicPacket packet);
    }
}
