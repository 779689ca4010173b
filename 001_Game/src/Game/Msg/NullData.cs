namespace Game.Msg
{
    // Dynamic data of type 0: carries nothing.
    public class NullData : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }
    }
}
