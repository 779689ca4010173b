/*
 * Encodes and decodes one activity reward entry as tagged fields: tag 1 holds the ID byte, and tag
 * 2 holds the state enum as a compact signed 32-bit integer. decode reads tag and type pairs until
 * uSize bytes have been used, fills the known tags and skips the rest according to their type
 * code. It then throws if the bytes read do not add up exactly to uSize.
 */
using System;

namespace client.protocol
{
    public class ActivityRewardNode : Marshal
    {
        public byte m_btID;
        public EActivityRewardGetType m_nState;

        #region Marshal member

        /// <summary>
        /// Returns a new empty instance; no field values are copied.
        /// </summary>
        public override Marshal clone()
        {
            return new ActivityRewardNode();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            // Each field is written as an index and type code, then its value; type 0 matches the
            // one-byte skip in decode, and type 4 matches the compact signed 32-bit read.
            os.pushdatatype(1, 0);
            os.marshal(m_btID);
            os.pushdatatype(2, 4);
            int m_nStateA = (int)m_nState;
            os.compact_sint32(m_nStateA);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int p = os.position();
            while ((os.position() - p) < uSize)
            {
                // Start values that popdatatype overwrites before either is read.
                uint uIndex = UInt32.MaxValue;
                byte uVarType = Byte.MaxValue;
                os.popdatatype(ref uIndex, ref uVarType);

                switch (uIndex)
                {
                    case 1:
                        {
                            m_btID = os.unmarshal_byte();
                        }
                        break;
                    case 2:
                        {
                            int m_nStateA = os.uncompact_sint32();
                            m_nState = (EActivityRewardGetType)m_nStateA;
                        }
                        break;
                    // Skips fields with no matching case by their type code: codes 0 to 3 are
                    // fixed widths of 1, 2, 4 and 8 bytes, 4 to 6 are compact integers, and any
                    // other code carries a ushort length followed by that many bytes.
                    default:
                        {
                            switch (uVarType)
                            {
                                case 0:
                                    {
                                        os.pop_data(1);
                                    }
                                    break;
                                case 1:
                                    {
                                        os.pop_data(2);
                                    }
                                    break;
                                case 2:
                                    {
                                        os.pop_data(4);
                                    }
                                    break;
                                case 3:
                                    {
                                        os.pop_data(8);
                                    }
                                    break;
                                case 4:
                                    {
                                        os.uncompact_sint32();
                                    }
                                    break;
                                case 5:
                                    {
                                        os.uncompact_uint32();
                                    }
                                    break;
                                case 6:
                                    {
                                        os.uncompact_sint64();
                                    }
                                    break;
                                default:
                                    {
                                        UInt16 uMaxSize = os.unmarshal_ushort();
                                        os.pop_data(uMaxSize);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            // The loop stops once at least uSize bytes are read; a field that runs past the
            // boundary ends in this exception rather than a partial read.
            if (os.position() - p != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        #endregion
    }
}
