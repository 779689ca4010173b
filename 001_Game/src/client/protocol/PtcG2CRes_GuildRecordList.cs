/*
 * Holds a 16-bit count and a list of GuildRecord entries as tagged fields 1 and 2, and decodes
 * both from a size-bounded body. When processed, it passes the instance to
 * RoleGuild.Instance.OnMsgServerGuildRecord. The count and the list are separate fields: unmarshal
 * does not compare m_wSunNum with the number of decoded records. Unknown indexes are skipped by
 * type code, and the position must land exactly on the body end.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public class PtcG2CRes_GuildRecordList : Protocol
    {
        /// <summary>
        /// Sent as index 1 with the two-byte type code 1, and stored exactly as received.
        /// </summary>
        public ushort m_wSunNum;
        /// <summary>
        /// Filled in place by the generic list overload under index 2.
        /// </summary>
        public List<GuildRecord> m_oVecRecordList = new List<GuildRecord>();


        public PtcG2CRes_GuildRecordList() : base(3172)
        {

        }


        public override Protocol clone()
        {
            return new PtcG2CRes_GuildRecordList();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 1);
            os.marshal(m_wSunNum);
            // Type code 7 marks the list as a length-prefixed block for readers that skip it.
            os.pushdatatype(2, 7);
            os.marshal<GuildRecord>(m_oVecRecordList);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            // For example, position 12 with uSize 40 gives nEndPos 52.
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
                            // Read as two bytes, regardless of the received type code.
                            m_wSunNum = os.unmarshal_ushort();
                            break;
                        }
                    case 2:
                        {
                            // The element type is named explicitly, so each entry is decoded as
                            // GuildRecord.
                            os.unmarshal<GuildRecord>(m_oVecRecordList);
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
            // Throws if the list or a skipped field overran the body.
            if (os.position() - nEndPos != 0)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }
        /// <summary>
        /// Forwards this instance to the guild logic singleton.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgServerGuildRecord(this);
        }
    }
}
