/*
 * Reports money returned from auction sales: a two-byte result under tag 1 and a nested
 * AuctionMoneyData under tag 2. Decoding uses the shared tag loop, skipping unknown tags by type
 * code and checking the exact body length. Proccess hands the object to the Auction logic
 * singleton, not the general message handler.
 */
using System;

/**
 * @file PtcG2CRes_AuctionSaleMoney.cs
 * 
 * 协议说明: 拍卖所售物品资金返回
*/

namespace client.protocol
{
    public class PtcG2CRes_AuctionSaleMoney : Protocol
    {
        public PtcG2CRes_AuctionSaleMoney() : base(1093) { }

        /// <summary>
        /// Sent and skipped as type 1, two bytes, matching the UInt16 width.
        /// </summary>
        public UInt16 m_wResult;
        /// <summary>
        /// Built at construction because tag 2 is decoded into this object in place; it must not be
        /// null when that tag arrives.
        /// </summary>
        public AuctionMoneyData m_odata = new AuctionMoneyData();

        public override void Proccess()
        {
            Game.Logic.Auction.Instance.OnMsgServerResSaleMoney(this);
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_AuctionSaleMoney();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
        	 os.pushdatatype(1,1);
        	os.marshal(m_wResult);
        	os.pushdatatype(2,7);
        	// The cast selects the os.marshal overload that takes a Marshal, so the nested data is
        	// written through that interface under type 7.
        	os.marshal(m_odata);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            while (os.position() < startPos + uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                    m_wResult = os.unmarshal_ushort();
                    break;
                case 2:
                    // Uses the matching Marshal overload and assigns nothing, so m_odata stays the
                    // same object and only its contents change.
                    os.unmarshal(m_odata);
                    break;
                    default:
                        switch (type)
                        {
                            case 0:	// byte
                                {
                                    os.pop_data(1);
                                }
                                break;
                            case 1:	// short
                                {
                                    os.pop_data(2);
                                }
                                break;
                            case 2:	// int
                                {
                                    os.pop_data(4);
                                }
                                break;
                            case 3:	// long
                                {
                                    os.pop_data(8);
                                }
                                break;
                            case 4: // sint32
                                {
                                    os.uncompact_sint32();
                                }
                                break;
                            case 5: // uint32
                                {
                                    os.uncompact_uint32();
                                }
                                break;
                            case 6: // sint64
                                {
                                    os.uncompact_sint64();
                                }
                                break;
                            // A nested object under an unknown tag is skipped as a ushort length
                            // plus that many bytes, so its encoded form must begin with that
                            // length.
                            default:	//others
                                {
                                    ushort len = os.unmarshal_ushort();
                                    os.pop_data(len);
                                }
                                break;
                        }
                        break;
                }
            }
            // Fails when the fields read do not end exactly at startPos + uSize, instead of
            // leaving the stream mid-field for the next message.
            if (os.position() != (startPos + uSize))
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
