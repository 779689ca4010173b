/*
 * Defines an empty request message: marshal writes nothing, and Proccess does nothing when one
 * arrives. unmarshal reads tag-and-type headers until it has consumed uSize bytes. It discards
 * each value by its width and fails if the last value runs past the end.
 */
namespace client.protocol
{
    using System;

    public class PtcC2GReq_ReselectRole : Protocol
    {
        public PtcC2GReq_ReselectRole() : base(0xbc8)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_ReselectRole();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override void Proccess()
        {
        }

        /// <summary>
        /// The start position is recorded so progress is measured relative to this message, not to
        /// the whole stream.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint maxValue = 0xffffffff;
                byte num4 = 0xff;
                // Type codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes; codes 4 to 6 are
                // compact integers whose length comes from the data itself.
                os.popdatatype(ref maxValue, ref num4);
                ushort num3;
                byte num6 = num4;
                switch (num6)
                {
                    case 0:
                        os.pop_data(1);
                        continue;

                    case 1:
                        os.pop_data(2);
                        continue;

                    case 2:
                        os.pop_data(4);
                        continue;

                    case 3:
                        os.pop_data(8);
                        continue;

                    case 4:
                        os.uncompact_sint32();
                        continue;

                    case 5:
                        os.uncompact_uint32();
                        continue;

                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                // This is reached only when the type code is not 0 to 6, and the value is then
                // treated as length-prefixed.
                num3 = os.unmarshal_ushort();
                os.pop_data(num3);
            }
            // For example, an 8-byte value that begins 2 bytes before uSize ends 6 bytes past it,
            // which trips this check.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
