/*
 * Carries a chat message from client to server: channel, text, recipient id and name, voice data,
 * a time stamp and two byte counters. marshal writes eight fields in code order 1-8. The channel
 * goes as a compact signed integer, the three Octets as type-7 data, and the rest at fixed widths.
 * unmarshal accepts those codes in any order until uSize bytes are used and skips unknown codes by
 * type. Proccess is empty.
 */
namespace client.protocol
{
    using log4net;
    using System;

    public class PtcC2GReq_Say : Protocol
    {
        /// <summary>
        /// Enum sent as its int value in compact form, code 1 with type 4.
        /// </summary>
        public EChatChannel m_nChannel;
        /// <summary>
        /// Code 8, one byte; it is written after m_btTotalNum.
        /// </summary>
        public byte m_btCurNum;
        /// <summary>
        /// Code 7, one byte.
        /// </summary>
        public byte m_btTotalNum;
        /// <summary>
        /// Code 3, 4 bytes.
        /// </summary>
        public uint m_dwRecerID;
        /// <summary>
        /// Code 6, 4 bytes.
        /// </summary>
        public uint m_dwTimeStamp;
        /// <summary>
        /// Code 5, type 7; created empty so marshal always has an object to write.
        /// </summary>
        public Octets m_oVoice = new Octets();
        /// <summary>
        /// Code 4, type 7.
        /// </summary>
        public Octets m_strRecerName = new Octets();
        /// <summary>
        /// Code 2, type 7.
        /// </summary>
        public Octets m_strText = new Octets();

        public PtcC2GReq_Say() : base(0x17a2)
        {
        }

        public override Protocol clone() =>
            new PtcC2GReq_Say();

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            // The enum is cast to int because compact_sint32 takes an int. On receipt the int is
            // cast back, and C# keeps values that match no named member unchanged.
            int v = (int) this.m_nChannel;
            os.compact_sint32(v);
            os.pushdatatype(2, 7);
            os.marshal(this.m_strText);
            os.pushdatatype(3, 2);
            os.marshal(this.m_dwRecerID);
            os.pushdatatype(4, 7);
            os.marshal(this.m_strRecerName);
            os.pushdatatype(5, 7);
            os.marshal(this.m_oVoice);
            os.pushdatatype(6, 2);
            os.marshal(this.m_dwTimeStamp);
            os.pushdatatype(7, 0);
            os.marshal(this.m_btTotalNum);
            os.pushdatatype(8, 0);
            os.marshal(this.m_btCurNum);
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
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                switch (code)
                {
                    case 1:
                        // Reverse of marshal: read the compact int, then cast it to EChatChannel.
                        int num2 = os.uncompact_sint32();
                        this.m_nChannel = (EChatChannel) num2;
                        break;

                    case 2:
                        // The text bytes are read into the existing Octets instance.
                        os.unmarshal(this.m_strText);
                        break;

                    case 3:
                        this.m_dwRecerID = os.unmarshal_uint();
                        break;

                    case 4:
                        os.unmarshal(this.m_strRecerName);
                        break;

                    case 5:
                        os.unmarshal(this.m_oVoice);
                        break;

                    case 6:
                        this.m_dwTimeStamp = os.unmarshal_uint();
                        break;

                    case 7:
                        this.m_btTotalNum = os.unmarshal_byte();
                        break;

                    case 8:
                        this.m_btCurNum = os.unmarshal_byte();
                        break;

                    default:
                        // Codes above 8, and any other unknown code, are skipped by type, so
                        // fields added by a sender do not break this reader.
                        switch (type)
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
                                ushort num4 = os.unmarshal_ushort();
                                os.pop_data(num4);
                                break;
                            }
                        }
                        break;
                }
            }
            // Running past uSize throws instead of returning a partly parsed message.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
