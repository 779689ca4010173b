/*
 * Sends one 32-bit role id as tagged field 1 with type code 2, and decodes the same layout from a
 * size-bounded body. unmarshal stores index 1 and skips unrecognised indexes by type code. It
 * rejects a body whose fields do not end exactly at the declared size.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_SelectRole : Protocol
    {
        /// <summary>
        /// Defaults to 0; a decoded body without index 1 leaves the current value in place.
        /// </summary>
        public uint m_dwRoleID;


        public PtcC2GReq_SelectRole() : base(1006)
        {

        }


        public override Protocol clone()
        {
            return new PtcC2GReq_SelectRole();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Index 1, type code 2: the four-byte encoding, which the skip table also maps to 4
            // bytes.
            os.pushdatatype(1, 2);
            os.marshal(m_dwRoleID);

            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            // nEndPos is start plus uSize; for instance, 200 + 9 gives 209.
            int nEndPos = os.position() + (int)uSize;
            while (os.position() < nEndPos)
            {
                uint nIndex = uint.MaxValue;
                byte btDataType = byte.MaxValue;

                os.popdatatype(ref nIndex, ref btDataType);
                switch (nIndex)
                {
                    case 1:
                        {
                            // Reads four bytes unconditionally, so a sender using a different type
                            // code for index 1 would shift every later field.
                            m_dwRoleID = os.unmarshal_uint();
                            break;
                        }
                    default:
                        switch (btDataType)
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
                                // Compact codes 4 to 6 are skipped by decoding and discarding one
                                // value, because their byte length is not known in advance.
                                os.uncompact_sint32();
                                break;
                            case 5:
                                os.uncompact_uint32();
                                break;
                            case 6:
                                os.uncompact_sint64();
                                break;
                            default:
                                {//整体跳过
                                    ushort shSize = os.unmarshal_ushort();
                                    os.pop_data((uint)shSize);
                                    break;
                                }
                        }
                        break;
                }//end segment
            }
            // Throws on any overshoot of nEndPos.
            if (os.position() - nEndPos != 0)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }
        /// <summary>
        /// No processing for this message.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
