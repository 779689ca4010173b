/*
 * Carries two one-byte type selectors and a list of AuctionItemData as tagged fields 1, 2 and 3,
 * and decodes them from a size-bounded body. On processing, it passes the instance to
 * Auction.Instance.OnMsgServerResItemList. The list is written and read through the stream's
 * generic list overloads and tagged with code 7, so readers unaware of index 3 skip it by its
 * ushort length prefix. The end check after the loop rejects any body whose fields overrun its
 * declared size.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    public class PtcG2CRes_AuctionItemList : Protocol
    {
        /// <summary>
        /// Index 1, one byte, type code 0.
        /// </summary>
        public byte m_btMainType;
        /// <summary>
        /// Index 2, one byte, type code 0.
        /// </summary>
        public byte m_btSubType;
        /// <summary>
        /// Created with the instance; unmarshal decodes into this same list object.
        /// </summary>
        public List<AuctionItemData> m_oVecAuctionList = new List<AuctionItemData>();


        public PtcG2CRes_AuctionItemList() : base(1089)
        {

        }


        public override Protocol clone()
        {
            return new PtcG2CRes_AuctionItemList();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(m_btMainType);
            os.pushdatatype(2, 0);
            os.marshal(m_btSubType);
            os.pushdatatype(3, 7);
            // The element type is given explicitly, so each entry is written through the
            // AuctionItemData overload.
            os.marshal<AuctionItemData>(m_oVecAuctionList);

            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            // Example: start 50 and uSize 300 mean the two bytes and the list must end at offset
            // 350.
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
                            m_btMainType = os.unmarshal_byte();
                            break;
                        }
                    case 2:
                        {
                            m_btSubType = os.unmarshal_byte();
                            break;
                        }
                    case 3:
                        {
                            // This code does not clear the list first, so whether existing entries
                            // survive is decided by the stream's list overload.
                            os.unmarshal<AuctionItemData>(m_oVecAuctionList);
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
                                    // The ushort count limits a skipped block to 65535 bytes.
                                    ushort shSize = os.unmarshal_ushort();
                                    os.pop_data((uint)shSize);
                                    break;
                                }
                        }
                        break;
                }//end segment
            }
            // A list whose decoded entries run past nEndPos fails here.
            if (os.position() - nEndPos != 0)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }
        /// <summary>
        /// Forwards the decoded instance to the auction logic singleton.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.Auction.Instance.OnMsgServerResItemList(this);
        }
    }
}
