/*
 * Carries a role ID, a role name held as raw Octets and a nested FightProperty. They are converted
 * to and from an OctetsStream under tags 1–3. The name and the FightProperty both use the OCTETS
 * wire type and are decoded in place into the objects created at construction. decode loops over
 * tag/type headers until it has used exactly uSize bytes, skips unknown tags by wire type, and
 * throws if the count does not match.
 */
using System;
namespace client.protocol
{
    public class EchoChromeProperty : Marshal
    {
        public uint m_dwRoleID = new uint();
        /// <summary>
        /// The name is kept as raw bytes, and no text encoding is applied here.
        /// </summary>
        public Octets m_strRoleName = new Octets();
        public FightProperty m_oFightProperty = new FightProperty();
        public override Marshal clone()
        {
            return new EchoChromeProperty();
        }
        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, (byte)MarshalWireType.UINT32);
            os.marshal(this.m_dwRoleID);
            os.pushdatatype(2, (byte)MarshalWireType.OCTETS);
            os.marshal(this.m_strRoleName);
            os.pushdatatype(3, (byte)MarshalWireType.OCTETS);
            // FightProperty is written under the OCTETS wire type. A reader that does not know tag
            // 3 therefore takes the default skip branch, which reads a ushort length and pops that
            // many bytes.
            os.marshal(this.m_oFightProperty);
            return os;
        }
        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            // All of the size accounting is relative to this position.
            int pos = os.position();
            while (os.position() - pos < uSize)
            {
                uint uTag = uint.MaxValue;
                byte btType = 255;
                ushort uUnknowSize;
                os.popdatatype(ref uTag, ref btType);
                switch (uTag)
                {
                    case 1:
                        m_dwRoleID = os.unmarshal_uint();
                        break;
                    case 2:
                        // The name and the fight property are decoded into the existing objects,
                        // so those objects must not be replaced with null before decoding.
                        os.unmarshal(this.m_strRoleName);
                        break;
                    case 3:
                        os.unmarshal(this.m_oFightProperty);
                        break;
                    default:
                        switch (btType)
                        {
                            case (byte)MarshalWireType.UINT8:
                                os.pop_data(1);
                                break;
                            case (byte)MarshalWireType.UINT16:
                                os.pop_data(2);
                                break;
                            case (byte)MarshalWireType.UINT32:
                                os.pop_data(4);
                                break;
                            case (byte)MarshalWireType.UINT64:
                                os.pop_data(8);
                                break;
                            case (byte)MarshalWireType.UINT32_COMPRESS_SINT:
                                os.uncompact_sint32();
                                break;
                            case (byte)MarshalWireType.UINT32_COMPRESS_UINT:
                                os.uncompact_uint32();
                                break;
                            case (byte)MarshalWireType.UINT64_COMPRESS_SINT:
                                os.uncompact_sint64();
                                break;
                            default:
                                uUnknowSize = os.unmarshal_ushort();
                                os.pop_data(uUnknowSize);
                                break;
                        }
                        break;
                }
            }
            // This runs after the loop has used at least uSize bytes. Any overshoot, for example a
            // nested property longer than the space left, makes the difference nonzero.
            if (os.position() - pos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
