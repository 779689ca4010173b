/*
 * Empty client request, identified only by its protocol number. marshal writes nothing. unmarshal
 * consumes and ignores any tagged fields within uSize using the type-based skip rules, then throws
 * if it ended past uSize. Proccess does nothing.
 */
namespace client.protocol
{
    using log4net;
    using System;

    public class PtcC2GReq_Pause : Protocol
    {
        /// <summary>
        /// The identifier given to the base is the class's only state.
        /// </summary>
        public PtcC2GReq_Pause() : base(0xbc9)
        {
        }

        public override Protocol clone() =>
            new PtcC2GReq_Pause();

        /// <summary>
        /// No payload; the stream comes back as it went in.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os) =>
            os;

        public override void Proccess()
        {
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                // Type 0 drops 1 byte, type 1 two, type 2 four and type 3 eight; types 4-6 each
                // read one compact integer.
                byte num2 = type;
                switch (num2)
                {
                    case 0:
                        os.pop_data(1);
                        break;

                    case 1:
                        os.pop_data(2);
                        break;

                    case 2:
                        os.pop_data(4);
                        break;

                    case 3:
                        os.pop_data(8);
                        break;

                    case 4:
                        os.uncompact_sint32();
                        break;

                    case 5:
                        os.uncompact_uint32();
                        break;

                    case 6:
                        os.uncompact_sint64();
                        break;

                    default:
                    {
                        // Any other type is length-prefixed: a ushort length of 3, for example,
                        // consumes 2 + 3 = 5 bytes in all.
                        ushort num3 = os.unmarshal_ushort();
                        os.pop_data(num3);
                        break;
                    }
                }
            }
            // Running past uSize in the middle of a field is treated as corrupt data.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
