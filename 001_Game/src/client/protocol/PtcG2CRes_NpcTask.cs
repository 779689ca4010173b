/*
 * Carries two 16-bit ids and a task status enum as tagged fields 1, 2 and 3. The enum travels as a
 * compact signed 32-bit integer and is cast back on decode. unmarshal reads a size-bounded body,
 * stores recognised indexes and skips unknown ones by type code. It throws if the reads do not end
 * exactly at the boundary, and processing does nothing with the decoded values.
 */
using System;

namespace client.protocol
{
    public class PtcG2CRes_NpcTask : Protocol
    {
        /// <summary>
        /// Index 1, type code 1 (two bytes).
        /// </summary>
        public ushort m_wNpcID;
        /// <summary>
        /// Index 2, type code 1 (two bytes).
        /// </summary>
        public ushort m_wtaskid;
        /// <summary>
        /// Any decoded int is cast into this enum without a range check, as C# enum casts allow.
        /// </summary>
        public ECurTaskStatus m_ntaskstatus;


        public PtcG2CRes_NpcTask() : base(6003)
        {

        }


        public override Protocol clone()
        {
            return new PtcG2CRes_NpcTask();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 1);
            os.marshal(m_wNpcID);
            os.pushdatatype(2, 1);
            os.marshal(m_wtaskid);
            // Code 4 matches compact_sint32, and the skip table also treats code 4 as one compact
            // sint32.
            os.pushdatatype(3, 4);
            // The enum is converted to int first because compact_sint32 takes an int.
            int ntaskstatus_tmp = (int)m_ntaskstatus;
            os.compact_sint32(ntaskstatus_tmp);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            // Example: start 30 and uSize 7 give nEndPos 37.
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
                            m_wNpcID = os.unmarshal_ushort();
                            break;
                        }
                    case 2:
                        {
                            m_wtaskid = os.unmarshal_ushort();
                            break;
                        }
                    case 3:
                        {
                            // Compact integers have variable width, so the bytes consumed here
                            // depend on the status value.
                            int ntaskstatus_tmp = os.uncompact_sint32();
                            m_ntaskstatus = (ECurTaskStatus)ntaskstatus_tmp;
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
            // An overshoot from any of the three fields, or from a skipped one, throws.
            if (os.position() - nEndPos != 0)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }
        /// <summary>
        /// Empty: this message is decoded but not acted on here.
        /// </summary>
        public override void Proccess()
        {
        }
    }
}
