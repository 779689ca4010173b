/*
 * A client request that names one role by a uint ID. marshal emits the ID as tag 1 with type code
 * 2, a four-byte value. unmarshal loops over tag/type pairs until exactly uSize bytes have been
 * read, storing tag 1 and skipping any other tag by the width its type code gives. Proccess has an
 * empty body.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_DeleteChar : Protocol
    {
        public PtcC2GReq_DeleteChar() : base(0x3f4)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_DeleteChar();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The tag and type code must agree with unmarshal's tag 1 branch, which reads an
            // unsigned 32-bit value.
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwRoleID);
            return os;
        }

        public override void Proccess()
        {
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint num2 = uint.MaxValue;
                byte num3 = 0xff;
                os.popdatatype(ref num2, ref num3);
                switch (num2)
                {
                    case 1:
                        this.m_dwRoleID = os.unmarshal_uint();
                        break;

                    default:
                        // Example: an unknown tag with code 1 skips 2 bytes, and one with code 6
                        // discards a compact signed 64-bit value.
                        switch (num3)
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
                                UInt16 len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                            }
                        }
                        break;
                }
            }
            // If uSize is 0 the loop never runs, no field is touched, and this check passes, so
            // the method returns normally.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public uint m_dwRoleID;
    }
}
