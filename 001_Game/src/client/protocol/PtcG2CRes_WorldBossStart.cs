/*
 * Handles a server notice with an empty body. Proccess hands it to WorldBossManager, marshal
 * writes nothing, and unmarshal skips every tagged field it finds.
 */
using System;

namespace client.protocol
{
    public class PtcG2CRes_WorldBossStart : Protocol
    {
        public override void Proccess()
        {
            Game.Logic.WorldBossManager.Instance.OnMsgServerWorldBossStart(this);
        }

        /// <summary>
        /// 3232 becomes m_Type, the key used by a registry lookup and written by Encode.
        /// </summary>
        public PtcG2CRes_WorldBossStart()
            : base(3232)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_WorldBossStart();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        #region 协议反序列化

        /// <summary>
        /// Reads tagged fields until uSize bytes past the start are consumed and discards each one
        /// by its type. Fixed-width types skip their size, compact ones are decoded and dropped,
        /// and any other type reads a ushort length and skips that many bytes.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
        {
            int beginpos = os.position();
            while (os.position() - beginpos < uSize)
            {
                UInt32 iTag = 0xffffffff;
                byte type = 0xff;
                os.popdatatype(ref iTag,ref type);
                switch (type)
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
                        UInt16 size = os.unmarshal_ushort();
                        os.pop_data(size);
                        break;
                }
            }
            // If the last field overran the declared size, the position lies past beginpos +
            // uSize; e.g. uSize 6 with a field ending at 8 throws here.
            if (os.position() - beginpos != uSize)
                throw new Exception("Error Data OR Protocol!");
            return os;
        }

        #endregion
    }
}
