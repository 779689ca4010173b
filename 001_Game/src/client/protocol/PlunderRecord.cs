/*
 * Describes one plunder entry: two unique IDs, the enemy's ID, name and server, attack time,
 * result, two award values, a plunder name and m_dwIsGetAward. encode writes eleven tagged fields,
 * with 64-bit IDs under type code 3, uint fields under 2, the result byte under 0 and names under
 * 7. decode reads tag/type pairs until exactly uSize bytes are consumed and fills each field by
 * its tag, so input order does not matter. Unknown tags are skipped by type code, and fields
 * missing from the input keep their previous values.
 */
using System;
using System.Runtime.InteropServices;

namespace client.protocol
{
    public class PlunderRecord : Marshal
    {
        public override Marshal clone()
        {
            // Returns a new empty record; none of this instance's fields are copied.
            return new PlunderRecord();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 3);
            os.marshal(this.m_qwUniqueID);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwEnemyID);
            // Names are Octets written under type code 7, which the skip table treats as a ushort
            // length followed by that many bytes.
            os.pushdatatype(3, 7);
            os.marshal(this.m_strEnemyName);
            os.pushdatatype(4, 2);
            os.marshal(this.m_dwEnemyServerID);
            os.pushdatatype(5, 2);
            os.marshal(this.m_dwAttackTime);
            os.pushdatatype(6, 0);
            os.marshal(this.m_btResult);
            os.pushdatatype(7, 2);
            os.marshal(this.m_dwEnemyAward);
            os.pushdatatype(8, 2);
            os.marshal(this.m_dwCanGetAward);
            os.pushdatatype(9, 7);
            os.marshal(this.m_strPlunderName);
            os.pushdatatype(10, 2);
            os.marshal(this.m_dwIsGetAward);
            os.pushdatatype(11, 3);
            os.marshal(this.m_qwPlunderUniqueID);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int num3 = os.position();
            while ((os.position() - num3) < uSize)
            {
                uint num = uint.MaxValue;
                byte num2 = 0xff;
                os.popdatatype(ref num, ref num2);
                switch (num)
                {
                    case 1:
                        this.m_qwUniqueID = os.unmarshal_ulong();
                        break;

                    case 2:
                        this.m_dwEnemyID = os.unmarshal_uint();
                        break;

                    case 3:
                        // The field is not reassigned, so the Octets created at construction
                        // receives the decoded name, and any reference already held to it sees the
                        // new contents.
                        os.unmarshal(this.m_strEnemyName);
                        break;

                    case 4:
                        this.m_dwEnemyServerID = os.unmarshal_uint();
                        break;

                    case 5:
                        this.m_dwAttackTime = os.unmarshal_uint();
                        break;

                    case 6:
                        this.m_btResult = os.unmarshal_byte();
                        break;

                    case 7:
                        this.m_dwEnemyAward = os.unmarshal_uint();
                        break;

                    case 8:
                        this.m_dwCanGetAward = os.unmarshal_uint();
                        break;

                    case 9:
                        os.unmarshal(this.m_strPlunderName);
                        break;

                    case 10:
                        this.m_dwIsGetAward = os.unmarshal_uint();
                        break;

                    case 11:
                        this.m_qwPlunderUniqueID = os.unmarshal_ulong();
                        break;

                    default:
                        // Example: an unknown tag 12 with type code 2 skips 4 bytes; with code 5
                        // it reads and discards a compact uint32 of variable length.
                        switch (num2)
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
                                UInt16 len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                            }
                        }
                        break;
                }
            }
            // Throws when the fields read do not end exactly at uSize, for example when a name's
            // length runs past the end of the record.
            if ((os.position() - num3) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public UInt64 m_qwUniqueID;
        public uint m_dwEnemyID;
        public Octets m_strEnemyName = new Octets();
        public uint m_dwEnemyServerID;
        public uint m_dwAttackTime;
        public byte m_btResult;
        public uint m_dwEnemyAward;
        public uint m_dwCanGetAward;
        public Octets m_strPlunderName = new Octets();
        public uint m_dwIsGetAward;
        public UInt64 m_qwPlunderUniqueID;
    }
}
