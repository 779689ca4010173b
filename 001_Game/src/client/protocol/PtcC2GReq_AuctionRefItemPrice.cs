/*
 * Carries one item id as a message body. marshal writes it as tag 1 with type code 2. unmarshal
 * reads headers until uSize bytes past its start are used, assigns tag 1 and skips any other tag
 * according to its type code. A mismatch between bytes read and uSize throws.
 */
namespace client.protocol
{
using System;
using System.CodeDom.Compiler;

    public class PtcC2GReq_AuctionRefItemPrice : Protocol
    {
        /// <summary>
        /// clone relies on this constructor, so every instance passes the same fixed value to the
        /// Protocol base.
        /// </summary>
        public PtcC2GReq_AuctionRefItemPrice() : base(1086)
        {
        }

        public override Protocol clone()
        {
            // Returns a fresh message with item id 0 instead of copying this one's value.
            return new PtcC2GReq_AuctionRefItemPrice();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Type code 2 matches the four-byte entry in the skip table below.
            os.pushdatatype(1, 2);
            os.marshal(m_dwItemID);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBegin = os.position();
            // Progress is measured from nBegin, so the body may start anywhere in the stream.
            while (os.position() - nBegin < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                        {
                            // A repeated tag 1 leaves the last value read, and an absent tag 1
                            // leaves the field untouched.
                            m_dwItemID = os.unmarshal_uint();
                            break;
                        }
                    default:
                        {
                            // Skips fields it does not know: types 0 to 3 are 1, 2, 4 and 8 bytes,
                            // and types 4 to 6 are compact integers read and thrown away. Example:
                            // tag 3 with type 2 drops 4 bytes.
                            switch (type)
                            {
                                case 0:
                                    {
                                        os.pop_data(1);
                                        break;
                                    }
                                case 1:
                                    {
                                        os.pop_data(2);
                                        break;
                                    }
                                case 2:
                                    {
                                        os.pop_data(4);
                                        break;
                                    }
                                case 3:
                                    {
                                        os.pop_data(8);
                                        break;
                                    }
                                case 4:
                                    {
                                        os.uncompact_sint32();
                                        break;
                                    }
                                case 5:
                                    {
                                        os.uncompact_uint32();
                                        break;
                                    }
                                case 6:
                                    {
                                        os.uncompact_sint64();
                                        break;
                                    }
                                default:
                                    {
                                        // Every other type code is a ushort length plus that many
                                        // bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data((uint)len);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // If the loop overran uSize, for example 9 bytes used against a uSize of 8, this
            // throws.
            if (os.position() - nBegin != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
        }
        public uint m_dwItemID;
    }

}
