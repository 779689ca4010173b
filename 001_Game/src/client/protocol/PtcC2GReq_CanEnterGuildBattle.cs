/*
 * Defines a message with no fields. marshal writes nothing and returns the stream unchanged.
 * unmarshal consumes whatever tagged entries fit within uSize by skipping each one. Proccess is
 * empty.
 */
using System;
namespace client.protocol
{
    public class PtcC2GReq_CanEnterGuildBattle : Protocol
    {
        /// <summary>
        /// 90225 is passed to the base constructor. The class holds no state, so the fresh instance
        /// from clone is equivalent to this one.
        /// </summary>
        public PtcC2GReq_CanEnterGuildBattle() : base(90225) { }
        public override Protocol clone() { return new PtcC2GReq_CanEnterGuildBattle(); }
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
            int start_position = os.position();
            while(os.position() - start_position < uSize)
            {
                // These preset values are what the switch sees if popdatatype does not assign
                // them.
                uint datatypeIndex = uint.MaxValue;
                byte datatype = (byte)(CompactDateType.CDT_END);
                os.popdatatype(ref datatypeIndex, ref datatype);


                // The switch has only a default branch, so every entry is discarded by its type
                // tag, whatever its index. Adding a field means adding a case here and a matching
                // pushdatatype in marshal.
                switch (datatypeIndex)
                {
                    default:
                        {
                            switch (datatype)
                            {
                                case (byte)CompactDateType.CDT_INT8:
                                    os.pop_data(1);
                                    break;
                                case (byte)CompactDateType.CDT_INT16:
                                    os.pop_data(2);
                                    break;
                                case (byte)CompactDateType.CDT_INT32:
                                    os.pop_data(4);
                                    break;
                                case (byte)CompactDateType.CDT_INT64:
                                    os.pop_data(8);
                                    break;
                                case (byte)CompactDateType.COMPACT_INT32:
                                    os.uncompact_sint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_UINT32:
                                    os.uncompact_uint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_INT64:
                                    os.uncompact_sint64();
                                    break;
                                default:
                                    {
                                        // Any type not listed above is treated as length-prefixed:
                                        // a ushort count, at most 65535, then that many raw bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data(len);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }


            // An empty payload passes this check with a difference of 0. A skip that lands off the
            // boundary makes the difference differ from uSize and throws.
            if(os.position() - start_position != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
        }
    }
}
