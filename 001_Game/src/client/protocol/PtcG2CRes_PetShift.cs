/*
 * Encodes a one-byte result, two 32-bit ids and two 16-bit levels as tagged fields 1 to 5, and
 * decodes the same layout from a size-bounded body. marshal writes the fields in index order, each
 * preceded by a pushdatatype header carrying its index and type code. unmarshal accepts them in
 * any order, overwrites a value when its index repeats and skips unrecognised indexes by type
 * code. Reads must end exactly at the body boundary or an exception is thrown, and processing has
 * no effect.
 */
using System;

namespace client.protocol
{
    public class PtcG2CRes_PetShift : Protocol
    {
        /// <summary>
        /// Index 1, one byte, type code 0.
        /// </summary>
        public byte m_btResult;
        /// <summary>
        /// Index 2, four bytes, type code 2.
        /// </summary>
        public uint m_dwPetID1;
        /// <summary>
        /// Index 3, four bytes, type code 2.
        /// </summary>
        public uint m_dwPetID2;
        /// <summary>
        /// Index 4, two bytes, type code 1.
        /// </summary>
        public ushort m_wStarLevel;
        /// <summary>
        /// Index 5, two bytes, type code 1.
        /// </summary>
        public ushort m_wLevel;


        public PtcG2CRes_PetShift() : base(1060)
        {

        }


        public override Protocol clone()
        {
            return new PtcG2CRes_PetShift();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The type codes here (0, 2, 2, 1, 1) must match the widths of the reads below,
            // because unmarshal does not check them.
            os.pushdatatype(1, 0);
            os.marshal(m_btResult);
            os.pushdatatype(2, 2);
            os.marshal(m_dwPetID1);
            os.pushdatatype(3, 2);
            os.marshal(m_dwPetID2);
            os.pushdatatype(4, 1);
            os.marshal(m_wStarLevel);
            os.pushdatatype(5, 1);
            os.marshal(m_wLevel);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            // Worked bound: start 10 and uSize 25 give nEndPos 35.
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
                            m_btResult = os.unmarshal_byte();
                            break;
                        }
                    case 2:
                        {
                            // Four-byte read for index 2, taken without looking at btDataType.
                            m_dwPetID1 = os.unmarshal_uint();
                            break;
                        }
                    case 3:
                        {
                            m_dwPetID2 = os.unmarshal_uint();
                            break;
                        }
                    case 4:
                        {
                            // Two-byte read for index 4.
                            m_wStarLevel = os.unmarshal_ushort();
                            break;
                        }
                    case 5:
                        {
                            m_wLevel = os.unmarshal_ushort();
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
            // Throws if the five reads and any skips do not stop exactly at nEndPos.
            if (os.position() - nEndPos != 0)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }
        /// <summary>
        /// No processing is attached to this message.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
