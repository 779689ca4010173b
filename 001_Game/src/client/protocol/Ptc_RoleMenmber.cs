/*
 * Guild member messages. The wage info and notice-change messages are decoded and passed to the
 * RoleGuild singleton. The GuildFree message carries one player id and does nothing when
 * processed. marshal writes each value as a label and type tag followed by the value, in label
 * order. On decode, labels may arrive in any order, unknown ones are skipped by their type tag,
 * and a body whose reading ends past its declared size raises an exception.
 */
using System;

namespace client.protocol
{
    /// <summary>
    /// Wage data: active points as 4 bytes (label 1), then guild level and post as single bytes
    /// (labels 2 and 3).
    /// </summary>
    public class PtcG2CRes_GuildWageInfo : Protocol
    {
        public uint m_dwActivePoint;
        /// <summary>
        /// One byte, so a level above 255 cannot be carried in this field.
        /// </summary>
        public byte m_btGuildLevel;
        public byte m_btPost;

        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgServerGuildWage(this);
        }

        public PtcG2CRes_GuildWageInfo()
            : base(6384u)
        {
        }

        override public Protocol clone()
        {
            // Fresh instance with all three fields at 0.
            return new PtcG2CRes_GuildWageInfo();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCT32);
            os.marshal(m_dwActivePoint);
            os.pushdatatype(2, OctetsStream.OS_OCT8);
            os.marshal(m_btGuildLevel);
            os.pushdatatype(3, OctetsStream.OS_OCT8);
            os.marshal(m_btPost);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // Decoding is bounded by uSize, not by a count of labels, so a repeated label
            // overwrites the earlier value.
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                        m_dwActivePoint = os.unmarshal_uint();
                        break;
                    case 2:
                        // Read as one byte even if the incoming tag says otherwise; the tag is
                        // only consulted for unknown labels.
                        m_btGuildLevel = os.unmarshal_byte();
                        break;
                    case 3:
                        m_btPost = os.unmarshal_byte();
                        break;
                    default:
                    {
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            // Reached only after the loop, so only an overrun past iEnd can trigger the throw.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }

    /// <summary>
    /// Guild notice text as raw Octets (label 1, OS_OCTL) and a flag for whether it is new (label
    /// 2, one byte).
    /// </summary>
    public class PtcG2CNtf_GuildNoticeChange : Protocol
    {
        /// <summary>
        /// Pre-created so label 1 can be read into it; without label 1, the handler receives the
        /// freshly constructed Octets.
        /// </summary>
        public Octets m_strcontent = new Octets();
        /// <summary>
        /// Defaults to true, so a body without label 2 reaches the handler as a new notice; clone
        /// also starts from true.
        /// </summary>
        public bool m_bIsNew = true;
        
        public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnNoticeChange(this);
        }

        public PtcG2CNtf_GuildNoticeChange()
            : base(6372u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CNtf_GuildNoticeChange();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCTL);
            os.marshal(m_strcontent);
            os.pushdatatype(2, OctetsStream.OS_OCT8);
            // Written after the text, though the decoder accepts the two labels in either order.
            os.marshal(m_bIsNew);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                        // Reads into the existing Octets instead of assigning a new one.
                        os.unmarshal(m_strcontent);
                        break;
                    case 2:
                        m_bIsNew = os.unmarshal_bool();
                        break;
                    default:
                    {
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        // OS_OCTL is not among the fixed or compact cases, so a text field under
                        // an unknown label would be skipped here by its 16-bit length.
                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
    
    /// <summary>
    /// Carries one player id under label 1 as a 4-byte value.
    /// </summary>
    public class PtcC2GReq_GuildFree : Protocol
    {
        public uint m_dwPlayerID;

        /// <summary>
        /// Empty: receiving this message triggers nothing.
        /// </summary>
        public override void Proccess()
        {
        }
        
        public PtcC2GReq_GuildFree()
            : base(6377u)
        {
        }

        override public Protocol clone()
        {
            // Fresh instance with m_dwPlayerID at 0.
            return new PtcC2GReq_GuildFree();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCT32);
            os.marshal(m_dwPlayerID);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                        // Read as 4 bytes; the incoming tag for this label is not compared with
                        // OS_OCT32.
                        m_dwPlayerID = os.unmarshal_uint();
                        break;
                    default:
                    {
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            // Ending short of iEnd cannot happen, since the loop runs until position reaches it,
            // so only an overrun throws.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
}
