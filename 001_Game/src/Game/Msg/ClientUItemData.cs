/*
 * Wraps one piece of UI data as a type byte followed by a payload whose class that byte selects: 0
 * is NullData, 1 is ClientSEquipData and 2 is ClientSRestore. Serialize casts the untyped payload
 * to the selected class before writing it. Deserialize reads the byte, creates a new instance of
 * that class, fills it and stores it.
 */
using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 全局：客户端UI界面使用的Dynamic数据格式
    /// </summary>
    public class ClientUItemData : IDynamicData
    {
        /// <summary>
        /// 数据类型，
        /// </summary>
        public byte m_ebtDataType = 0;

        /// <summary>
        /// 动态数据
        /// </summary>
        public object m_oDynamicObject = new object();

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_ebtDataType);
            // A byte above 2 writes nothing after the tag, and a payload of the wrong class for
            // the tag makes the cast throw InvalidCastException.
            if (this.m_ebtDataType == 0)
            {
                Game.Msg.NullData info = (Game.Msg.NullData)(this.m_oDynamicObject);
                packet.Write<Game.Msg.NullData>(info);
            }
            else if ((1 == this.m_ebtDataType))
            {
                Game.Msg.ClientSEquipData info = (Game.Msg.ClientSEquipData)(this.m_oDynamicObject);
                packet.Write<Game.Msg.ClientSEquipData>(info);
            }
            else if ((2 == this.m_ebtDataType))
            {
                Game.Msg.ClientSRestore info = (Game.Msg.ClientSRestore)(this.m_oDynamicObject);
                packet.Write<Game.Msg.ClientSRestore>(info);
            }
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_ebtDataType);
            // Unknown codes read no payload and leave m_oDynamicObject unchanged, so on a fresh
            // instance the plain object from the initializer remains.
            if (this.m_ebtDataType == 0)
            {
                Game.Msg.NullData info = new Game.Msg.NullData();
                packet.Read<Game.Msg.NullData>(info);
                this.m_oDynamicObject = info;
            }
            else if ((1 == this.m_ebtDataType))
            {
                Game.Msg.ClientSEquipData info = new Game.Msg.ClientSEquipData();
                packet.Read<Game.Msg.ClientSEquipData>(info);
                this.m_oDynamicObject = info;
            }
            else if ((2 == this.m_ebtDataType))
            {
                Game.Msg.ClientSRestore info = new Game.Msg.ClientSRestore();
                packet.Read<Game.Msg.ClientSRestore>(info);
                this.m_oDynamicObject = info;
            }
        }
    }
}
