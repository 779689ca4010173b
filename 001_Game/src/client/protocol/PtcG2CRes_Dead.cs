/*
 * Carries one 32-bit id from the server and hands the decoded message to the character manager's
 * dead handler. marshal writes the id under label 2 as a 4-byte value. unmarshal reads label and
 * type pairs until the declared body size is used up, keeps label 2, skips any other label
 * according to its type tag, and throws if reading ran past the body's end.
 */
using System;
using Game.Logic;

namespace client.protocol
{
    public class PtcG2CRes_Dead : Protocol
    {
        public uint m_dwID;

        public override void Proccess()
        {
            // Passes the whole message object, so the handler reads m_dwID from it.
            Game.CharacterManager.Instance.OnMsgServerCharacterDead(this);
        }
        
        public PtcG2CRes_Dead()
            : base(2016u)
        {
        }

        override public Protocol clone()
        {
            // Returns a fresh instance with m_dwID at 0, not a copy of this one's field.
            return new PtcG2CRes_Dead();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(2, OctetsStream.OS_OCT32);
            os.marshal(m_dwID);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // End offset of the body: position 10 with uSize 6 gives 16, and the loop stops once
            // position reaches it.
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 2:
                        m_dwID = os.unmarshal_uint();
                        break;
                    default:
                    {
                        // Unknown label: OCT8/16/32/64 advance 1, 2, 4 or 8 bytes, and compact
                        // integer types are decoded and dropped, so the field is passed over
                        // rather than misread.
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

                        // Any other type tag is skipped as a 16-bit length followed by that many
                        // bytes.
                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            // The loop only exits once position is at or past iEnd, so this check only catches an
            // overrun, where the last field read beyond the body.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
}
