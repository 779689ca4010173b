/*
 * Carries a server reply with two lists, world bosses and their statuses, which Proccess passes to
 * WorldBossManager. marshal writes each list under tags 1 and 2. unmarshal reads them back by the
 * same tags and skips any other tagged field, so unexpected fields don't break decoding.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public class PtcG2CRes_WorldBossStatus : Protocol
    {
        public override void Proccess()
        {
            Game.Logic.WorldBossManager.Instance.OnMsgServerResBossStatus(this);
        }

        /// <summary>
        /// Both lists start empty, and clone returns a new instance, so each decoded message gets
        /// its own lists.
        /// </summary>
        public List<WorldBoss> m_oVecboss = new List<WorldBoss>();
        public List<ClientBossStatus> m_oVecstatus = new List<ClientBossStatus>();
        public PtcG2CRes_WorldBossStatus()
            : base(3225)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_WorldBossStatus();
        }

        #region 协议序列化

        public override OctetsStream marshal(OctetsStream os)
        {
            // The tag written here must match the case label in unmarshal; tag 1 carries
            // m_oVecboss and tag 2 carries m_oVecstatus.
            os.pushdatatype(1, 7);
            os.marshal<WorldBoss>(m_oVecboss);
            os.pushdatatype(2, 7);
            os.marshal<ClientBossStatus>(m_oVecstatus);
        
            return os;
        }

        #endregion

        #region 协议反序列化

        public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
        {
            int beginpos = os.position();
            while (os.position() - beginpos < uSize)
            {
                UInt32 iTag = 0xffffffff;
                byte type = 0xff;
                os.popdatatype(ref iTag,ref type);
                // Dispatch is on the tag, not the type: known tags read a whole list, and any
                // other tag falls through to skipping by its type byte, as in the single-field
                // messages.
                switch ((int)iTag)
                {
                    case 1:
                       os.unmarshal<WorldBoss>(m_oVecboss);
                        break;
                    case 2:
                        os.unmarshal<ClientBossStatus>(m_oVecstatus);
                        break;
                    default:
                        {
                            switch(type)
 		                    {
                                case (byte)AntiDataType.T_TINYINT:
                                    os.pop_data(sizeof(sbyte));
                                    break;
                                case (byte)AntiDataType.T_SMALLINT:
                                    os.pop_data(sizeof(Int16));
                                    break;
                                case (byte)AntiDataType.T_INT:
                                    os.pop_data(sizeof(Int32));
                                    break;
                                case (byte)AntiDataType.T_BIGINT:
                                    os.pop_data(sizeof(Int64));
                                    break;
                                case (byte)AntiDataType.T_COMPACT_INT:
                                    os.uncompact_sint32();
                                    break;
                                case (byte)AntiDataType.T_COMPACT_UINT:
                                    os.uncompact_uint32();
                                    break;
                                case (byte)AntiDataType.T_COMPACT_BIGINT:
                                    os.uncompact_sint64();
                                    break;
                                default:
                                    // Types without a fixed or compact encoding carry a ushort
                                    // length prefix, so at most 65535 bytes are skipped per field.
                                    UInt16 size = os.unmarshal_ushort();
                                    os.pop_data(size);
                                    break;
                            }
                        }
                 break;
                }
            }
            // A field reaching past uSize leaves the position beyond the declared end, and this
            // raises an exception instead of returning a partial message.
            if (os.position() - beginpos != uSize)
                throw new Exception("Error Data OR Protocol!");
            return os;
        }

        #endregion
    }
}
