/*
 * Sends three single-byte indices from client to server: chapter, stage and difficulty, as fields
 * 1, 2 and 3, each with wire type 0. marshal writes them in code order, which is not the order the
 * fields are declared in. unmarshal fills them by code in whatever order they arrive within uSize
 * bytes and skips other codes by type. Proccess is empty.
 */
namespace client.protocol
{
    using log4net;
    using System;

    public class PtcC2GReq_SearchTeam : Protocol
    {
        /// <summary>
        /// Code 1.
        /// </summary>
        public byte m_btChapterIndex;
        /// <summary>
        /// Code 3, so it is written last.
        /// </summary>
        public byte m_btDiffIndex;
        /// <summary>
        /// Code 2.
        /// </summary>
        public byte m_btStageIndex;

        public PtcC2GReq_SearchTeam() : base(0x837)
        {
        }

        public override Protocol clone() =>
            new PtcC2GReq_SearchTeam();

        /// <summary>
        /// Each index is written as a header with type 0 followed by one data byte.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(this.m_btChapterIndex);
            os.pushdatatype(2, 0);
            os.marshal(this.m_btStageIndex);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btDiffIndex);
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
                // The field code picks the target, whatever order the fields arrive in.
                switch (code)
                {
                    case 1:
                        this.m_btChapterIndex = os.unmarshal_byte();
                        break;

                    case 2:
                        this.m_btStageIndex = os.unmarshal_byte();
                        break;

                    case 3:
                        this.m_btDiffIndex = os.unmarshal_byte();
                        break;

                    default:
                        // Skip rule by type: 0-3 are fixed at 1, 2, 4 or 8 bytes, 4-6 are compact
                        // integers, and others are a ushort count followed by that many bytes.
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
            // Throws if reading went past uSize; absent fields simply stay 0.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
