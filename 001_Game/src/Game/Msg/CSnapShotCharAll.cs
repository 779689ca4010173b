/*
 * Carries one character's snapshot as a tagged union: a type byte, the shared base data, then a
 * payload whose class depends on that byte. Serialize casts the untyped payload to the class
 * chosen by the byte and writes it. Deserialize reads the byte first, builds a fresh instance of
 * the matching class, fills it and stores it back in the payload field. Both methods must keep the
 * same field order and the same byte-to-class table, or the stream goes out of step.
 */
using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 角色的Dynamic的数据
    /// </summary>
    public class CSnapShotCharAll : IDynamicData
    {
        /// <summary>
        /// 是什么类型的角色
        /// </summary>
        public byte m_ebtCharType = 0;

        /// <summary>
        /// 角色的基本信息
        /// </summary>
        public Game.Msg.CSnapShotBaseData m_stBaseData = new Game.Msg.CSnapShotBaseData();

        /// <summary>
        /// Dynamic的数据
        /// </summary>
        public object m_oDynamicObject = new object();

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            // The type byte goes first because the reader needs it to pick which payload class to
            // construct.
            packet.Write(this.m_ebtCharType);
            packet.Write<Game.Msg.CSnapShotBaseData>(this.m_stBaseData);
            // Codes 0 to 4 select CSnapShotPlayerAll, CSnapShotNpcAll, CSnapShotMonsterAll,
            // CSnapShotPetAll and CSnapShotBotAll; for any other code only the byte and base data
            // are written. If the payload's real class does not match the byte, the cast throws
            // InvalidCastException, for example code 2 with a CSnapShotPetAll payload.
            if (this.m_ebtCharType == 0)
            {
                Game.Msg.CSnapShotPlayerAll info = (Game.Msg.CSnapShotPlayerAll)(this.m_oDynamicObject);
                packet.Write<Game.Msg.CSnapShotPlayerAll>(info);
            }
            else if ((1 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotNpcAll info = (Game.Msg.CSnapShotNpcAll)(this.m_oDynamicObject);
                packet.Write<Game.Msg.CSnapShotNpcAll>(info);
            }
            else if ((2 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotMonsterAll info = (Game.Msg.CSnapShotMonsterAll)(this.m_oDynamicObject);
                packet.Write<Game.Msg.CSnapShotMonsterAll>(info);
            }
            else if ((3 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotPetAll info = (Game.Msg.CSnapShotPetAll)(this.m_oDynamicObject);
                packet.Write<Game.Msg.CSnapShotPetAll>(info);
            }
            else if ((4 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotBotAll info = (Game.Msg.CSnapShotBotAll)(this.m_oDynamicObject);
                packet.Write<Game.Msg.CSnapShotBotAll>(info);
            }
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_ebtCharType);
            // Base data is read into the existing instance created by the field initializer rather
            // than being replaced.
            packet.Read<Game.Msg.CSnapShotBaseData>(this.m_stBaseData);
            // For an unknown code no payload is read, and m_oDynamicObject keeps whatever it held
            // before, which is initially a bare object.
            if (this.m_ebtCharType == 0)
            {
                Game.Msg.CSnapShotPlayerAll info = new Game.Msg.CSnapShotPlayerAll();
                packet.Read<Game.Msg.CSnapShotPlayerAll>(info);
                this.m_oDynamicObject = info;
            }
            else if ((1 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotNpcAll info = new Game.Msg.CSnapShotNpcAll();
                packet.Read<Game.Msg.CSnapShotNpcAll>(info);
                this.m_oDynamicObject = info;
            }
            else if ((2 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotMonsterAll info = new Game.Msg.CSnapShotMonsterAll();
                packet.Read<Game.Msg.CSnapShotMonsterAll>(info);
                this.m_oDynamicObject = info;
            }
            else if ((3 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotPetAll info = new Game.Msg.CSnapShotPetAll();
                packet.Read<Game.Msg.CSnapShotPetAll>(info);
                this.m_oDynamicObject = info;
            }
            else if ((4 == this.m_ebtCharType))
            {
                Game.Msg.CSnapShotBotAll info = new Game.Msg.CSnapShotBotAll();
                packet.Read<Game.Msg.CSnapShotBotAll>(info);
                this.m_oDynamicObject = info;
            }
        }
    }
}
