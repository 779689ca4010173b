// An item as the server sends it: its base fields, then its dynamic part (ClientUItemData:
// none, ClientSEquipData or ClientSRestore by data type).
namespace Game.Msg
{
    public class ClientSItemData : IDynamicData
    {
        public ClientSItemBase m_stItemBase = new ClientSItemBase();
        public ClientUItemData m_stDynamicData = new ClientUItemData();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stItemBase);
            packet.Write(m_stDynamicData);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stItemBase);
            packet.Read(m_stDynamicData);
        }
    }

    public class ClientSEquipData : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }

    public class ClientSRestore : IDynamicData
    {
        public void Serialize(DynamicPacket packet) { }
        public void Deserialize(DynamicPacket packet) { }
    }
}
