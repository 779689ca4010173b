using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 角色的基本信息
    /// </summary>
    public class CSnapShotBaseData : IDynamicData
    {
        /// <summary>
        /// id
        /// </summary>
        public uint m_uiID = 0;

        /// <summary>
        /// 名字
        /// </summary>
        public string m_strName = string.Empty;

        /// <summary>
        /// x坐标
        /// </summary>
        public float m_fPosX = 0f;

        /// <summary>
        /// y坐标
        /// </summary>
        public float m_fPosY = 0f;

        /// <summary>
        /// 当前移动速度
        /// </summary>
        public float m_fMoveSpeed = 0f;

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
            packet.Write(this.m_strName);
            packet.Write(this.m_fPosX);
            packet.Write(this.m_fPosY);
            packet.Write(this.m_fMoveSpeed);
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
            packet.Read(out this.m_strName);
            packet.Read(out this.m_fPosX);
            packet.Read(out this.m_fPosY);
            packet.Read(out this.m_fMoveSpeed);
        }
    }

}
