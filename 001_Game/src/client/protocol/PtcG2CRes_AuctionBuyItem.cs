/*
 * Reports the outcome of an auction purchase and passes it to
 * Game.Logic.Auction.Instance.OnMsgServerResBuyItem. m_wResult travels under tag 1 as a 2-byte
 * value (type code 1). m_dwAuctionID, m_dwTax and m_dwNum travel under tags 2 to 4 with type code
 * 4 bytes (code 2). unmarshal reads headers until uSize bytes are consumed, so fields may come in
 * any order, and it skips unknown tags by width.
 */
namespace client.protocol
{
    using System;

    public class PtcG2CRes_AuctionBuyItem : Protocol
    {
        public uint m_dwAuctionID;
        public uint m_dwNum;
        public uint m_dwTax;
        /// <summary>
        /// Written with type code 1, the code unmarshal skips as two bytes, which keeps an older
        /// reader in step.
        /// </summary>
        public ushort m_wResult;

        public PtcG2CRes_AuctionBuyItem() : base(0x44b)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_AuctionBuyItem();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Each pushdatatype pairs a tag with a type code, and the matching marshal call must
            // write a value of that width, or a reader skipping the tag will lose alignment.
            os.pushdatatype(1, 1);
            os.marshal(this.m_wResult);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwAuctionID);
            os.pushdatatype(3, 2);
            os.marshal(this.m_dwTax);
            os.pushdatatype(4, 2);
            os.marshal(this.m_dwNum);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.Auction.Instance.OnMsgServerResBuyItem(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                // Both values are passed by ref so popdatatype can return the tag and the type
                // code together.
                uint maxValue = 0xffffffff;
                byte num4 = 0xff;
                os.popdatatype(ref maxValue, ref num4);
                ushort num3;
                uint num5 = maxValue;
                // The tag alone picks the field; the type code is not checked against the expected
                // width for known tags.
                switch (num5)
                {
                    case 1:
                        this.m_wResult = os.unmarshal_ushort();
                        continue;

                    case 2:
                        this.m_dwAuctionID = os.unmarshal_uint();
                        continue;

                    case 3:
                        this.m_dwTax = os.unmarshal_uint();
                        continue;

                    case 4:
                        this.m_dwNum = os.unmarshal_uint();
                        continue;
                }
                // Tags above 4 fall through to this skip table.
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
                num3 = os.unmarshal_ushort();
                os.pop_data(num3);
            }
            // A size mismatch throws rather than returning a partly filled message.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
