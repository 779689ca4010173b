/*
 * Receives a server reply and hands it to Plunder's OnMsgServerResPlunderInfo. The reply holds
 * action point counts, two record lists, two nested structures each paired with a bool, and
 * several uint costs and counters. marshal writes thirteen tagged fields in key order: lists and
 * structures under type 7, bools under type 0 and uints under type 2. unmarshal fills fields by
 * key in whatever order they arrive, skips unknown keys by type and throws if reading overshoots
 * uSize.
 */
using System;
using System.Collections.Generic;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_PlunderInfo : Protocol
    {
        public uint m_dwActionPoint;
        public uint m_dwMaxActionPoint;
        /// <summary>
        /// Both lists start empty and are filled in place by os.unmarshal, so a message without key
        /// 3 or 4 keeps an empty list, not null.
        /// </summary>
        public List<PlunderRecord> m_oVecPlunderRecord = new List<PlunderRecord>();
        public List<ClientOwnerPlunderData> m_oVecMyPlunderData = new List<ClientOwnerPlunderData>();
        /// <summary>
        /// The bool under key 5 sits beside the structure under key 6; marshal writes both whatever
        /// the bool's value.
        /// </summary>
        public bool m_bContainOther;
        /// <summary>
        /// Always allocated, so marshal and unmarshal have an object to work on even when
        /// m_bContainOther is false.
        /// </summary>
        public ClientOtherPlunderData m_oOtherPlunderData = new ClientOtherPlunderData();
        public bool m_bContainDefend;
        public ClientDefendPlunderData m_oDefendPlunderData = new ClientDefendPlunderData();
        public uint m_dwLeftExploreNum;
        public uint m_dwExploreNeedPoint;
        public uint m_dwFightNeedPoint;
        public uint m_dwSearchNeedMoney;
        public uint m_dwHaveNewRecord;

        public override void Proccess()
        {
            // Passes this instance after unmarshal has filled it.
            Game.Logic.Plunder.Instance.OnMsgServerResPlunderInfo(this);
        }


        public PtcG2CRes_PlunderInfo() : base(1238)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_PlunderInfo();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(m_dwActionPoint);
            os.pushdatatype(2, 2);
            os.marshal(m_dwMaxActionPoint);
            // Type 7 marks a composite value; a receiver that does not know the key handles it
            // through the default skip branch, which reads a ushort length first.
            os.pushdatatype(3, 7);
            os.marshal(m_oVecPlunderRecord);
            os.pushdatatype(4, 7);
            os.marshal(m_oVecMyPlunderData);
            os.pushdatatype(5, 0);
            os.marshal(m_bContainOther);
            os.pushdatatype(6, 7);
            os.marshal(m_oOtherPlunderData);
            os.pushdatatype(7, 0);
            os.marshal(m_bContainDefend);
            os.pushdatatype(8, 7);
            os.marshal(m_oDefendPlunderData);
            os.pushdatatype(9, 2);
            os.marshal(m_dwLeftExploreNum);
            os.pushdatatype(10, 2);
            os.marshal(m_dwExploreNeedPoint);
            os.pushdatatype(11, 2);
            os.marshal(m_dwFightNeedPoint);
            os.pushdatatype(12, 2);
            os.marshal(m_dwSearchNeedMoney);
            os.pushdatatype(13, 2);
            os.marshal(m_dwHaveNewRecord);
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
                // Keys 1 to 13 map one to one onto the fields in declaration order.
                switch (uiKey)
                {
                    case 1:// dwActionPoint;

                        m_dwActionPoint = os.unmarshal_uint();
                        break;
                    case 2:// dwMaxActionPoint;

                        m_dwMaxActionPoint = os.unmarshal_uint();
                        break;
                    case 3:// oVecPlunderRecord;

                        os.unmarshal(m_oVecPlunderRecord);
                        break;
                    case 4:// oVecMyPlunderData;

                        os.unmarshal(m_oVecMyPlunderData);
                        break;
                    case 5:// bContainOther;

                        m_bContainOther = os.unmarshal_bool();
                        break;
                    case 6:// oOtherPlunderData;

                        // Nested structures are unmarshalled into the preallocated instances
                        // rather than replaced.
                        os.unmarshal(m_oOtherPlunderData);
                        break;
                    case 7:// bContainDefend;

                        m_bContainDefend = os.unmarshal_bool();
                        break;
                    case 8:// oDefendPlunderData;

                        os.unmarshal(m_oDefendPlunderData);
                        break;
                    case 9:// dwLeftExploreNum;

                        m_dwLeftExploreNum = os.unmarshal_uint();
                        break;
                    case 10:// dwExploreNeedPoint;

                        m_dwExploreNeedPoint = os.unmarshal_uint();
                        break;
                    case 11:// dwFightNeedPoint;

                        m_dwFightNeedPoint = os.unmarshal_uint();
                        break;
                    case 12:// dwSearchNeedMoney;

                        m_dwSearchNeedMoney = os.unmarshal_uint();
                        break;
                    case 13:// dwHaveNewRecord;

                        m_dwHaveNewRecord = os.unmarshal_uint();
                        break;

                    default:
                        // Skip widths: type 0 pops 1 byte, 1 pops 2, 2 pops 4 and 3 pops 8, while
                        // types 4 to 6 consume a compact integer; continue returns straight to the
                        // while check.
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
                            // Any other type, including 7, is read as a ushort length plus that
                            // many bytes; a large length can jump far past uSize and trigger the
                            // check below.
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

            // The loop ends at or past uSize, so only an overshoot throws.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }
}
