using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 探险地图中Ship怪物数据
    /// </summary>
    public class ExpeditionShipMonsterData : IDynamicData
    {
        /// <summary>
        /// 怪物数据
        /// </summary>
        public Game.Msg.ExpeditionMonsterData m_stMonster = new Game.Msg.ExpeditionMonsterData();

        /// <summary>
        /// 怪物位置索引
        /// </summary>
        public byte m_btIndex = 0;

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write<Game.Msg.ExpeditionMonsterData>(this.m_stMonster);
            packet.Write(this.m_btIndex);
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read<Game.Msg.ExpeditionMonsterData>(this.m_stMonster);
            packet.Read(out this.m_btIndex);
        }
    }

}
