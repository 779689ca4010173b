/*
 * Two messages in a tagged binary format, each able to write its fields to an OctetsStream and
 * read them back, with Proccess handing a decoded instance to a handler on
 * Game.Logic.Echochrome.Instance. marshal writes each field as a key and type code through
 * pushdatatype, followed by the value. unmarshal reads key and type pairs until exactly uSize
 * bytes have been consumed, fills the fields whose keys it knows and skips any other entry by its
 * type code. Because decoding matches on key, the order marshal writes fields in need not follow
 * declaration order. clone returns a new instance with default field values rather than a copy.
 */
using System;
using System.Collections.Generic;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_EchoChromeMatch : Protocol
    {
        public EMsgResult m_nResult;
        public uint m_dwCurEchoChromeID;
        /// <summary>
        /// Created up front so that unmarshal for key 2 has an object to read into. Key 2 is
        /// written with type code 7, which a decoder without this key skips as a ushort length
        /// followed by that many bytes.
        /// </summary>
        public EchoChromeProperty m_oEchoChromeProperty = new EchoChromeProperty();
        public uint m_dwLastDayFightPower;

        /// <summary>
        /// Called after decoding; hands this message object itself to the Echochrome handler.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeMatch(this);
        }


        /// <summary>
        /// Each message class gives the base constructor its own constant.
        /// </summary>
        public PtcG2CRes_EchoChromeMatch() : base(90173)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_EchoChromeMatch();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Key 1, type code 4: the enum is cast to int and written as a compact signed 32-bit
            // value, which unmarshal reverses with uncompact_sint32 and a cast back to EMsgResult.
            os.pushdatatype(1, 4);
            int nTemp20 = (int)m_nResult;
            os.compact_sint32(nTemp20);
            os.pushdatatype(2, 7);
            os.marshal(m_oEchoChromeProperty);
            // Key 3 goes out after key 2 even though m_dwCurEchoChromeID is declared earlier; type
            // code 2 marks a 4-byte value, so a decoder without key 3 skips exactly 4 bytes.
            os.pushdatatype(3, 2);
            os.marshal(m_dwCurEchoChromeID);
            os.pushdatatype(4, 2);
            os.marshal(m_dwLastDayFightPower);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            // The loop ends once uSize bytes past the start have been read; any field whose key is
            // absent keeps the value it already had.
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                int nTemp20;
                switch (uiKey)
                {
                    case 1:// nResult;
                        nTemp20 = os.uncompact_sint32();
                        m_nResult = (EMsgResult)nTemp20;
                        break;
                    case 2:// oEchoChromeProperty;

                        os.unmarshal(m_oEchoChromeProperty);
                        break;
                    case 3:// dwCurEchoChromeID;

                        m_dwCurEchoChromeID = os.unmarshal_uint();
                        break;
                    case 4:// dwLastDayFightPower;

                        m_dwLastDayFightPower = os.unmarshal_uint();
                        break;

                    // A key this class does not handle is skipped by its type code rather than
                    // failing. Codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes, codes 4 to 6
                    // are compact integers read and discarded, and any other code, such as 7, is a
                    // length prefix.
                    default:
                        switch (btType)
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
                            // For example a prefix of 12 consumes the 2-byte length and then 12
                            // more bytes.
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                }
                                break;
                        }
                        break;
                }
            }

            // An entry that runs past the boundary leaves the position beyond uSize, so the loop
            // stops but this check throws; with uSize 10, a 4-byte value starting at offset 8 ends
            // at 12.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }
    public class PtcG2CRes_EchoChromeFightMonsterResult : Protocol
    {
        public EMsgResult m_nResult;
        public bool m_bIsWin;
        /// <summary>
        /// Item IDs and their counts travel as two separate lists, under keys 3 and 4, both with
        /// type code 7.
        /// </summary>
        public List<uint> m_oVecItemID = new List<uint>();
        public List<uint> m_oVecItemNum = new List<uint>();

        public override void Proccess()
        {
            Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeFightMonsterResult(this);
        }


        public PtcG2CRes_EchoChromeFightMonsterResult() : base(90177)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_EchoChromeFightMonsterResult();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 4);
            int nTemp21 = (int)m_nResult;
            os.compact_sint32(nTemp21);
            // The bool uses type code 0, a single byte, which unmarshal reads back with
            // unmarshal_bool.
            os.pushdatatype(2, 0);
            os.marshal(m_bIsWin);
            os.pushdatatype(3, 7);
            os.marshal(m_oVecItemID);
            os.pushdatatype(4, 7);
            os.marshal(m_oVecItemNum);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                int nTemp21;
                switch (uiKey)
                {
                    case 1:// nResult;
                        nTemp21 = os.uncompact_sint32();
                        m_nResult = (EMsgResult)nTemp21;
                        break;
                    case 2:// bIsWin;

                        m_bIsWin = os.unmarshal_bool();
                        break;
                    case 3:// oVecItemID;

                        os.unmarshal(m_oVecItemID);
                        break;
                    case 4:// oVecItemNum;

                        os.unmarshal(m_oVecItemNum);
                        break;

                    default:
                        switch (btType)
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
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                }
                                break;
                        }
                        break;
                }
            }

            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
