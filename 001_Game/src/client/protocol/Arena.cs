/*
 * Two arena request packets, each passing its protocol type number to the base constructor.
 * Marshal writes each field as a tag (field number and base type) followed by the value. Unmarshal
 * reads tags until uSize bytes are used, fills the fields it knows and skips the others by the
 * size their base type implies. If reading does not end exactly on uSize, it throws.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_ArenaFightResult : Protocol
    {
        public bool m_bIsWin;
        public bool m_bIsNPC;
        public uint m_dwFightRoleID;
        
        public PtcC2GReq_ArenaFightResult()
            : base(9013u)
        {
        }
        
        /// <summary>
        /// Returns a fresh instance with default fields, not a copy of this one.
        /// </summary>
        override public Protocol clone()
        {
            return new PtcC2GReq_ArenaFightResult();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            // The skip table below sizes base type 0 as 1 byte and base type 2 as 4 bytes, so a
            // reader that does not know a field can step over it.
            os.pushdatatype(1, 0);
            os.marshal(m_bIsWin);
            os.pushdatatype(2, 0);
            os.marshal(m_bIsNPC);
            os.pushdatatype(3, 2);
            os.marshal(m_dwFightRoleID);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _pos_ = os.position();
            // Fields may arrive in any order, and missing ones keep their current values. With
            // uSize 0, nothing is read.
            while (os.position() - _pos_ < uSize)
            {
                uint _datatype_ = 0xFFFFFFFF;
                byte _basetype_ = 0xFF;
                os.popdatatype(ref _datatype_, ref _basetype_);
                switch (_datatype_)
                {
                    case 1:
                        m_bIsWin = os.unmarshal_bool();
                        break;
                    case 2:
                        m_bIsNPC = os.unmarshal_bool();
                        break;
                    case 3:
                        m_dwFightRoleID = os.unmarshal_uint();
                        break;
                    // Unknown field numbers are skipped, so packets with extra fields still parse.
                    // Types 0 to 3 are fixed 1, 2, 4 or 8 bytes, types 4 to 6 are compact
                    // integers, and any other type is a ushort length followed by that many bytes.
                    default:
                        switch (_basetype_)
                        {
                            case 0: os.pop_data((uint)1); break;
                            case 1: os.pop_data((uint)2); break;
                            case 2: os.pop_data((uint)4); break;
                            case 3: os.pop_data((uint)8); break;
                            case 4: os.uncompact_sint32(); break;
                            case 5: os.uncompact_uint32(); break;
                            case 6: os.uncompact_sint64(); break;
                            default:
                                {
                                    ushort _s_ = os.unmarshal_ushort();
                                    os.pop_data(_s_);
                                    break;
                                }
                        }
                        break;
                }
            }
            // Catches a field that ran past the declared size, instead of leaving the stream
            // misaligned for whatever is read next.
            if (os.position() - _pos_ != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
        }
    }

    /// <summary>
    /// Has no fields: marshal writes nothing and unmarshal skips every field it meets.
    /// </summary>
    public class PtcC2GReq_ArenaFightRecord : Protocol
    {
        public PtcC2GReq_ArenaFightRecord()
            : base(9023u)
        {
        }
        
        override public Protocol clone()
        {
            return new PtcC2GReq_ArenaFightRecord();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int _pos_ = os.position();
            while (os.position() - _pos_ < uSize)
            {
                uint _datatype_ = 0xFFFFFFFF;
                byte _basetype_ = 0xFF;
                os.popdatatype(ref _datatype_, ref _basetype_);
                switch (_basetype_)
                {
                    case 0: os.pop_data((uint)1); break;
                    case 1: os.pop_data((uint)2); break;
                    case 2: os.pop_data((uint)4); break;
                    case 3: os.pop_data((uint)8); break;
                    case 4: os.uncompact_sint32(); break;
                    case 5: os.uncompact_uint32(); break;
                    case 6: os.uncompact_sint64(); break;
                    default:
                        {
                            ushort _s_ = os.unmarshal_ushort();
                            os.pop_data(_s_);
                            break;
                        }
                }
            }
            if (os.position() - _pos_ != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
        }
    }

}
