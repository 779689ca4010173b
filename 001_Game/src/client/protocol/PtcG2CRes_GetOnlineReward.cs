/*
 * Decodes a server reply holding an EMsgResult and two uints and passes it to RoleOnlineAward's
 * handler. The enum goes out as a compact signed int at index 1 with code 4, and the uints at
 * indexes 2 and 3 with code 2. unmarshal fills fields by index, skips unknown indexes by code and
 * requires exactly uSize bytes.
 */
using System;
using Common;

namespace client.protocol
{
    public class PtcG2CRes_GetOnlineReward : Protocol
    {
        public EMsgResult m_nResult;
        /// <summary>
        /// Sent as index 2; a reader without this case would drop four bytes for it.
        /// </summary>
        public uint m_dwCanGetRewardID;
        public uint m_dwCurOnlineTime;
        public PtcG2CRes_GetOnlineReward()
            : base(90251)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_GetOnlineReward();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            // Widened to int for compact_sint32. On decode the int is cast back to EMsgResult with
            // no range check.
            int nTemp = (int)m_nResult;
            os.compact_sint32(nTemp);

            os.pushdatatype(2, 2);
            os.marshal(m_dwCanGetRewardID);

            os.pushdatatype(3, 2);
            os.marshal(m_dwCurOnlineTime);

            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int posOrig = os.position();
            // The loop runs until at least uSize bytes are consumed, so it can stop only at or
            // beyond uSize, never below.
            while (os.position() - posOrig < uSize)
            {
                uint uIndex = uint.MaxValue;
                byte btDataType = byte.MaxValue;
                os.popdatatype(ref uIndex, ref btDataType);
                // Fields may arrive in any order, and a field whose index does not appear keeps
                // its previous value.
                switch (uIndex)
                {
                    case 1:
                        {
                            int nTempResult;
                            nTempResult = os.uncompact_sint32();
                            m_nResult = (EMsgResult)nTempResult;
                        } break;
                    case 2:
                        {
                            m_dwCanGetRewardID = os.unmarshal_uint();
                        } break;
                    case 3:
                        {
                            m_dwCurOnlineTime = os.unmarshal_uint();
                        } break;
                    default:
                        // Codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes. Codes 4 to 6 are
                        // compact and must be decoded to find their end.
                        switch (btDataType)
                        {
                            case 0:
                                {
                                    os.pop_data(1);
                                } break;
                            case 1:
                                {
                                    os.pop_data(2);
                                } break;
                            case 2:
                                {
                                    os.pop_data(4);
                                } break;
                            case 3:
                                {
                                    os.pop_data(8);
                                } break;
                            case 4:
                                {
                                    os.uncompact_sint32();
                                } break;
                            case 5:
                                {
                                    os.uncompact_uint32();
                                } break;
                            case 6:
                                {
                                    os.uncompact_sint64();
                                } break;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                } break;
                        }
                        break;
                }
            }
            // A mismatch here means the body and this class disagree on the field layout.
            if (os.position() - posOrig != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess()
        {
            Game.Logic.RoleOnlineAward.singleton.OnMsgServerGetAward(this);
        }
    }
}
